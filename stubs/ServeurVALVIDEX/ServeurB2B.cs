using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Contrats.OCR;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.OCR;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace ServeurVALVIDEX
{
    /// <summary>
    /// Moteur OCR B2B (IB2BMetierContrat) : profils appris par émetteur, dictionnaire des ancres et validation
    /// des documents. Ce remplaçant ne lit pas les images : il n'a que ce qu'on lui a appris.
    /// </summary>
    public class ServeurB2B : MarshalByRefObject, IB2BMetierContrat
    {
        bool IMetierContratBase.TesterAssembly()
        {
            return true;
        }

        bool IB2BMetierContratBase.ApprendProfil(InfoCabinet pInfoCabinet, Dictionary<OcrIndexDocumentValeur, string> pParam, string pIdDocument, ref int pIdProfil, string pNomProfil, byte[] pTiffBytes, List<OcrIndex> pListeIndexProfil, ReferenceTechnique pReferenceTechnique)
        {
            int vIdProfil = pIdProfil;
            lock (Magasin.Verrou)
            {
                FicheProfil vProfil = Magasin.ProfilsOcr.FirstOrDefault(p => p.Id == vIdProfil);
                if (vProfil == null)
                {
                    vProfil = new FicheProfil { Id = Magasin.NouvelId() };
                    Magasin.ProfilsOcr.Add(vProfil);
                }
                vProfil.Nom = pNomProfil;
                vProfil.Reference = pReferenceTechnique;
                vProfil.IdDocument = pIdDocument;
                vProfil.Emetteur = pParam;
                vProfil.Index = pListeIndexProfil;
                vProfil.Image = pTiffBytes;
                pIdProfil = vProfil.Id;
            }
            return true;
        }

        /// <summary>
        /// Profils dont l'émetteur répond à tous les critères donnés.
        /// </summary>
        bool IB2BMetierContratBase.RecupererProfils(InfoCabinet pInfoCabinet, Dictionary<OcrIndexDocumentValeur, string> pDictionnaireTiers, out Dictionary<int, string> pDictionnaireProfils)
        {
            lock (Magasin.Verrou)
            {
                pDictionnaireProfils = Magasin.ProfilsOcr
                    .Where(p => pDictionnaireTiers.All(c => p.Emetteur != null && p.Emetteur.ContainsKey(c.Key) && p.Emetteur[c.Key] == c.Value))
                    .ToDictionary(p => p.Id, p => p.Nom);
            }
            return true;
        }

        bool IB2BMetierContratBase.RecupererCaracteristiques(InfoCabinet pInfoCabinet, int pIdProfil, out OcrCaracteristiquesProfil pCaracteristiquesProfil)
        {
            lock (Magasin.Verrou)
            {
                FicheProfil vProfil = Magasin.ProfilsOcr.FirstOrDefault(p => p.Id == pIdProfil);
                pCaracteristiquesProfil = vProfil != null ? new OcrCaracteristiquesProfil(vProfil.Reference.Nom, vProfil.Index, vProfil.Image) : null;
            }
            return pCaracteristiquesProfil != null;
        }

        bool IB2BMetierContratBase.SupprimerProfil(InfoCabinet pInfoCabinet, int pIdProfil)
        {
            lock (Magasin.Verrou)
            {
                Magasin.ProfilsB2B.RemoveAll(p => p.IdProfil == pIdProfil);
                return Magasin.ProfilsOcr.RemoveAll(p => p.Id == pIdProfil) > 0;
            }
        }

        /// <summary>
        /// Infos OCR d'un document connu : les profils appris sur lui.
        /// </summary>
        public static bool RecupererInfosDocument(ReferenceTechnique pReferenceTechnique, string pIdDocument, out OcrInfosDocument pInfosDocument)
        {
            lock (Magasin.Verrou)
            {
                pInfosDocument = new OcrInfosDocument(pReferenceTechnique, pIdDocument);
                pInfosDocument.ListInfosProfil = Magasin.ProfilsOcr.Where(p => p.IdDocument == pIdDocument && Magasin.Meme(p.Reference, pReferenceTechnique))
                    .Select(p => new OcrInfosProfil(p.Id, p.Nom, p.Reference, p.Emetteur, 100f)).ToList();
                return Magasin.Trouver(pReferenceTechnique, pIdDocument) != null;
            }
        }

        bool IB2BMetierContratBase.DebutRecupererInfosDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, out OcrInfosDocument pInfosDocument)
        {
            return RecupererInfosDocument(pReferenceTechnique, pIdDocument, out pInfosDocument);
        }

        bool IB2BMetierContratBase.ApprendreDictionnaire(InfoCabinet pInfoCabinet, OcrIndexDocumentValeur pIdentifiant, List<OcrIExpression_Ancre> pListeAncres)
        {
            lock (Magasin.Verrou)
            {
                Magasin.Dictionnaire[pIdentifiant] = pListeAncres;
            }
            return true;
        }

        bool IB2BMetierContratBase.RecupererDictionnaire(InfoCabinet pInfoCabinet, OcrIndexDocumentValeur pIdentifiant, out List<OcrIExpression_Ancre> pListeAncres)
        {
            lock (Magasin.Verrou)
            {
                if (!Magasin.Dictionnaire.TryGetValue(pIdentifiant, out pListeAncres))
                    pListeAncres = new List<OcrIExpression_Ancre>();
            }
            return true;
        }

        /// <summary>
        /// Le moteur apprend des documents validés ; ici la validation n'est acceptée que pour un document connu.
        /// </summary>
        bool IB2BMetierContratBase.ValiderDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument)
        {
            lock (Magasin.Verrou)
            {
                return Magasin.Trouver(pReferenceTechnique, pIdDocument) != null;
            }
        }

        bool IB2BMetierContratBase.ValiderDocuments(InfoCabinet pInfoCabinet, List<KeyValuePair<ReferenceTechnique, string>> pListeDocuments)
        {
            lock (Magasin.Verrou)
            {
                return pListeDocuments.All(d => Magasin.Trouver(d.Key, d.Value) != null);
            }
        }

        #region Membres qu'aucun travail n'appelle

        bool IB2BMetierContrat.RecupererInfosIndexDocument(InfoCabinet pInfoCabinet, int pIdProfil, int pIdIndex, out int pNumeroPage, out int pRectAncreGauche, out int pRectAncreHaut, out int pRectAncreDroite, out int pRectAncreBas, out int pRectValeurGauche, out int pRectValeurHaut, out int pRectValeurDroite, out int pRectValeurBas, out string pValeur, out string pAncre, out short pSemantique) { throw new NotSupportedException(); }
        bool IB2BMetierContrat.TraitementRecupererProfilDocument(InfoCabinet pInfoCabinet, out int pIdProfil, out string pNomProfil, out string pRefDossierProfil) { throw new NotSupportedException(); }
        bool IB2BMetierContratBase.DebutRecupererProfils(InfoCabinet pInfoCabinet, string pSIREN_Emetteur, string pTVAIntracomEmetteur, string pTelEmetteur, string pNumIBAN) { throw new NotSupportedException(); }
        bool IB2BMetierContratBase.TraitementRecupererProfils(InfoCabinet pInfoCabinet, out int pIDProfil, out string pNomProfil) { throw new NotSupportedException(); }
        bool IB2BMetierContratBase.InitialiserRecupererZone(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument) { throw new NotSupportedException(); }
        bool IB2BMetierContratBase.RecupererZone(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, int pNumeroPage, int pRectGauche, int pRectHaut, int pRectDroite, int pRectBas, int pIndex, bool pAncre, out string pDonnee) { throw new NotSupportedException(); }
        bool IB2BMetierContratBase.RecupererValeurZone(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, int pNumeroPage, int pRectGauche, int pRectHaut, int pRectDroite, int pRectBas, int pTypeValidationValeur, out string pDonnee) { throw new NotSupportedException(); }
        bool IB2BMetierContratBase.RecupererZone(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, int pNumeroPage, Rectangle pRect, out string pDonnee) { throw new NotSupportedException(); }
        bool IB2BMetierContratBase.InitialiserRecupererInfosDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument) { throw new NotSupportedException(); }
        bool IB2BMetierContratBase.ExistenceDeProfilsPourUnEmetteur(InfoCabinet pInfoCabinet, string pSIREN, string pTVAIntracom, string pTelephone, string pIBAN) { throw new NotSupportedException(); }
        bool IB2BMetierContratBase.EffacerDocumentsDuCache(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocuments) { throw new NotSupportedException(); }
        bool IB2BMetierContratBase.RecupererInformationLicense(InfoCabinet pInfoCabinet, out int pNombrePagesRestantes, out int pVolumePages) { throw new NotSupportedException(); }
        bool IB2BMetierContratBase.DebutRecupererInfosDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument) { throw new NotSupportedException(); }
        bool IB2BMetierContratBase.RecupereReleveBanque(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, out string pNomFichierReleve) { throw new NotSupportedException(); }
        bool IB2BMetierContratBase.DebutRecupererInfosIndexDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, int pIdProfil) { throw new NotSupportedException(); }

        #endregion
    }
}
