/*
 * Declares the server-side B2B operations. They mirror the client contract, but no member takes an
 * InfoCabinet. It adds three stream-returning members for a document: RemotingStream and System.IO
 * Stream forms of the statement, and RecupererFichierDeMot. Most other members return a bool with
 * their data in out or ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.OCR;
using VALVIDEX.Global.Metier.Modeles.Reference;
namespace VALVIDEX.Global.Metier.Contrats.OCR
{
	public interface IB2BMetierServeurContratBase : IMetierContratBase
	{
		/// <summary>
		/// Returns the statement as a RemotingStream. The next member takes the same arguments and
		/// returns a plain System.IO Stream instead.
		/// </summary>
		RemotingStream RecupereReleveBanque(ReferenceTechnique pReferenceTechnique, string pIdDocument);
		Stream RecupereReleveBanqueEnStream(ReferenceTechnique pReferenceTechnique, string pIdDocument);
		/// <summary>
		/// Returns a Stream for the given reference and document id. It has no bool result, so the
		/// Stream is the only outcome.
		/// </summary>
		Stream RecupererFichierDeMot(ReferenceTechnique pReferenceTechnique, string pIdDocument);
		/// <summary>
		/// The out dictionary maps each OcrIndexDocumentValeur to its OcrIndex for the profile
		/// given by pIdProfil.
		/// </summary>
		bool DebutRecupererInfosIndexDocument(ReferenceTechnique pReferenceTechnique, string pIdDocument, int pIdProfil, out Dictionary<OcrIndexDocumentValeur, OcrIndex> pDictionnaireIndexProfil);

		bool DebutRecupererInfosDocument(ReferenceTechnique pReferenceTechnique, string pIdDocument, out OcrInfosDocument pInfosDocument);

		bool DebutRecupererProfils(string pSIREN_Emetteur, string pTVAIntracomEmetteur, string pTelEmetteur, string pNumIBAN);

		/// <summary>
		/// Takes no input and returns one profile id and name through out parameters.
		/// </summary>
		bool TraitementRecupererProfils(out int pIDProfil, out string pNomProfil);

		bool InitialiserRecupererZone(ReferenceTechnique pReferenceTechnique, string pIdDocument);
		bool RecupererZone(ReferenceTechnique pReferenceTechnique, string pIdDocument, int pNumeroPage, int pRectGauche, int pRectHaut, int pRectDroite, int pRectBas, int pIndex, bool pAncre, out string pDonnee);
		bool RecupererValeurZone(ReferenceTechnique pReferenceTechnique, string pIdDocument, int pNumeroPage, int pRectGauche, int pRectHaut, int pRectDroite, int pRectBas, int pTypeValidationValeur, out string pDonnee);
		bool RecupererZone(ReferenceTechnique pReferenceTechnique, string pIdDocument, int pNumeroPage, Rectangle pRect, out string pDonnee);
		bool InitialiserRecupererInfosDocument(ReferenceTechnique pReferenceTechnique, string pIdDocument);

		bool ValiderDocument(ReferenceTechnique pReferenceTechnique, string pIdDocument);
		/// <summary>
		/// Each pair couples the ReferenceTechnique and the document id that ValiderDocument takes
		/// separately.
		/// </summary>
		bool ValiderDocuments(List<System.Collections.Generic.KeyValuePair<ReferenceTechnique, string>> pListeDocuments);

		bool ExistenceDeProfilsPourUnEmetteur(string pSIREN, string pTVAIntracom, string pTelephone, string pIBAN);
		bool EffacerDocumentsDuCache(ReferenceTechnique pReferenceTechnique, string pIdDocuments);

		/// <summary>
		/// Returns the remaining pages and the page volume as out ints alongside the bool result.
		/// </summary>
		bool RecupererInformationLicense(out int pNombrePagesRestantes, out int pVolumePages);

		bool RecupererProfils(Dictionary<OcrIndexDocumentValeur, String> pDictionnaireTiers, out Dictionary<int, String> pDictionnaireProfils);
		bool SupprimerProfil(int pIdProfil);

		bool RecupererDictionnaire(OcrIndexDocumentValeur pIdentifiant, out List<OcrIExpression_Ancre> pListeAncres);
		bool ApprendreDictionnaire(OcrIndexDocumentValeur pIdentifiant, List<OcrIExpression_Ancre> pListeAncres);

		bool RecupererCaracteristiques(int pIdProfil, out OcrCaracteristiquesProfil pCaracteristiquesProfil);
		/// <summary>
		/// pIdProfil is passed by ref, so a value can go in and a different one may come back. The
		/// page image travels as a TIFF byte array.
		/// </summary>
		bool ApprendProfil(Dictionary<OcrIndexDocumentValeur, String> pParam, string pIdDocument, ref int pIdProfil, string pNomProfil, Byte[] pTiffBytes, List<OcrIndex> pListeIndexProfil, ReferenceTechnique pReferenceTechnique);
	}
}
