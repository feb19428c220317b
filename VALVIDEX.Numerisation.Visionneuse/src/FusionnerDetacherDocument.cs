using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Images;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Composants;

namespace VALVIDEX.Numerisation.Visionneuse
{
    /// <summary>
    /// Permet la fusion ou le détachement de document
	/// </summary>
    public partial class FusionnerDetacherDocument : VALVIDEXForm
    {
				#region Attributs

		// Liste des documents à fusionner
        private List<string> _listeDocument;

		/// <summary>
		/// When true, the dialog moves to the top of the screen on Shown and places the other
		/// windows below it.
		/// </summary>
		private bool _documentGed;
		#endregion

		#region Membre non visible
		/// <summary>
		/// Décrit les comportements de la barre
		/// </summary>		
		public static Barre BarreCourante { get; set; }

		/// <summary>
		/// This is the callback handed to ImageOutil. Each call advances the shared static bar by
		/// one step, and it does nothing when no bar is set. Every public method replaces
		/// BarreCourante before it launches, so only one bar is fed at a time.
		/// </summary>
		private static void NotifierProgression()
		{
			if (BarreCourante != null) { BarreCourante.Position++; }
		}
		#endregion

		#region Membre static public

		/// <summary>
		/// Permet de fusionner une liste de documents.
		/// </summary>
		/// <param name="pListeDocuments">La liste des documents à fusionner.</param>
		/// <param name="pRepertoireFusion">Le répertoire de création des documents.</param>
		/// <param name="pPoserQuestionSauvegardeDocument">True pour poser une question de sauvegarde des document</param>
		/// <param name="pDocumentGed">True pour document GED. Repositionne la fenêtre pour laisser la place à la GED</param>
		/// <param name="pDocumentFusionne">Le chemin complet du document fusionné.</param>
		/// <returns>Retourne True si la fusion a réussi, false sinon.</returns>
		public static bool FusionnerListeDocument(List<string> pListeDocuments, string pRepertoireFusion, bool pPoserQuestionSauvegardeDocument, bool pDocumentGed, out string pDocumentFusionne)
		{
			// Stays false if an exception is caught below.
			bool lRetour = false;

			ObjetProgression objetProgression = new ObjetProgression();
			ObjetProgression objetProgression2 = new ObjetProgression();
			// Stays null when the user declines or the extension check fails.
			pDocumentFusionne = null;

			// The list starts as all-PDF. A single image file switches the whole list to the image
			// path. An empty list stays on the PDF path.
			bool lFusionEnPdf = true;
            
			bool lChoixUtilisateurDeja = false;

			try
			{
				List<string> lListeDocumentModifies = new List<string>();

				foreach (string lDocument in pListeDocuments)
				{
					// Extensions are compared in lower case, so ".PDF" is accepted. Checking stops
					// at the first image file, so only the entries up to it are validated here.
					switch (Path.GetExtension(lDocument).ToLower())
					{
						case ".pdf":
							break;
						case ".tif":
						case ".tiff":
						case ".bmp":
						case ".jpg":
						case ".jpeg":
						case ".gif":
						case ".ico":
						case ".png":
						case ".emf":
							lFusionEnPdf = false;
							break;
						default:
							MessageOutil.VALVIDEXInformation("OPERATION IMPOSSIBLE:\nLa fusion n'est possible que pour les documents aux formats pdf, bmp, jpg, jpeg, gif, ico, png, emf.");
							// Returns before any dialog or bar is shown, with pDocumentFusionne
							// still null.
							return false;
					}

					if (!lFusionEnPdf)
					{
						break;
					}

					lListeDocumentModifies.Add(lDocument);
				}

				// Tous les formats sont des .pdf
				if (lFusionEnPdf)
				{
					if (pPoserQuestionSauvegardeDocument)
					{
						// Passing true shows the PDF-only warning text. Any result other than Yes
						// cancels the whole merge.
						using (FusionnerDetacherDocument oFusionnerDocument = new FusionnerDetacherDocument(pListeDocuments, true, pDocumentGed))
						{
							if (oFusionnerDocument.ShowDialog() != System.Windows.Forms.DialogResult.Yes)
							{
								return false;
							}
						}
					}

					BarreCourante = new Barre("Fusion des documents");

					objetProgression.ListeDocumentsModifies = lListeDocumentModifies;
					objetProgression.RepertoireFusion = pRepertoireFusion;

					BarreCourante.Ajouter("Fusion en cours...", FusionPdf, objetProgression);

					// Lancer runs the worker given to Ajouter, so the results in objetProgression
					// can be read only after it returns. Marquee is used because FusionPdf never
					// sets Max.
					BarreCourante.Lancer(ProgressBarStyle.Marquee);

					pDocumentFusionne = objetProgression.DocumentFusionne;

					lRetour = objetProgression.Retour;
				}
				// Des formats différents sont présents dans la liste des documents.
				else
				{
					// The image path rebuilds the list from scratch, because the loop above
					// stopped at the first image.
					lListeDocumentModifies.Clear();

					bool lPemierDoc = true;

					foreach (string lDocument in pListeDocuments)
					{
						if (Path.GetExtension(lDocument).ToLower() == ".pdf")
						{
							// The dialog appears only when the first document of the list is a
							// PDF. lChoixUtilisateurDeja keeps it from appearing again for later
							// PDFs.
							if (!lChoixUtilisateurDeja && pPoserQuestionSauvegardeDocument && lPemierDoc)
							{
								// Passing false keeps the label text set by the designer.
								using (FusionnerDetacherDocument oFusionnerDocument = new FusionnerDetacherDocument(pListeDocuments, false, pDocumentGed))
								{
									lChoixUtilisateurDeja = true;

									if (oFusionnerDocument.ShowDialog() != System.Windows.Forms.DialogResult.Yes)
									{
										return false;
									}
								}
							}

							// objetProgression2 is reused with NombrePages left at 0, so the
							// conversion worker gets Max 0, which matches the marquee style.
							BarreCourante = new Barre("Transformation des documents");

							// Conversion des documents pdf en tiff
							objetProgression2.FichierAConvertir = lDocument;
							objetProgression2.RepertoireFusion = pRepertoireFusion;

							BarreCourante.Ajouter("Transformation en cours...", ConvertionPdf, objetProgression2);

							BarreCourante.Lancer(ProgressBarStyle.Marquee);

							string lDocumentTransforme = objetProgression2.DocumentFusionne;
							lRetour = objetProgression2.Retour;

							// The converted TIFF takes the place of the PDF at the same position,
							// so the page order of the result follows the input list.
							lListeDocumentModifies.Add(lDocumentTransforme);
						}
						else
						{
							lListeDocumentModifies.Add(lDocument);
						}
						lPemierDoc = false;

					}

					BarreCourante = new Barre("Transformation des documents");

					// Désormais tous les documents sont des images
					// On fusionne tous les documents en un.
					objetProgression2.ListeDocumentsModifies = lListeDocumentModifies;
					objetProgression2.RepertoireFusion = pRepertoireFusion;

					// ObjetProgression pour la fusion des documents
					BarreCourante.Ajouter("Fusion en cours...", FusionnerImages, objetProgression2);

					// Lancement de la barre. Tout l'algo qui suit se fait ici.
					BarreCourante.Lancer();


					// On remonte le docuement généré.
					string lNomFichier = objetProgression2.DocumentFusionne;

					// On remonte le resultat de l'opération.
					lRetour = objetProgression2.Retour;

					// On gere l'erreur potentielle.
					if (!lRetour)
					{
						MessageOutil.VALVIDEXInformation("OPERATION IMPOSSIBLE:\nLa fusion n'est possible que pour les documents aux formats pdf, bmp, jpg, jpeg, gif, ico, png, emf.");
					}
					else
					{
						pDocumentFusionne = lNomFichier;
						lRetour = true;
					}
				}
			}
			catch (Exception e)
			{
				Loggers.Default.Error(e, "FusionnerDocument.FusionnerListeDocument({0})", pListeDocuments.ToString());
				AfficheException.Afficher(e);
			}

			return lRetour;
		}

