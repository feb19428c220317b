/*
 * Saves documents from a list given by the caller into a folder on disk, either the current one
 * (always the list's first element) or all of them at once, optionally merged into one file.
 * Afficher is the only way in, because the constructor is private; it shows the form modally.
 * Abandon and single-document sends remove the head of that same list and refresh the form, so the
 * caller's list is changed in place. The target folder is read from application settings when the
 * form opens and written back when it closes.
 */
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Numerisation.Visionneuse;
using System;
using System.Collections.Generic;
using System.IO;

namespace VALVIDEX.Ged.Ihm
{
    public partial class ClassementManuel : Framework.Win.Composants.VALVIDEXForm
    {
        #region Propriétés

     
        /// <summary>
        /// Holds the caller's list itself, not a copy; index 0 is the document shown as current.
        /// </summary>
        private List<DocumentGedBase> _listeDocAClasser = null;

        IGedMetierContrat ServiceGed
        {
            get
            {
                // Created on first access and kept in the untyped field below, hence the cast on
                // return.
                _serviceGed = _serviceGed ?? MetierFabrique.CreerContrat<IGedMetierContrat>();

                return (IGedMetierContrat)_serviceGed;
            }
        }

        private Framework.Metier.IMetierContratBase _serviceGed = null;

        #endregion

        #region Constructeur

        private ClassementManuel(List<DocumentGedBase> pListeDocuments)
        {
            InitializeComponent();

            _listeDocAClasser = pListeDocuments;

            // ActualiserFenêtre re-checks rdbDocCourant, which the designer already checks, so no
            // CheckedChanged fires; GererCKB_RDB is therefore called explicitly to set the initial
            // enabled and read-only states.
            tbxRepertoire.Text = Ihm.Properties.Settings.Default.RepertoireClassement;
            ActualiserFenêtre();

            GererCKB_RDB();
        }

        #endregion

        #region Evenements

