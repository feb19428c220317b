using System;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.DematBox
{
	/// <summary>
	/// Parameters of a document received from a scanning box. The Extension constants are file
	/// suffixes.
	/// </summary>
	[Serializable]
	public class DematBoxParamDocument
	{
		private String _nomFichier;

		public const String Extension_comex = ".comex";
		public const String Extension_tmpDbox = ".tmpDbox";
		public const String Extension_dbox = ".dbox";
		public const String Extension_pdfSplit = ".pdfSplit";

		public NatureDocumentGedValeur Nature { get; set; }

		public String IdDocument { get; set; }

		public String BoxId { get; set; }

		/// <summary>
		/// Nom du service dans la Dematbox
		/// </summary>
		public String BoxServiceName { get; set; }

		/// <summary>
		/// Numéro du service dans la Dematbox
		/// </summary>
		public Int32 BoxServiceID { get; set; }

		public String IdCabinet { get; set; }

		public Int32 IdUtilisateur { get; set; }

		public ReferenceTechnique ReferenceTechnique { get; set; }

		public String NomFichierImage
		{
			get { return _nomFichier; }
			set
			{
				_nomFichier = value;
			}
		}

		/// <summary>
		/// Déterminer si les factures multiple de la Dematbox sont à détacher
		/// </summary>
		public Boolean ADetacher { get; set; }

		public String ProtocolePrestataire { get; set; }

		public String Annotation { get; set; }

		/// <summary>
		/// Nombre de feuilles/pages de CGV supprimées
		/// Utile pour en tenir compte dans l'affichage du nombre de pages (même si celles-ci ont été éliminées)
		/// </summary>
		public Int32 NbPageCGVSupprime { get; set; }

		/// <summary>
		/// Nombre de page total du document/demande
		/// </summary>
		public Int32 NbPageTotal { get; set; }

		public DematBoxParamDocument()
		{
		}

		/// <summary>
		/// BoxServiceName, BoxServiceID, ADetacher, ProtocolePrestataire, Annotation and the page
		/// counts keep their defaults.
		/// </summary>
		public DematBoxParamDocument(NatureDocumentGedValeur pNature, String pIdDocument, String pBoxId, String pIdCabinet, Int32 pIdUtilisateur, ReferenceTechnique pReferenceTechnique, String pNomFichier)
		{
			Nature = pNature;
			IdDocument = pIdDocument;
			BoxId = pBoxId;
			IdCabinet = pIdCabinet;
			IdUtilisateur = pIdUtilisateur;
			ReferenceTechnique = pReferenceTechnique;
			NomFichierImage = pNomFichier;
		}

		public override String ToString()
		{
			// Returns null when no image name has been set.
			return NomFichierImage;
		}
	}
}