		/// <summary>
		/// Permet de détacher les pages d'une image
		/// </summary>
		/// <param name="pImageOrigine">chemin de l'image source</param>
		/// <param name="pAPartirDeLaPage"> index de la première page</param>
		/// <param name="pMaxPages">nombre de pages</param>
		/// <param name="pListeFichier">Liste des fichiers scannés </param>
		/// <returns>résultat</returns>
		public static bool DetacherImage(
			string pImageOrigine,
			int pAPartirDeLaPage,
			int pMaxPages,
			out List<string> pListeFichier)
		{
			// Stays null if an exception is caught below.
			pListeFichier = null;

			bool lRetour = false;

			ObjetProgressionDetacher objetProgression = new ObjetProgressionDetacher();

			try
			{
				BarreCourante = new Barre("Détacher des documents");

				objetProgression.FichierOriginal = pImageOrigine;
				objetProgression.IndexPremeierePage = pAPartirDeLaPage;
				objetProgression.NombrePages = pMaxPages;

				BarreCourante.Ajouter("Traitement en cours...", DetacherImage, objetProgression);
				BarreCourante.Lancer(ProgressBarStyle.Continuous);

                pListeFichier = objetProgression.ListeFichiersDetaches;

				lRetour = objetProgression.Retour;
			}
			catch (Exception e)
			{
				Loggers.Default.Error(e, "FusionnerDocument.DetacherImage({0}, {1}, out pListeFichier)",
					pImageOrigine, pAPartirDeLaPage);
				AfficheException.Afficher(e);
			}

			return lRetour;
		}

