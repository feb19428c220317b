/*
 * Gives every predefined action its image resource name, dialog result and caption, and builds one
 * shared ImageList and type-to-image dictionary from the button image resources on first use. The
 * table _caracActions holds one entry per TypeActionValeur member, in the enum's order, so an enum
 * value cast to int is the entry's position. Reading LstImagesDesActions triggers the one-time
 * build, which walks the table in order and loads each named image. DictionnaireImages is filled
 * only by that build, so it stays empty until the list has been read at least once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VALVIDEX.Framework.Commun;
using VALVIDEX.Framework.Supervision;
using VALVIDEX.Framework.Win.Composants;
using System.Drawing;
using System.Drawing.Text;
namespace VALVIDEX.Framework.Win.Composants
{
	/// <summary>
	/// Gestion des images associées aux actions
	/// </summary>
	public static class ImagesActions
	{
		#region Private Members
		/// <summary>
		/// Les caractéristiques des actions prédéfinies
		/// </summary>
		private static CaracAction[] _caracActions = new CaracAction[] {
            new CaracAction(TypeActionValeur.Personnalise, null , DialogResult.None, null),
            new CaracAction(TypeActionValeur.Abandonner, "annuler", DialogResult.Abort, "&Abandonner"),
            new CaracAction(TypeActionValeur.Annuler, "annuler", DialogResult.Cancel, "&Annuler"), 
            new CaracAction(TypeActionValeur.Non, "non", DialogResult.No, "&Non"), 
            new CaracAction(TypeActionValeur.OK,"ok", DialogResult.OK, "&Ok"), 
            new CaracAction(TypeActionValeur.Oui, "ok", DialogResult.Yes, "&Oui"),
			new CaracAction(TypeActionValeur.Abaisser,"suivant_bas", DialogResult.None, "Descendre"),
			new CaracAction(TypeActionValeur.Aide,"aide", DialogResult.None, "&Aide"),
			new CaracAction(TypeActionValeur.Ajouter,"ajouter", DialogResult.None, "&Ajouter"),
			new CaracAction(TypeActionValeur.AjouterListe,"ajouter_a_la_liste", DialogResult.None, "&Ajouter à la liste"),
			new CaracAction(TypeActionValeur.Bas,"suivant", DialogResult.None, "&Suivant"),
			new CaracAction(TypeActionValeur.Cacher,"cacher", DialogResult.None, "&Cacher"),
			new CaracAction(TypeActionValeur.CalculAuto,"calcul_automatique", DialogResult.None, "&Calcul automatique"),
			new CaracAction(TypeActionValeur.Delettrer,"delettrer", DialogResult.None, "&Délettrer"),
			new CaracAction(TypeActionValeur.Deselectionner,"deselectionner", DialogResult.None, "&Désélectionner"),
			new CaracAction(TypeActionValeur.Detail,"detail", DialogResult.None, "&Détail"),
			new CaracAction(TypeActionValeur.Deverrouiller,"deverouiller", DialogResult.None, "&Dévérrouiller"),
			new CaracAction(TypeActionValeur.Dupliquer,"dupliquer", DialogResult.None, "&Dupliquer"),
			new CaracAction(TypeActionValeur.Effacer,"effacer", DialogResult.None, "E&ffacer"),
			new CaracAction(TypeActionValeur.eMail,"e_mail", DialogResult.None, "e-Mail"),
			new CaracAction(TypeActionValeur.Enregistrer,"enregistrer", DialogResult.None, "&Enregistrer"),
			new CaracAction(TypeActionValeur.Export,"exporter", DialogResult.None, "&Exporter"),
			new CaracAction(TypeActionValeur.Fermer,"fermer", DialogResult.None, "&Fermer"),
			new CaracAction(TypeActionValeur.Haut,"precedent_haut", DialogResult.None, "&Précédent"),
			new CaracAction(TypeActionValeur.Ignorer,"ignorer", DialogResult.Ignore, "&Ignorer"),
			new CaracAction(TypeActionValeur.Import,"importer", DialogResult.None, "&Importer"),
			new CaracAction(TypeActionValeur.Imprimer,"imprimer", DialogResult.None, "&Imprimer"),
			new CaracAction(TypeActionValeur.InverserSelection,"inverser_la_selection", DialogResult.None, "&Inverser la sélection"),
			new CaracAction(TypeActionValeur.Lettrer,"lettrer", DialogResult.None, "&Lettrer"),
			new CaracAction(TypeActionValeur.MenuPrec,"menuprec", DialogResult.None, "&Menu précédent"),
			new CaracAction(TypeActionValeur.Modifier,"modifier", DialogResult.None, "&Modifier"),
			new CaracAction(TypeActionValeur.Numeriser,"numeriser", DialogResult.None, "&Numériser"),
			new CaracAction(TypeActionValeur.Parcourir,"parcourir", DialogResult.None, "&Parcourir"),
			new CaracAction(TypeActionValeur.PDF,"pdf", DialogResult.None, "&Impression PDF"),
			new CaracAction(TypeActionValeur.Precedent,"precedent", DialogResult.None, "&Précédent"),
			new CaracAction(TypeActionValeur.Prelettrer,"prelettrer", DialogResult.None, "&Prélettrer"),
			new CaracAction(TypeActionValeur.Previsualiser,"visualiser", DialogResult.None, "&Visualiser"),
			new CaracAction(TypeActionValeur.Rafraichir,"rafraichir", DialogResult.None, "Rafraîchir"),
			new CaracAction(TypeActionValeur.Rechercher,"rechercher", DialogResult.None, "Rechercher"),
			new CaracAction(TypeActionValeur.Reessayer,"recommencer", DialogResult.Retry, "&Recommencer"),
			new CaracAction(TypeActionValeur.Remonter,"precedent_haut", DialogResult.None, "Monter"),
			new CaracAction(TypeActionValeur.Remplacer,"remplacer", DialogResult.None, "&Remplacer"),
			new CaracAction(TypeActionValeur.Restaurer,"restaurer", DialogResult.None, "&Restaurer"),
			new CaracAction(TypeActionValeur.Selectionner,"selectionner", DialogResult.None, "&Sélectionner"),
			new CaracAction(TypeActionValeur.Suivant,"suivant", DialogResult.None, "&Suivant"),
			new CaracAction(TypeActionValeur.Supprimer,"supprimer", DialogResult.None, "&Supprimer"),
			new CaracAction(TypeActionValeur.SupprimerTout,"tout_supprimer", DialogResult.None, "&Tout supprimer"),
			new CaracAction(TypeActionValeur.Tout,"tout", DialogResult.None, "&Tout"),
			new CaracAction(TypeActionValeur.ToutDeselectionner,"tout_deselectionner", DialogResult.None, "Tout &désélectionner"),
			new CaracAction(TypeActionValeur.ToutSelectionner,"tout_selectionner", DialogResult.None, "Tout &sélectionner"),
			new CaracAction(TypeActionValeur.TroisPoints,"_3points", DialogResult.None, ""),
			new CaracAction(TypeActionValeur.Verrouiller,"verrouiller", DialogResult.None, "&Vérrouiller"),
			new CaracAction(TypeActionValeur.Visa,"viser", DialogResult.None, "&Viser"),
			new CaracAction(TypeActionValeur.Disquette,"disquette", DialogResult.None, "&Disquette"),
			new CaracAction(TypeActionValeur.Mail,"mail", DialogResult.None, "&Mail"),
			new CaracAction(TypeActionValeur.TransfertEntrepriseCabinet,"tranfert_ent_cab", DialogResult.None, "&Transfert Entreprise Cabinet"),
			new CaracAction(TypeActionValeur.TransfertCabinetEntreprise,"tranfert_cab_ent", DialogResult.None, "&Transfert Cabinet Entreprise"),
			new CaracAction(TypeActionValeur.TransfertEcritures,"ecriture", DialogResult.None, "&Transfert écritures"),
			new CaracAction(TypeActionValeur.Attention,"attention", DialogResult.None, "&Attention"),
			new CaracAction(TypeActionValeur.Information,"information", DialogResult.None, "&Information")

        };
		/// <summary>
		/// Liste des images
		/// </summary>
		private static ImageList _lstImagesDesActions = null;
		/// <summary>
		/// le dictionnaire pour les images
		/// </summary>
		private static Dictionary<TypeActionValeur, Image> _dictionnaireImages;
		#region Récupération des libellés et des images
		///<summary>
		///Donne le dictionnaire des images par type d'action.
		///</summary>
		public static Dictionary<TypeActionValeur, Image> DictionnaireImages
		{
			get
			{
				// The dictionary is created on first access, whether that comes from the build or
				// from outside code, because the public getter hands out the same mutable
				// instance.
				if (_dictionnaireImages == null)
				{
					_dictionnaireImages = new Dictionary<TypeActionValeur, Image>();
				}
				return _dictionnaireImages;
			}
		}
		#endregion
		#endregion

		#region Public Members
		/// <summary>
		/// Donne la liste des images correspondant with the image index.
		/// </summary>
		public static ImageList LstImagesDesActions
		{
			get
			{
				// Every read calls the build method. After the first build, the null check inside
				// it makes the call return at once, so the same ImageList instance is shared by
				// all callers.
				ConstruitListeImages();
				return _lstImagesDesActions;
			}
		}
		/// <summary>
		/// Méthode interne de construction de la liste d'images
		/// </summary>
		private static void ConstruitListeImages()
		{
			//Pas encore construit
			if (_lstImagesDesActions == null)
			{
				// The list is assigned before it is filled. That assignment is what marks the
				// build as done for the null check above.
				_lstImagesDesActions = new ImageList();
				// Entries are added in table order, so list positions follow enum order shifted
				// down by one. Because of this, each entry's precomputed ImageIndex matches its
				// real position in the list.
				foreach (CaracAction carac in _caracActions)
				{
					// Only Personnalise has a null name, so it is the one entry with no image,
					// which is what makes the shift by one hold. TroisPoints has an empty caption
					// but still has a name, so its image is loaded.
					if (carac.Nom != null)
					{
						//Essai de remplissage de la liste
						try
						{
							// Several actions share a resource name, such as "annuler" for
							// Abandonner and Annuler, or "precedent_haut" for Haut and Remonter.
							// Each still gets its own list slot, so the indices stay aligned with
							// the enum.
							Bitmap image = (Bitmap)ImagesActionCollection.ImagesDeBoutons.ResourceManager.GetObject(carac.Nom);
							// The top-left pixel of each bitmap is passed as the transparent
							// colour, so every pixel of that colour is drawn see-through when the
							// list renders the image.
							_lstImagesDesActions.Images.Add(image, image.GetPixel(0, 0));
							// The guard avoids the ArgumentException that Dictionary.Add raises on
							// a duplicate key. The dictionary is public, so outside code may
							// already have added the same action.
							if (!DictionnaireImages.ContainsKey(carac.TypeAction))
							{
								DictionnaireImages.Add(carac.TypeAction, image);
							}
						}
						catch (Exception e)
						{
							// Any failure while loading, such as a missing resource that makes the
							// cast or GetPixel fail, stops the build and reaches whoever read
							// LstImagesDesActions.
							throw e;
						}
					}
					
				}
			}
		}

		/// <summary>
		/// Donne les caractéristiques de l'action demandée
		/// </summary>
		public static CaracAction RecupereCarac(ImagesActions.TypeActionValeur pAction)
		{
			// This is a direct array lookup that relies on the table matching the enum's order.
			// For example, Annuler is 2, so it returns the third entry with "annuler",
			// DialogResult.Cancel and "&Annuler". An int cast to an enum value outside the table
			// throws IndexOutOfRangeException.
			return _caracActions[(int)pAction];
		}
		#endregion

		#region Structures
		/// <summary>
		/// Structure définissant les caractéristiques de chaque action prédéfinie
		/// </summary>
		public struct CaracAction
		{
			/// <summary>
			/// Le nom de l'image (voir ImagesActionCollection.ImagesDeBoutons)
			/// </summary>
			string _nom;
			/// <summary>
			/// La valeur de ModalResult
			/// </summary>
			DialogResult _modalResult;
			/// <summary>
			/// La légende associée
			/// </summary>
			string _legende;
			/// <summary>
			/// Index de l'image correspondante dans la liste d'images
			/// </summary>
			int _imageIndex;
			/// <summary>
			/// le type d'action concernée
			/// </summary>
			TypeActionValeur _typeAction;
			/// <summary>
			/// le type d'action concernée
			/// </summary>
			public TypeActionValeur TypeAction { get => _typeAction; set => _typeAction = value; }
			/// <summary>
			/// Constructeur de la classe
			/// </summary>
			/// <param name="Action"></param>
			/// <param name="pNom"></param>
			/// <param name="pModalResult"></param>
			/// <param name="pLegende"></param>
			public CaracAction(TypeActionValeur Action, string pNom, DialogResult pModalResult, string pLegende)
			{
				_typeAction = Action; 
				// The index is derived rather than stored in the table. Abandonner (1) maps to 0
				// and Annuler (2) maps to 1, matching the list order described above. Personnalise
				// gets -1, the value WinForms ImageIndex properties treat as no image.
				_imageIndex = (int)Action - 1;
				_nom = pNom;
				_modalResult = pModalResult;
				_legende = pLegende;
			}
			/// <summary>
			/// Le nom
			/// </summary>
			public string Nom
			{
				get { return _nom; }
			}
			/// <summary>
			/// Le DialogResult
			/// </summary>
			public DialogResult ModalResult
			{
				// This is the value meant for a button's DialogResult. Only the Abandonner,
				// Annuler, Non, OK, Oui, Ignorer and Reessayer entries use something other than
				// None.
				get { return _modalResult; }
			}
			/// <summary>
			/// La légende
			/// </summary>
			public string Legende
			{
				// The caption keeps the WinForms mnemonic marker. For example, in "E&ffacer" the f
				// becomes the access key.
				get { return _legende; }
			}
			/// <summary>
			/// L'index de l'image
			/// </summary>
			public int ImageIndex
			{
				// This index is only valid against the list built by ConstruitListeImages, since
				// it assumes that list skips Personnalise and holds every other entry in table
				// order.
				get { return _imageIndex; }
			}
		}

		/// <summary>
		/// Action possible appele dans l'interface
		/// </summary>
		public enum TypeActionValeur
		{
			
			/// <summary>
			/// Members rely on their implicit values 0, 1, 2 and so on, which serve as positions in
			/// _caracActions and, minus one, in the ImageList. A new member must go at the same
			/// position in the table, or every lookup after it shifts.
			/// </summary>
			Personnalise,
			Abandonner,
			Annuler,
			Non,
			OK,
			Oui,
			Abaisser,
			Aide,
			Ajouter,
			AjouterListe,
			Bas,
			Cacher,
			CalculAuto,
			Delettrer,
			Deselectionner,
			Detail,
			Deverrouiller,
			Dupliquer,
			Effacer,
			eMail,
			Enregistrer,
			Export,
			Fermer,
			Haut,
			Ignorer,
			Import,
			Imprimer,
			InverserSelection,
			Lettrer,
			MenuPrec,
			Modifier,
			Numeriser,
			Parcourir,
			PDF,
			Precedent,
			Prelettrer,
			Previsualiser,
			Rafraichir,
			Rechercher,
			Reessayer,
			Remonter,
			Remplacer,
			Restaurer,
			Selectionner,
			Suivant,
			Supprimer,
			SupprimerTout,
			Tout,
			ToutDeselectionner,
			ToutSelectionner,
			TroisPoints,
			Verrouiller,
			Visa,
			Disquette,
			Mail,
			TransfertEntrepriseCabinet,
			TransfertCabinetEntreprise,
			TransfertEcritures,
			Attention,
			/// <summary>
			/// Information is the last member, so its value equals the table length minus one.
			/// Appending a member here means appending its table entry as well.
			/// </summary>
			Information
		}






		#endregion
	}
}
