/*
 * Drives the rights screens through Pilote, which acts on each modal window in the order the steps
 * were queued. IDroitsMetierContrat, obtained from MetierFabrique, sets up data and checks it.
 * Every test calls StandIn.Demarrer first and adds GUID fragments to logins and references, so
 * records from other tests do not clash. Magasin lists are static and shared, so they are changed
 * only under Magasin.Verrou. Environnement.UtilisateurCourant is static too and carries the
 * signed-in user from step to step.
 */
using System;
using ServeurVALVIDEX;
using VALVIDEX.Droits.Ihm;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Tests.Serveur;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;
using Xunit;

namespace VALVIDEX.Tests.Ihm
{
    /// <summary>
    /// Écrans des droits (VALVIDEX.Droits.Ihm) contre le serveur VALVIDEX de remplacement, démarré dans le processus.
    /// </summary>
    [Collection("Fenetres")]
    public class DroitsIhmTests
    {
        /// <summary>
        /// Fills the record form and clicks OK. A null login leaves tbxLogin as the form shows it;
        /// this is used when editing an existing user. The same password goes into both the
        /// password and confirmation fields, so the two always agree.
        /// </summary>
        private static void Saisir(MaFiche pFiche, string pLogin, string pNom, string pMotDePasse)
        {
            if (pLogin != null) Pilote.Champ<VALVIDEXTextBox>(pFiche, "tbxLogin").Text = pLogin;
            Pilote.Champ<VALVIDEXTextBox>(pFiche, "tbxNom").Text = pNom;
            Pilote.Champ<VALVIDEXTextBox>(pFiche, "tbxMotDePasse").Text = pMotDePasse;
            Pilote.Champ<VALVIDEXTextBox>(pFiche, "tbxConfirmation").Text = pMotDePasse;
            Pilote.Champ<VALVIDEXButton>(pFiche, "btnOK").PerformClick();
        }

        /// <summary>
        /// Types only the password, leaving tbxLogin as the Login form shows it, then clicks OK.
        /// </summary>
        private static void Identifier(Login pLogin, string pMotDePasse)
        {
            Pilote.Champ<VALVIDEXTextBox>(pLogin, "tbxMotDePasse").Text = pMotDePasse;
            Pilote.Champ<VALVIDEXButton>(pLogin, "btnOK").PerformClick();
        }

        [Fact]
        public void Login_PremierUtilisateurCree_EntreAvecSonMotDePasseEtRefuseUnFaux()
        {
            StandIn.Demarrer();
            // Removing every internal user under the lock means the login screen opens with no
            // internal user, the case in which the first-user link is exercised.
            lock (Magasin.Verrou)
                Magasin.Utilisateurs.RemoveAll(f => f.Utilisateur.Interne);
            // Clearing the current user makes the later null check meaningful, since only a
            // successful sign-in sets it again.
            Environnement.UtilisateurCourant = null;
            // This starts non-null, so Assert.Null proves the last step ran and found no user
            // after the wrong password.
            Utilisateur apresRefus = new Utilisateur();
            bool ok = false;

            // The steps mirror the dialogs in order: the first-user link on Login, the record form
            // for PREMIER, a wrong password, the error message box, then the right password after
            // recording the current user.
            Pilote pilote = new Pilote()
                .Sur<Login>(f => Pilote.Evenement(f, "lblPremierUtilisateur_Click"))
                .Sur<MaFiche>(f => Saisir(f, "PREMIER", "Premier", "secret"))
                .Sur<Login>(f => Identifier(f, "faux"))
                .SurMessage()
                .Sur<Login>(f => { apresRefus = Environnement.UtilisateurCourant; Identifier(f, "secret"); });
            // Executer returns how many steps never met their window. Zero means every dialog
            // appeared in the expected order.
            int restantes = pilote.Executer(() => ok = Login.Afficher(true, false, Magasin.VersionServeurDemat.ToString(), false));

            Assert.Equal(0, restantes);
            // Messages[0] is the text of the one message box closed, the one shown after the wrong
            // password.
            Assert.Contains("incorrects", pilote.Messages[0]);
            Assert.Null(apresRefus);
            Assert.True(ok);
            Assert.Equal("PREMIER", Environnement.UtilisateurCourant.Login);
        }

        [Fact]
        public void LoginSilencieu_UtilisateurInconnuEnCabinet_EstCreePuisIdentifie()
        {
            StandIn.Demarrer();
            string login = "SILENCE" + Guid.NewGuid().ToString("N").Substring(0, 6);

            // No windows are driven here, so the unknown login must be created and signed in
            // directly by this call.
            Assert.True(Login.LoginSilencieu(login, "mdp", "Silence", "Paul", true));

            Assert.Equal(login, Environnement.UtilisateurCourant.Login);
            Assert.Equal("Paul", Environnement.UtilisateurCourant.Prenom);
        }

