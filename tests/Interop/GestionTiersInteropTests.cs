/*
 * Exercises the tiers interop in two bracketed phases. The first is a bulk update between
 * DebutMiseAJour and FinMiseAJour; the second is a lookup between DebutRecupererTiers and
 * FinRecupererTiers. Before the interop object is created, a dossier is inserted, its reference is
 * passed to Environnement.GetReferenceTechnique, and a current user is set.
 */
using System;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Interop.Alnorio;
using VALVIDEX.Global.Interop.GestionTiers;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Tests.Serveur;
using Xunit;

namespace VALVIDEX.Tests.Interop
{
    public class GestionTiersInteropTests
    {
        [Fact]
        public void TiersMisAJourEnBlocPuisRetrouves()
        {
            StandIn.Demarrer();
            string vReference = "TIE" + Guid.NewGuid().ToString("N");
            new AlnorioInterop().Inserer("Martin", "Jeanne", vReference);
            Environnement.GetReferenceTechnique(vReference);
            Environnement.UtilisateurCourant = new Utilisateur { Identifiant = 1, Login = "compta" };
            GestionTiersInterop vTiers = new GestionTiersInterop();

            Assert.True(vTiers.DebutMiseAJour());
            Assert.True(vTiers.MiseAJourInserer(1, "401DUPONT", "401DUPONT", "Dupont SA", "552100554", "FR00552100554", "0102030405", "DUP", "FR7630001007941234567890185"));
            Assert.True(vTiers.FinMiseAJour());

            vTiers.DebutRecupererTiers();
            // Tiers are looked up by the hash code of the account string rather than by the
            // account itself. The account lookup after FinRecupererTiers shows it still answers
            // outside the lookup bracket.
            Assert.Equal("Dupont SA", vTiers.RecupererNomTiers("401DUPONT".GetHashCode()));
            vTiers.FinRecupererTiers();
            Assert.Equal("401DUPONT", vTiers.RecupererCompteTiers("401DUPONT".GetHashCode()));
        }
    }
}