        private void  btnParcourir_Click(object sender, EventArgs e)
        {
            fbdRepertoire.SelectedPath = tbxRepertoire.Text;
            if (fbdRepertoire.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tbxRepertoire.Text = fbdRepertoire.SelectedPath;
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, so it runs for the one being unchecked as well as
        /// the one being checked.
        /// </summary>
        private void rdbTousLesDocs_CheckedChanged(object sender, EventArgs e)
        {
            GererCKB_RDB();
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Met en place l'acces aux options de fusion selon le choix doc courant ou tous les documents
        /// </summary>
        private void GererCKB_RDB()
        {
            // The name box is read-only only in all-documents mode without merging, where every
            // file gets its own generated name.
            ckbFusion.Enabled = rdbTousLesDocs.Checked;
            tbxNomDocument.ReadOnly = ! ckbFusion.Checked && rdbTousLesDocs.Checked;
        }

        /// <summary>
        /// Rafraichi les informations liées au document courant
        /// </summary>
        private void ActualiserFenêtre()
        {
            try
            {
                // An empty list makes this indexing throw, and the catch below shows the error.
                tbxDocCourant.Text = _listeDocAClasser[0].IdDocument;
                // The suffix is day_month_year then the hour in 12-hour form without AM/PM;
                // 14:05:09 gives "-…-2_05_09".
                tbxNomDocument.Text = _listeDocAClasser[0].IdDocument + DateTime.Now.ToString("-dd_MM_yyyy-h_mm_ss");

                // With a single document, the all-documents option and cancel-all are disabled and
                // the choice is reset to the current document.
                rdbTousLesDocs.Enabled = btnAnnulerTous.Enabled = _listeDocAClasser.Count > 1;
                rdbDocCourant.Checked = true;
            }
            catch (Exception ex)
            {
                AfficheException.Afficher(ex);
            }
        }

        #endregion

        #region Evenements

        private void btnAbandonner_Click(object sender, EventArgs e)
        {
            // Nothing is written: with several documents the current one is dropped and the next
            // is shown; the last one closes the form with Abort.
            if (_listeDocAClasser.Count > 1)
            {
                _listeDocAClasser.Remove(_listeDocAClasser[0]);
                ActualiserFenêtre();
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
        }

        private void btnEnvoyer_Click(object sender, EventArgs e)
        {
            try
            {
                // The name is checked even when it will not be used; it is normally pre-filled by
                // ActualiserFenêtre.
                if (string.IsNullOrEmpty(tbxRepertoire.Text))
                {
                    MessageOutil.VALVIDEXInformation("Veuillez sélectionner un répertoire.");
                    return;
                }
                else if (string.IsNullOrEmpty(tbxNomDocument.Text))
                {
                    MessageOutil.VALVIDEXInformation("Veuillez saisir un nom de fichier.");
                    return;
                }

                string nomFichier, nomFichierFusion;
                List<string> listeFichierTemporaire;
                if (rdbDocCourant.Checked)
                {
                    using (var Flux = ServiceGed.RecupererFlux(Environnement.InfoCabinet, _listeDocAClasser[0]))
                    {
                        // Folder plus the user's name plus the document's own TypeFlux as
                        // extension; FileMode.Create replaces an existing file of that name.
                        nomFichier = Path.Combine(tbxRepertoire.Text, tbxNomDocument.Text) + '.' + _listeDocAClasser[0].TypeFlux;

                        using (FileStream Fichier = new FileStream(nomFichier, FileMode.Create))
                        {
                            Framework.Commun.Outils.StreamOutil.Copier(Flux, Fichier);
                        }
                    }

                    // Once the file is written, the next document becomes current; after the last
                    // one the form closes with OK.
                    _listeDocAClasser.Remove(_listeDocAClasser[0]);
                    if (_listeDocAClasser.Count > 0)
                    {
                        ActualiserFenêtre();
                    }
                    else
                    {
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }
                else
                {
                    listeFichierTemporaire = new List<string>();

                    foreach (var document in _listeDocAClasser)
                    {
                        using (var Flux = ServiceGed.RecupererFlux(Environnement.InfoCabinet, document))
                        {
                            // When merging, the parts go to the system temp folder so that only
                            // the merged result reaches the target; otherwise they are written
                            // straight into the target folder.
                            nomFichier = Framework.Commun.Outils.FichiersOutils.GetTempFileName(ckbFusion.Checked ? Path.GetTempPath() : tbxRepertoire.Text, "VALVIDEX", document.TypeFlux);

                            using (FileStream Fichier = new FileStream(nomFichier, FileMode.OpenOrCreate))
                            {
                                Framework.Commun.Outils.StreamOutil.Copier(Flux, Fichier);
                                // Every part written is listed for deletion at the end, so without
                                // merging only the renamed copies made below remain.
                                listeFichierTemporaire.Add(nomFichier);

                                if (!ckbFusion.Checked)
                                {
                                    // Same naming scheme as ActualiserFenêtre; File.Copy does not
                                    // overwrite, so an existing name throws and reaches the catch
                                    // below.
                                    File.Copy(nomFichier, Path.Combine(tbxRepertoire.Text, document.IdDocument + DateTime.Now.ToString("-dd_MM_yyyy-h_mm_ss")) + '.' + document.TypeFlux);
                                }
                            }
                        }
                    }

                    // The merge writes its result into the target folder, then it is copied under
                    // the user's name with the first document's extension. The merged file joins
                    // the cleanup list, so only the copy remains. If the merge returns false, no
                    // file is saved, the temporary files are still deleted, and the dialog stays
                    // open with a message.
                    bool fusionReussie = true;
                    if (ckbFusion.Checked)
                    {
                        fusionReussie = FusionnerDetacherDocument.FusionnerListeDocument(listeFichierTemporaire, tbxRepertoire.Text, false, false, out nomFichierFusion);
                        if (fusionReussie)
                        {
                            File.Copy(nomFichierFusion, Path.Combine(tbxRepertoire.Text, tbxNomDocument.Text) + '.' + _listeDocAClasser[0].TypeFlux);
                            listeFichierTemporaire.Add(nomFichierFusion);
                        }
                    }

                    foreach (var fichier in listeFichierTemporaire)
                    {
                        if (File.Exists(fichier))
                        {
                            // Attributes are reset first because File.Delete fails on a read-only
                            // file.
                            File.SetAttributes(fichier, FileAttributes.Normal);
                            File.Delete(fichier);
                        }
                    }
                           
                    // In this mode the list is not emptied; success closes the form with OK.
                    if (fusionReussie)
                    {
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else
                    {
                        MessageOutil.VALVIDEXInformation("La fusion des documents a échoué. Aucun fichier n'a été enregistré.");
                    }
                }
            }
            catch (Exception ex)
            {
                AfficheException.Afficher(ex);
            }
        }

        private void ClassementManuel_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Runs on every close, including Abort, so the last folder typed is kept in the
            // settings object.
            Properties.Settings.Default.RepertoireClassement = tbxRepertoire.Text;
        }

        #endregion

        #region Méthodes static

        /// <summary>
        /// Exceptions are shown to the user, not rethrown, and the dialog result is not returned to
        /// the caller.
        /// </summary>
        public static void Afficher(List<DocumentGedBase> pListeDocuments)
        {
            try
            {
                using (ClassementManuel Fenetre = new ClassementManuel(pListeDocuments))
                {
                    Fenetre.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                AfficheException.Afficher(ex);
            }
        }

        #endregion

        private void ckbFusion_CheckedChanged(object sender, EventArgs e)
        {
            // Only the checkbox is read here; since the user can only toggle it while
            // all-documents mode enables it, this gives the same result as GererCKB_RDB in that
            // mode.
            tbxNomDocument.ReadOnly = !ckbFusion.Checked;
        }
    }
}