        [Fact]
        public void ListeUtilisateurs_AjouteUnUtilisateurPuisModifieUneFiche()
        {
            StandIn.Demarrer();
            IDroitsMetierContrat service = MetierFabrique.CreerContrat<IDroitsMetierContrat>();
            string suffixe = Guid.NewGuid().ToString("N").Substring(0, 6);
            // existant is inserted with password x, so it can be edited on screen and then
            // authenticated with that same password.
            Utilisateur existant = new Utilisateur { Login = "EXISTANT" + suffixe, Nom = "Ancien" };
            int id;
            // id is the inserted user's key. It is used later to reread the user after the
            // on-screen edit.
            Assert.True(service.Inserer(Environnement.InfoCabinet, existant, new ReferenceTechnique(string.Empty), "x", string.Empty, out id));
            int lignesAvant = 0, lignesApres = 0;

            Pilote pilote = new Pilote()
                .Sur<ListeUtilisateurs>(f =>
                {
                    // This is the row count before creation. After MaFiche closes, the list must
                    // show exactly one more row.
                    lignesAvant = Pilote.Champ<VALVIDEXDataGridView>(f, "dgvUtilisateurs").RowCount;
                    Pilote.Champ<VALVIDEXButton>(f, "btnCreer").PerformClick();
                })
                .Sur<MaFiche>(f => Saisir(f, "NOUVEAU" + suffixe, "Nouveau", "mdp"))
                .Sur<ListeUtilisateurs>(f =>
                {
                    VALVIDEXDataGridView grille = Pilote.Champ<VALVIDEXDataGridView>(f, "dgvUtilisateurs");
                    lignesApres = grille.RowCount;
                    // Selecting the row by exact login makes Modifier open existant's record
                    // rather than whichever row is current.
                    grille.Recherche<Utilisateur>("Login", existant.Login, VALVIDEX.Framework.Win.Outils.StringSearchModeValeur.Exact, false);
                    Pilote.Champ<VALVIDEXButton>(f, "btnModifier").PerformClick();
                })
                .Sur<MaFiche>(f => Saisir(f, null, "Modifié", string.Empty))
                .Sur<ListeUtilisateurs>(f => Pilote.Champ<VALVIDEXButton>(f, "btnFermer").PerformClick());
            // All five steps must be used up for Executer to return zero.
            Assert.Equal(0, pilote.Executer(() => ListeUtilisateurs.Afficher(false, false)));

            Assert.Equal(lignesAvant + 1, lignesApres);
            Utilisateur nouveau, modifie;
            Assert.True(service.Existe(Environnement.InfoCabinet, "NOUVEAU" + suffixe, out nouveau));
            // The user is reread by id because the edit changed the name.
            Assert.True(service.Recuperer(Environnement.InfoCabinet, id, out modifie));
            Assert.Equal("Modifié", modifie.Nom);
            // Le mot de passe laissé vide à la modification est gardé.
            Assert.True(service.AuthentifierUtilisateur(Environnement.InfoCabinet, existant.Login, "x", out modifie));
        }

        [Fact]
        public void SelectionUtilisateurExterne_RechercheEtChoisitUnExterneDuDossier()
        {
            StandIn.Demarrer();
            IDroitsMetierContrat service = MetierFabrique.CreerContrat<IDroitsMetierContrat>();
            // A unique reference keeps these two external users apart from any inserted elsewhere,
            // and each login is suffixed with it.
            ReferenceTechnique dossier = new ReferenceTechnique("REF" + Guid.NewGuid().ToString("N"));
            int id;
            // The insert results are not checked; the final selection assertion fails if they did
            // not succeed.
            foreach (string login in new[] { "EXTERNE_A", "EXTERNE_B" })
                service.Inserer(Environnement.InfoCabinet, new Utilisateur { Login = login + dossier.Nom, Externe = true }, dossier, "x", string.Empty, out id);
            Utilisateur choisi = null;

            Assert.Equal(0, new Pilote()
                .Sur<SelectionUtilisateurExterne>(f =>
                {
                    // A search on EXTERNE_B is expected to leave only that user to select.
                    Pilote.Champ<VALVIDEXTextBox>(f, "tbxRechercheLogin").Text = "EXTERNE_B";
                    Pilote.Champ<VALVIDEXButton>(f, "btnSelectionner").PerformClick();
                })
                .Executer(() => choisi = SelectionUtilisateurExterne.Afficher(dossier)));

            // The chosen login includes the reference suffix added at insertion.
            Assert.Equal("EXTERNE_B" + dossier.Nom, choisi.Login);
        }
    }
}
