/*
 * Follows one JeDeclare account through insert, update and delete, rereading the full account list
 * after each change. It then stores a retrieval time. The id returned by InsererCompteJedeclare is
 * what the update and delete target and what each reread looks for.
 */
using System;
using System.Collections.Generic;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.JeDeclare;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.JeDeclare;
using Xunit;

namespace VALVIDEX.Tests.Serveur
{
    public class JeDeclareTests
    {
        [Fact]
        public void ComptesEtHeureDeRecuperation()
        {
            StandIn.Demarrer();
            IJeDeclareMetierContrat vJeDeclare = MetierFabrique.CreerContrat<IJeDeclareMetierContrat>();
            InfoCabinet vCabinet = new InfoCabinet();
            List<AuthentificationJedeclare> vComptes;
            int vId;

            // The 0 given as id in the new account is not kept: the id the server assigns comes
            // back in vId.
            Assert.True(vJeDeclare.InsererCompteJedeclare(vCabinet, new AuthentificationJedeclare(0, "cabinet-paris", "secret"), out vId));
            vJeDeclare.RecupererComptesJedeclare(vCabinet, out vComptes);
            Assert.Contains(vComptes, c => c.Id == vId && c.Login == "cabinet-paris");
            // The account to modify is chosen by the id inside the object, here the one just
            // inserted.
            Assert.True(vJeDeclare.ModifierCompteJedeclare(vCabinet, new AuthentificationJedeclare(vId, "cabinet-lyon", "secret2")));
            vJeDeclare.RecupererComptesJedeclare(vCabinet, out vComptes);
            Assert.Equal("cabinet-lyon", vComptes.Find(c => c.Id == vId).Login);
            Assert.True(vJeDeclare.SupprimerCompteJedeclare(vCabinet, vId));
            vJeDeclare.RecupererComptesJedeclare(vCabinet, out vComptes);
            // Rereading after the delete checks that the account is gone from the list, not only
            // that the call returned true.
            Assert.DoesNotContain(vComptes, c => c.Id == vId);

            DateTime? vHeure;
            // A full DateTime is sent for the hour of retrieval; only its acceptance and the true
            // result of the read are asserted.
            Assert.True(vJeDeclare.EnregistrerParametrageHeureDeRecuperation(vCabinet, new DateTime(2024, 1, 1, 6, 30, 0)));
            // Vrai : le serveur a une heure enregistrée. Sa valeur ne se compare pas ici : Mono 6.8 rend mal un
            // paramètre out DateTime? à travers le remoting (il arrive nul au poste).
            Assert.True(vJeDeclare.DonnerHeureDeRecuperation(vCabinet, out vHeure));
        }
    }
}