		/// <summary>
		/// Permet de transformer un document pdf en document image
		/// </summary>
		/// <param name="pFichierPDF">Fichier à convertir en TIFF</param>
		/// <param name="pRepertoireFusion">Repertoire d'un fichier temporaire</param>
		/// <param name="pMaxPages">Nombre de pages</param>
		/// <param name="pFichierTiffCree">Résultat du fichier Tiff créé</param>
		/// <returns>True si l'opération s'est bien passé</returns>
		public static bool ConvertionPdf(string pFichierPDF, string pRepertoireFusion, int pMaxPages, out string pFichierTiffCree)
		{
			pFichierTiffCree = null;
			bool lRetour = false;
			try
			{
				ObjetProgression objetProgression = new ObjetProgression();

				BarreCourante = new Barre("Détacher des documents");
				objetProgression.FichierAConvertir = pFichierPDF;
				objetProgression.RepertoireFusion = pRepertoireFusion;
				objetProgression.NombrePages = pMaxPages;

				BarreCourante.Ajouter("Conversion du pdf en cours...", ConvertionPdf, objetProgression);

				// A page count of 0 would give a bar with Max 0, so the marquee style is used
				// instead.
				if (pMaxPages != 0)
				{
					BarreCourante.Lancer(ProgressBarStyle.Continuous);
				}
				else
				{
					BarreCourante.Lancer(ProgressBarStyle.Marquee);					
				}

				lRetour = objetProgression.Retour;
				pFichierTiffCree = objetProgression.DocumentFusionne;
			}
			catch (Exception e)
			{
				Loggers.Default.Error(e, "FusionnerDetacherDocument.ConvertionPdf({0}, {1}, out pFichierTiffCree)", pFichierPDF, pRepertoireFusion);
				AfficheException.Afficher(e);
			}

			return lRetour;
		}
		#endregion

		#region Membre static private
		// ObjetProgression pour la barre de progression - détachement des documents
		private static void DetacherImage(Barre pBarre, object pObjet)
		{
			ObjetProgressionDetacher objetProgression = pObjet as ObjetProgressionDetacher;

			try
			{
				// One step per page, with NotifierProgression called by ImageOutil.
				pBarre.Max = objetProgression.NombrePages;
				
				List<string> lListeFichiersDetaches;

				objetProgression.Retour = ImageOutil.DetacherImage(objetProgression.FichierOriginal, objetProgression.IndexPremeierePage, NotifierProgression, out lListeFichiersDetaches);

				objetProgression.ListeFichiersDetaches = lListeFichiersDetaches;
			}
			catch (Exception e)
			{
				objetProgression.Retour = false;
				Loggers.Default.Error(e, "FusionnerDocument.FusionnerImages - Nombre de documents : {0}"
				, objetProgression.ListeFichiersDetaches != null ? objetProgression.ListeFichiersDetaches.Count.ToString() : "0");
				MessageOutil.VALVIDEXInformation("Trop de documents à fusionner.");
			}
		}

