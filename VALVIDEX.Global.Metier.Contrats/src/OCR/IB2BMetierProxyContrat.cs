/*
 * Declares the B2B operations reached through a proxy. Every member takes an InfoCabinet first,
 * and most signatures match the client base contract. Where they differ, richer objects cross the
 * call: RecupereReleveBanque returns a RemotingStream, and DebutRecupererInfosIndexDocument
 * returns a dictionary of OcrIndex. The interface does not inherit IB2BMetierContratBase, so
 * nothing in the type system keeps the two sets of signatures aligned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using VALVIDEX.Global.Metier.Contrats.OCR;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.OCR;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Commun.Modeles;

namespace VALVIDEX.Global.Metier.Contrats.OCR
{
	public interface IB2BMetierProxyContrat : IMetierContratBase
	{
		/// <summary>
		/// Returns the statement as a RemotingStream instead of a bool and a file name, so no bool
		/// result is given for this call.
		/// </summary>
		RemotingStream RecupereReleveBanque(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument);
		
		/// <summary>
		/// Unlike the client base version, this returns the profile's indexes through an out
		/// dictionary keyed by OcrIndexDocumentValeur.
		/// </summary>
		bool DebutRecupererInfosIndexDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, int pIdProfil, out Dictionary<OcrIndexDocumentValeur, OcrIndex> pDictionnaireIndexProfil);

		/// <summary>
		/// Only the overload with the OcrInfosDocument out parameter is declared here; the client
		/// base contract also has a form without it.
		/// </summary>
		bool DebutRecupererInfosDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, out OcrInfosDocument pInfosDocument);
		
		bool DebutRecupererProfils(InfoCabinet pInfoCabinet, string pSIREN_Emetteur, string pTVAIntracomEmetteur, string pTelEmetteur, string pNumIBAN);
		
		/// <summary>
		/// Has no input besides the InfoCabinet and returns one profile id and name through out
		/// parameters.
		/// </summary>
		bool TraitementRecupererProfils(InfoCabinet pInfoCabinet, out int pIDProfil, out string pNomProfil);

		bool InitialiserRecupererZone(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument);
		bool RecupererZone(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, int pNumeroPage, int pRectGauche, int pRectHaut, int pRectDroite, int pRectBas, int pIndex, bool pAncre, out string pDonnee);
		bool RecupererValeurZone(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, int pNumeroPage, int pRectGauche, int pRectHaut, int pRectDroite, int pRectBas, int pTypeValidationValeur, out string pDonnee);
		bool RecupererZone(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, int pNumeroPage, Rectangle pRect, out string pDonnee);

		bool InitialiserRecupererInfosDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument);

		bool ValiderDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument);
		/// <summary>
		/// Each KeyValuePair couples a ReferenceTechnique with the document id string that
		/// ValiderDocument takes separately.
		/// </summary>
		bool ValiderDocuments(InfoCabinet pInfoCabinet, List<KeyValuePair<ReferenceTechnique, string>> pListeDocuments);

		bool ExistenceDeProfilsPourUnEmetteur(InfoCabinet pInfoCabinet, string pSIREN, string pTVAIntracom, string pTelephone, string pIBAN);
		bool EffacerDocumentsDuCache(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocuments);

		bool RecupererInformationLicense(InfoCabinet pInfoCabinet, out int pNombrePagesRestantes, out int pVolumePages);

		/// <summary>
		/// The result dictionary has int keys, the same type that SupprimerProfil and
		/// RecupererCaracteristiques take as pIdProfil.
		/// </summary>
		bool RecupererProfils(InfoCabinet pInfoCabinet, Dictionary<OcrIndexDocumentValeur, String> pDictionnaireTiers, out Dictionary<int, String> pDictionnaireProfils);
		bool SupprimerProfil(InfoCabinet pInfoCabinet, int pIdProfil);

		bool ApprendreDictionnaire(InfoCabinet pInfoCabinet, OcrIndexDocumentValeur pIdentifiant, List<OcrIExpression_Ancre> pListeAncres);
		bool RecupererDictionnaire(InfoCabinet pInfoCabinet, OcrIndexDocumentValeur pIdentifiant, out List<OcrIExpression_Ancre> pListeAncres);

		bool RecupererCaracteristiques(InfoCabinet pInfoCabinet, int pIdProfil, out OcrCaracteristiquesProfil pCaracteristiquesProfil);
		/// <summary>
		/// As in the base contract, pIdProfil is passed by ref and the page image travels as a TIFF
		/// byte array.
		/// </summary>
		bool ApprendProfil(InfoCabinet pInfoCabinet, Dictionary<OcrIndexDocumentValeur, String> pParam, string pIdDocument, ref int pIdProfil, string pNomProfil, Byte[] pTiffBytes, List<OcrIndex> pListeIndexProfil, ReferenceTechnique pReferenceTechnique);
	}
}
