/*
 * Drives the message and notification screens through Pilote, registering one Sur step per form
 * the test expects to open, and expects Executer, which runs the opening calls, to return 0.
 * Donnees.NouveauDossier supplies a fresh user and dossier on the server. The business contracts
 * read the saved result back after the screens close. A click that opens a modal is deferred with
 * Donnees.Ensuite, and Donnees.AccepterDialogue is armed first when a file or folder dialog
 * follows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VALVIDEX.Collaboratif.Ihm;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Designer;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Tests.Ihm;
using Xunit;

namespace VALVIDEX.Tests.Workflow
{
    /// <summary>
    /// Écrans du collaboratif (VALVIDEX.Collaboratif.Ihm) contre le serveur VALVIDEX de remplacement, démarré dans le processus.
    /// </summary>
    [Collection("Fenetres")]
    public class CollaboratifIhmTests
    {
        /// <summary>
        /// Ticks a row by setting Selectionne on its bound ClbMailInfos rather than clicking the
        /// check cell; the predicate gets the bound item, and every row is cast to ClbMailInfos.
        /// </summary>
        private static void CocherLigne(DataGridView pGrille, Func<object, bool> pLigne)
        {
            foreach (DataGridViewRow ligne in pGrille.Rows)
                if (pLigne(ligne.DataBoundItem))
                    ((ClbMailInfos)ligne.DataBoundItem).Selectionne = true;
        }

        [Fact]
        public void EnvoyerMessage_AvecPieceJointe_EstLuDansLaBoiteDeReceptionDeLEntreprise()
        {
            Dossier dossier = Donnees.NouveauDossier();
            string repertoire = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string reception = Path.Combine(repertoire, "reception");
            Directory.CreateDirectory(reception);
            string fichier = Path.Combine(repertoire, "bilan.txt");
            File.WriteAllText(fichier, "Bilan 2024");
            // Points the screens' DestinationPiecesJointes setting at the temporary reception
            // folder, reaching the settings class and its Default instance by reflection.
            Type reglages = typeof(BoiteDeReception).Assembly.GetType("VALVIDEX.Collaboratif.Ihm.Properties.Settings");
            object parDefaut = reglages.GetProperty("Default").GetValue(null);
            reglages.GetProperty("DestinationPiecesJointes").SetValue(parDefaut, reception);
            bool envoye = false;
            List<ClbMessage> lus = null;
            string texte = null, sens = null;

            Pilote pilote = new Pilote()
                .Sur<EnvoyerMessage>(f =>
                {
                    Pilote.Champ<VALVIDEXTextBox>(f, "tbxObjet").Text = "Bilan";
                    Pilote.Champ<RichTextBoxExtended>(f, "rtbxMessage").RichTextBox.Text = "Voici le bilan.";
                    Pilote.Champ<OpenFileDialog>(f, "ofdPiecejointe").FileName = fichier;
                    // The attach and send clicks are deferred until this step returns;
                    // AccepterDialogue is armed first so the file dialog opened by BtnAjouterPiece
                    // is accepted with the FileName set above.
                    Donnees.Ensuite(f, () =>
                    {
                        Donnees.AccepterDialogue();
                        Pilote.Champ<VALVIDEXButton>(f, "BtnAjouterPiece").PerformClick();
                        Pilote.Champ<VALVIDEXButton>(f, "btnEnvoyer").PerformClick();
                    });
                })
                .Sur<BoiteDeReception>(f =>
                {
                    VALVIDEXDataGridView messages = Pilote.Champ<VALVIDEXDataGridView>(f, "dgvMessages");
                    lus = messages.Rows.Cast<DataGridViewRow>().Select(r => (ClbMessage)r.DataBoundItem).ToList();
                    // Selecting the first row loads that message's body into rtbxMessage, read
                    // just below.
                    messages.SelectRow(0);
                    texte = Pilote.Champ<RichTextBox>(f, "rtbxMessage").Text;
                    sens = lus[0].EmisOuRecus;
                    Donnees.Ensuite(f, () =>
                    {
                        Donnees.AccepterDialogue();
                        // Saving attachments opens a folder dialog, accepted the same way; the
                        // file is then expected in the reception folder.
                        Pilote.Champ<VALVIDEXButton>(f, "btnEnregistrerPieces").PerformClick();
                        f.Close();
                    });
                });
            Assert.Equal(0, pilote.Executer(() =>
            {
                envoye = EnvoyerMessage.Afficher(dossier, Environnement.UtilisateurCourant, null, true);
                BoiteDeReception.Afficher(dossier, null, false);
            }));

            Assert.True(envoye);
            ClbMessage lu = Assert.Single(lus);
            Assert.Equal("Bilan", lu.Objet);
            Assert.Equal(Environnement.UtilisateurCourant.Login, lu.LoginUtilisateur);
            Assert.Contains("Voici le bilan.", texte);
            // The message the current user sent is listed as received in the dossier's inbox.
            Assert.Equal("Reçu", sens);
            Assert.Equal("Bilan 2024", File.ReadAllText(Path.Combine(reception, "bilan.txt")));
            Directory.Delete(repertoire, true);
        }

        [Fact]
        public void GestionNotifications_UtilisateursChoisisPourUneReferencePuisReferencesPourUnUtilisateur()
        {
            Dossier dossier = Donnees.NouveauDossier();
            Utilisateur utilisateur = Environnement.UtilisateurCourant;
            Dossier autre = Donnees.NouveauDossier();
            // The second NouveauDossier logs in a new user and makes autre current; restoring the
            // first user and calling GetReferenceTechnique with dossier's name makes dossier
            // current again for the reference screen.
            Environnement.UtilisateurCourant = utilisateur;
            Environnement.GetReferenceTechnique(dossier.ReferenceMetier.Nom);

            Pilote pilote = new Pilote()
                .Sur<GestionNotificationsReference>(f =>
                {
                    CocherLigne(Pilote.Champ<DataGridView>(f, "dgvUtilisateurs"), u => ((ClbMailInfos_Utilisateur)u).ID_Utilisateur == utilisateur.Identifiant);
                    Pilote.Champ<VALVIDEXButton>(f, "btnValider").PerformClick();
                })
                .Sur<GestionNotificationsUtilisateurs>(f =>
                {
                    VALVIDEXDataGridView utilisateurs = Pilote.Champ<VALVIDEXDataGridView>(f, "dgvUtilisateurs");
                    // Selecting the user's row makes dgvReferences list that user's references
                    // before one is ticked.
                    utilisateurs.SelectRow(utilisateurs.Rows.Cast<DataGridViewRow>().First(r => ((Utilisateur)r.DataBoundItem).Identifiant == utilisateur.Identifiant).Index);
                    CocherLigne(Pilote.Champ<DataGridView>(f, "dgvReferences"), r => ((ClbMailInfos_Reference)r).ReferenceTechnique.Nom == autre.ReferenceTechnique.Nom);
                    Pilote.Champ<VALVIDEXButton>(f, "btnValider").PerformClick();
                });
            Assert.Equal(0, pilote.Executer(() => { GestionNotificationsReference.Affiche(); GestionNotificationsUtilisateurs.Affiche(); }));

            ICollaboratifMetierContrat collaboratif = MetierFabrique.CreerContrat<ICollaboratifMetierContrat>();
            // Both references must end up selected for the user: dossier's from the first screen,
            // autre's from the second. OrderBy puts dossier's name first, since false sorts before
            // true.
            Assert.Equal(new[] { dossier.ReferenceTechnique.Nom, autre.ReferenceTechnique.Nom },
                collaboratif.RecupererListeReferences_Utilisateur(utilisateur.Identifiant).Where(r => r.Selectionne == true).Select(r => r.ReferenceTechnique.Nom).OrderBy(n => n != dossier.ReferenceTechnique.Nom));
        }
    }
}
