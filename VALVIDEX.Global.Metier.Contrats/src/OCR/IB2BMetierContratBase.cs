/*
 * Declares the client-side B2B operations. Every member takes an InfoCabinet first and returns a
 * bool, with any results passed back through out or ref parameters. The members are grouped into
 * profile search, zone reading, document validation, cache clearing, licence figures, dictionary
 * learning and profile learning. Documents are identified by a ReferenceTechnique together with a
 * document id string. RecupererZone and DebutRecupererInfosDocument each come in two overloads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.OCR;
using VALVIDEX.Global.Metier.Modeles.Reference;
namespace VALVIDEX.Global.Metier.Contrats.OCR
{
	public interface IB2BMetierContratBase : IMetierContratBase
	{
		/// <summary>
		/// Takes only the issuer values pSIREN_Emetteur, pTVAIntracomEmetteur, pTelEmetteur and
		/// pNumIBAN, and returns nothing but a bool. TraitementRecupererProfils is the member that
		/// hands back a profile id and name.
		/// </summary>
		bool DebutRecupererProfils(InfoCabinet pInfoCabinet, string pSIREN_Emetteur, string pTVAIntracomEmetteur, string pTelEmetteur, string pNumIBAN);
		bool TraitementRecupererProfils(InfoCabinet pInfoCabinet, out int pIDProfil, out string pNomProfil);

		bool InitialiserRecupererZone(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument);
		/// <summary>
		/// This overload takes the rectangle as four ints plus an index and an anchor flag. The
		/// overload below takes a System.Drawing.Rectangle instead and has neither of those.
		/// </summary>
		bool RecupererZone(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, int pNumeroPage, int pRectGauche, int pRectHaut, int pRectDroite, int pRectBas, int pIndex, bool pAncre, out string pDonnee);
		/// <summary>
		/// Uses the same page and rectangle parameters as RecupererZone, with an int validation
		/// type in place of the index and anchor flag.
		/// </summary>
		bool RecupererValeurZone(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, int pNumeroPage, int pRectGauche, int pRectHaut, int pRectDroite, int pRectBas, int pTypeValidationValeur, out string pDonnee);
		bool RecupererZone(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, int pNumeroPage, Rectangle pRect, out string pDonnee);

		bool InitialiserRecupererInfosDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument);

		bool ValiderDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument);
		/// <summary>
		/// Batch form of ValiderDocument. Each pair couples the ReferenceTechnique and the document
		/// id string that ValiderDocument takes separately.
		/// </summary>
		bool ValiderDocuments(InfoCabinet pInfoCabinet, List<System.Collections.Generic.KeyValuePair<ReferenceTechnique, string>> pListeDocuments);

		bool ExistenceDeProfilsPourUnEmetteur(InfoCabinet pInfoCabinet, string pSIREN, string pTVAIntracom, string pTelephone, string pIBAN);
		bool EffacerDocumentsDuCache(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocuments);

		/// <summary>
		/// Returns two counts through out ints, the remaining pages and the page volume, while the
		/// bool gives the call's result.
		/// </summary>
		bool RecupererInformationLicense(InfoCabinet pInfoCabinet, out int pNombrePagesRestantes, out int pVolumePages);

		/// <summary>
		/// The input maps OcrIndexDocumentValeur keys to strings. The result has int keys, the same
		/// type that SupprimerProfil and RecupererCaracteristiques take as pIdProfil.
		/// </summary>
		bool RecupererProfils(InfoCabinet pInfoCabinet, Dictionary<OcrIndexDocumentValeur, String> pDictionnaireTiers, out Dictionary<int, String> pDictionnaireProfils);
		bool SupprimerProfil(InfoCabinet pInfoCabinet, int pIdProfil);

		bool ApprendreDictionnaire(InfoCabinet pInfoCabinet, OcrIndexDocumentValeur pIdentifiant, List<OcrIExpression_Ancre> pListeAncres);
		bool RecupererDictionnaire(InfoCabinet pInfoCabinet, OcrIndexDocumentValeur pIdentifiant, out List<OcrIExpression_Ancre> pListeAncres);

		bool RecupererCaracteristiques(InfoCabinet pInfoCabinet, int pIdProfil, out OcrCaracteristiquesProfil pCaracteristiquesProfil);
		/// <summary>
		/// pIdProfil is passed by ref, so the caller's value goes in and may be replaced on return.
		/// The page image travels as a raw TIFF byte array.
		/// </summary>
		bool ApprendProfil(InfoCabinet pInfoCabinet, Dictionary<OcrIndexDocumentValeur, String> pParam, string pIdDocument, ref int pIdProfil, string pNomProfil, Byte[] pTiffBytes, List<OcrIndex> pListeIndexProfil, ReferenceTechnique pReferenceTechnique);

		bool DebutRecupererInfosDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument);
		/// <summary>
		/// Same as the overload above, but it also returns the document information as an
		/// OcrInfosDocument.
		/// </summary>
		bool DebutRecupererInfosDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, out OcrInfosDocument pInfosDocument);
		/// <summary>
		/// Here the statement comes back only as a file name, whereas the proxy and server
		/// contracts return it as a stream.
		/// </summary>
		bool RecupereReleveBanque(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, out string pNomFichierReleve);
		bool DebutRecupererInfosIndexDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, int pIdProfil);

	}
}
