/*
 * Checks that a user inserted through the rights contract can authenticate with the same password
 * hash. It also checks that the user is refused, with a null user returned, when the hash of
 * another password is sent. The GUID suffix gives each run a login that does not already exist.
 */
using System;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;
using Xunit;

namespace VALVIDEX.Tests.Serveur
{
    public class DroitsTests
    {
        [Fact]
        public void UtilisateurInsereAuthentifieOuRefuse()
        {
            StandIn.Demarrer();
            IDroitsMetierContrat vDroits = MetierFabrique.CreerContrat<IDroitsMetierContrat>();
            InfoCabinet vCabinet = new InfoCabinet();
            string vLogin = "jdupont" + Guid.NewGuid().ToString("N");
            int vId;
            Utilisateur vAuthentifie;

            // Comme l'écran de connexion, le poste envoie l'empreinte MD5 du mot de passe.
            Assert.True(vDroits.Inserer(vCabinet, new Utilisateur { Login = vLogin, Nom = "Dupont", Interne = true }, new ReferenceTechnique(string.Empty), CryptageOutil.CalculerMd5("Printemps2024"), string.Empty, out vId));
            Assert.True(vDroits.AuthentifierUtilisateur(vCabinet, vLogin, CryptageOutil.CalculerMd5("Printemps2024"), out vAuthentifie));
            // The id returned by Inserer must equal the one on the authenticated user, tying both
            // calls to the same record.
            Assert.Equal(vId, vAuthentifie.Identifiant);
            Assert.False(vDroits.AuthentifierUtilisateur(vCabinet, vLogin, CryptageOutil.CalculerMd5("Automne2024"), out vAuthentifie));
            // On refusal the out parameter is null rather than an empty Utilisateur.
            Assert.Null(vAuthentifie);
        }
    }
}