		// ObjetProgression pour la barre de progression - les images
		private static void FusionnerImages(Barre pBarre, object pObjet)
		{
			ObjetProgression objetProgression = pObjet as ObjetProgression;

			try
			{
				// Max allows two steps per document, so 5 documents give a maximum of 10.
				pBarre.Max = objetProgression.ListeDocumentsModifies.Count * 2;

				string lDocFusionne;

				objetProgression.Retour = ImageOutil.FusionnerImages(objetProgression.ListeDocumentsModifies, objetProgression.RepertoireFusion, NotifierProgression, out lDocFusionne);

				objetProgression.DocumentFusionne = lDocFusionne;
			}
			catch (Exception e)
			{
				objetProgression.Retour = false;
				Loggers.Default.Error(e, "FusionnerDocument.FusionnerImages - Nombre de documents : {0}"
				, objetProgression.ListeDocumentsModifies.Count.ToString());
				MessageOutil.VALVIDEXInformation("Trop de documents à fusionner.");
			}
		}

		// ObjetProgression pour la barre de progression - les pdf
		private static void FusionPdf(Barre pBarre, object pObjet)
		{
			ObjetProgression objetProgression = pObjet as ObjetProgression;

			try
			{
				string lDocFusionne;

				objetProgression.Retour = ImageOutil.FusionnerPDF(objetProgression.ListeDocumentsModifies, objetProgression.RepertoireFusion, out lDocFusionne);

				objetProgression.DocumentFusionne = lDocFusionne;
			}
			catch (Exception e)
			{
				objetProgression.Retour = false;
				Loggers.Default.Error(e, "FusionnerDocument.FusionPdf - Nombre de documents : {0}"
				, objetProgression.ListeDocumentsModifies.Count.ToString());
				MessageOutil.VALVIDEXInformation("Trop de documents à fusionner.");
			}
		}

		// ObjetProgression pour la barre de progression - conversion des pdf en tiffs
		private static void ConvertionPdf(Barre pBarre, object pObjet)
		{
			ObjetProgression objetProgression = pObjet as ObjetProgression;

			pBarre.Max = objetProgression.NombrePages;

			// Conversion des pdf en tiffs et préparation de ces derniers pour une fusion en pdf.

			string lFichier;

			objetProgression.Retour = ImageOutil.ConvertirPdfEnTiffNoirEtBlanc(
				objetProgression.FichierAConvertir, objetProgression.RepertoireFusion, NotifierProgression, out lFichier, false);

			objetProgression.DocumentFusionne = lFichier;
		}
		#endregion

		#region Private constructor / méthodes

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="FusionnerDetacherDocument" />.
		/// </summary>
		/// <param name="pListeDocument">liste des documents</param>
		/// <param name="pPDFUniquement">if set to <c>true</c> tous les documents sont au format pdf.</param>
		/// <param name="pDocGed">if set to <c>true</c> [p doc ged].</param>
        private FusionnerDetacherDocument(List<string> pListeDocument, bool pPDFUniquement, bool pDocGed)
        {
            InitializeComponent();
            _listeDocument = pListeDocument;
			_documentGed = pDocGed;
            if (pPDFUniquement)
            {
                lblInfo.Text = "Vous avez demandé la fusion de plusieurs documents au format pdf, si vous souhaitez les conserver dans leur format d'origine, assurez-vous d'en posséder une copie.";
            }
        }

        /// <summary>
        /// Permet la sélection d'un répertoire pour la copie des documents.
        /// </summary>
        /// <param name="sender">L'émetteur.</param>
        /// <param name="e">Les arguments.</param>
        private void btnSelectionRepertoire_Click(object sender, EventArgs e)
        {
            // The dialog opens on the folder already typed, if any.
            fbdRepertoire.SelectedPath = tbxRepertoireCopie.Text;
            if (fbdRepertoire.ShowDialog() == DialogResult.OK)
            {
                tbxRepertoireCopie.Text = fbdRepertoire.SelectedPath;
            }
        }

