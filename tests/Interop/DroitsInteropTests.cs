/*
 * Drives DroitsInterop through creating users, silent and on-screen sign-in, profile edits and
 * sign-out. A silent sign-in raises a message box, so each one runs inside a Pilote whose
 * SurMessage step closes it and keeps its text. GUIDs in logins and references keep runs apart.
 * After sign-out, the static Environnement.UtilisateurCourant is checked.
 */
using System;
using System.Windows.Forms;
using VALVIDEX.Droits.Ihm;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Interop.Alnorio;
using VALVIDEX.Global.Interop.Droits;
using VALVIDEX.Tests.Ihm;
using VALVIDEX.Tests.Serveur;
using Xunit;

namespace VALVIDEX.Tests.Interop
{
    public class DroitsInteropTests
    {
        [Fact]
        public void UtilisateurInsereConnecteSilencieusementPuisDeconnecte()
        {
            StandIn.Demarrer();
            DroitsInterop vDroits = new DroitsInterop();
            string vLogin = "util" + Guid.NewGuid().ToString("N");
            string vReference = "DRO" + Guid.NewGuid().ToString("N");
            // A dossier is inserted through Alnorio so that EstAccesAutorise has a known reference
            // to check.
            new AlnorioInterop().Inserer("Martin", "Jeanne", vReference);
            bool vConnecte = false;
            int vId = 0, vModifProfil;
            string vReferenceLue, vNom, vPrenom;

            Assert.True(vDroits.Inserer(vLogin, "util@cabinet.fr", "pop.cabinet.fr", "smtp.cabinet.fr", "util", "secret"));
            // La connexion déclare ensuite les produits : le serveur de remplacement les refuse.
            Pilote vPilote = new Pilote().SurMessage();
            // The Pilote closes the message box this call raises; its count of remaining steps is
            // not checked.
            vPilote.Executer(() => vConnecte = vDroits.AuthentifierUtilisateurSilencieu(vLogin, "Printemps2024", "Dupont", "Jean", out vId, true, false, false, false, false, false));

            Assert.True(vConnecte);
            // The message text is kept even though the sign-in itself succeeds.
            Assert.Contains("Aucune licence", vPilote.Messages[0]);
            Assert.True(vDroits.Modifier(vId, vLogin, "dupont@cabinet.fr", "pop.cabinet.fr", "smtp.cabinet.fr", "dupont", "secret"));
            Assert.True(vDroits.UtilisateurCourantPeutModifierProfil(out vModifProfil));
            Assert.True(vDroits.EstAccesAutorise(vReference));
            Assert.True(vDroits.ListeDesDossiersDUnUtilisateurExterneFirst());
            Assert.True(vDroits.ListeDesDossiersDUnUtilisateurExterneNext(out vReferenceLue, out vNom, out vPrenom));
            // Sign-out clears the static current user, as asserted next.
            vDroits.DesinitialiserUtilisateurCourant();
            Assert.Null(Environnement.UtilisateurCourant);
        }

        [Fact]
        public void ConnexionParLEcranFicheEtListeDesUtilisateurs()
        {
            StandIn.Demarrer();
            DroitsInterop vDroits = new DroitsInterop();
            string vLogin = "ecran" + Guid.NewGuid().ToString("N");
            int vId = 0;
            string vLoginLu = null;
            // vFiche starts as true, so asserting false later shows that OuvrirMaFiche ran and
            // returned false.
            bool vConnecte = false, vFiche = true, vListe = false;
            // The return value is not checked; the password used on the login screen below is the
            // one given to the silent sign-in that follows.
            vDroits.Inserer(vLogin, "", "", "", "", "");
            new Pilote().SurMessage().Executer(() => vDroits.AuthentifierUtilisateurSilencieu(vLogin, "Printemps2024", "Durand", "Anne", out vId, false, false, false, false, false, false));

            // The steps are: fill and confirm the login form, close one message box, cancel
            // MaFiche so OuvrirMaFiche returns false, then cancel the user list while
            // ListeDesUtilisateursInternes still reports true.
            int vRestantes = new Pilote()
                .Sur<Login>(f =>
                {
                    Pilote.Champ<VALVIDEXTextBox>(f, "tbxLogin").Text = vLogin;
                    Pilote.Champ<VALVIDEXTextBox>(f, "tbxMotDePasse").Text = "Printemps2024";
                    Pilote.Champ<VALVIDEXButton>(f, "btnOK").PerformClick();
                })
                .SurMessage()
                .Sur<MaFiche>(f => f.DialogResult = DialogResult.Cancel)
                .Sur<ListeUtilisateurs>(f => f.DialogResult = DialogResult.Cancel)
                .Executer(() =>
                {
                    vConnecte = vDroits.AuthentifierUtilisateur(out vId, out vLoginLu, true, false, false, true, false);
                    vFiche = vDroits.OuvrirMaFiche(true);
                    vListe = vDroits.ListeDesUtilisateursInternes();
                });

            Assert.Equal(0, vRestantes);
            Assert.True(vConnecte);
            Assert.Equal(vLogin, vLoginLu);
            Assert.False(vFiche);
            Assert.True(vListe);
        }
    }
}