        /// <summary>
        /// Permet de copier le document si la copie est demandée.
        /// </summary>
        /// <param name="sender">L'émetteur.</param>
        /// <param name="e">Les arguments.</param>
        private void btnOui_Click(object sender, EventArgs e)
        {
            try
            {
				// With no folder given, nothing is copied, but the button's DialogResult still
				// closes the dialog with Yes and the merge goes on.
				if (string.IsNullOrEmpty(tbxRepertoireCopie.Text)) { return;}
            
                if (!System.IO.Directory.Exists(tbxRepertoireCopie.Text))
                {
                    MessageOutil.VALVIDEXInformation(string.Format("Le répertoire {0} n'exsite pas. Veuillez corriger votre saisie.", tbxRepertoireCopie.Text));
                    // Setting None cancels the Yes carried by the button, so the modal dialog
                    // stays open and the user can correct the folder. The caller only goes on to
                    // merge once the dialog ends with Yes.
                    this.DialogResult = DialogResult.None;
                    return;
                }

                foreach (string lDocument in _listeDocument)
                {
                    if (Path.GetExtension(lDocument).ToLower() == ".pdf")
                    {
                        // Only the PDFs are copied, and any file of the same name already in the
                        // folder is overwritten. If a copy throws, the error is shown but the
                        // dialog still closes with Yes.
                        File.Copy(lDocument, Path.Combine(tbxRepertoireCopie.Text, Path.GetFileName(lDocument)), true);                        
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "FusionnerDocument.btnOui_Click()");
                AfficheException.Afficher(ex);
            }
        }

		// Pour un document GED, la fenêtre est placée en haut de l'écran
		// et les fenêtres de la grille et de la GED sont repositionnées en dessous.
	private void FusionnerDocument_Shown(object sender, EventArgs e)
		{
			if (_documentGed)
			{
				// With Top at 0, Bottom equals the form height. On a 1000-pixel maximized height
				// with a 170-pixel form, both windows are placed at y=170 with a height of 830.
				this.Top = 0;

		        FonctionsNonManagees.RepositionnerFenetre("TFGrille", this.Handle,
		                                                  new Rectangle(0, this.Bottom, SystemInformation.PrimaryMonitorMaximizedWindowSize.Width,
		                                                                SystemInformation.PrimaryMonitorMaximizedWindowSize.Height - this.Height));

		        FonctionsNonManagees.RepositionnerFenetre("TActiveGEDX", this.Handle,
		                                                  new Rectangle(0, this.Bottom, SystemInformation.PrimaryMonitorMaximizedWindowSize.Width,
		                                                                SystemInformation.PrimaryMonitorMaximizedWindowSize.Height - this.Height));
			}
		}
		#endregion

		#region Class

		/// <summary>
		/// Transmet les données de progression à la barre.
		/// </summary>
		private class ObjetProgression
		{
			/// <summary>
			/// Carries the inputs to the worker (folder, list, file, page count) and brings back
			/// its outputs (DocumentFusionne, Retour).
			/// </summary>
			private string _repertoireFusion;
			private string _documentFusionne;
			private string _fichierAConvertir;
			private bool _retour;
			private List<string> _listeDocumentsModifies;

			/// <summary>
			/// Gets or sets the repertoire fusion.
			/// </summary>
			/// <value>The repertoire fusion.</value>
			public string RepertoireFusion
			{
				get { return _repertoireFusion; }
				set { _repertoireFusion = value; }
			}

			/// <summary>
			/// Gets or sets the document fusionne.
			/// </summary>
			/// <value>The document fusionne.</value>
			public string DocumentFusionne
			{
				get { return _documentFusionne; }
				set { _documentFusionne = value; }
			}

			/// <summary>
			/// Gets or sets the document.
			/// </summary>
			/// <value>The document.</value>
			public string FichierAConvertir
			{
				get { return _fichierAConvertir; }
				set { _fichierAConvertir = value; }
			}

			/// <summary>
			/// Gets or sets the retour.
			/// </summary>
			/// <value>The retour.</value>
			public bool Retour
			{
				get { return _retour; }
				set { _retour = value; }
			}

			/// <summary>
			/// Gets or sets the liste documents modifies.
			/// </summary>
			/// <value>The liste documents modifies.</value>
			public List<string> ListeDocumentsModifies
			{
				get { return _listeDocumentsModifies; }
				set { _listeDocumentsModifies = value; }
			}

			public int NombrePages { get; set; }
		}

		/// <summary>
		/// objet de progression
		/// </summary>
		private class ObjetProgressionDetacher
		{
			public bool Retour { get; set; }

			public string FichierOriginal { get; set; }

			public int IndexPremeierePage { get; set; }

			public int NombrePages { get; set; }

			public List<string> ListeFichiersDetaches { get; set; }
		}
		#endregion
    }
}
