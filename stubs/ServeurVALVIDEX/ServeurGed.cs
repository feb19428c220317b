/*
 * Holds GED documents as FicheDocument entries in Magasin.Documents, each with its content in a
 * MemoryStream; the contract members read and write them under Magasin.Verrou. DeposerFlux takes
 * the bytes from Magasin.Recevoir and hands them to Conserver, which assigns a new id (in the
 * index and, by reflection, in Id), stamps the dates and the author, fills in a missing business
 * reference from the folder, and gives documents with the same lot date one IdLot. Rechercher
 * keeps the undeleted documents that meet every criterion, compares strings without regard to
 * case, and counts a document as RecordActif until it is validated. Supprimer only flags the
 * document, and the members in the closing region throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Ged.FullText;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;

namespace ServeurVALVIDEX
{
    /// <summary>
    /// GED du serveur (IGedMetierServeurProxyContrat) : dépôt, recherche, lecture, modification et suppression des documents.
    /// </summary>
    public class ServeurGed : MarshalByRefObject, IGedMetierServeurProxyContrat
    {
        /// <summary>
        /// Conserve un nouveau document avec son fichier : identifiant, dates et auteur lui sont donnés ici.
        /// </summary>
        public static FicheDocument Conserver(DocumentGedBase pDocument, Utilisateur pUtilisateur, byte[] pContenu, LotGed pLot, WFDocument.StatutValeur? pStatut)
        {
            FicheDocument vFiche = new FicheDocument();
            int vId = Magasin.NouvelId();
            pDocument[IndexGedValeur.IdentifiantDocument] = vId.ToString();
            // Id n'a d'accesseur d'écriture qu'interne au modèle : le serveur le donne par réflexion.
            typeof(DocumentGedBase).GetProperty("Id").SetValue(pDocument, vId);
            pDocument.DateArrivee = pDocument.DateDerniereModification = pDocument.DateDerniereModifFichier = DateTime.Now;
            if (pUtilisateur != null)
                pDocument.IdUtilisateurCreation = pDocument.IdUtilisateurModification = pUtilisateur.Identifiant;
            // Un document déposé sans référence métier prend celle de son dossier.
            Dossier vDossier = ServeurAlnorio.Trouver(pDocument.ReferenceTechnique);
            if (vDossier != null && string.IsNullOrEmpty(pDocument.ReferenceMetier.Nom))
                pDocument.ReferenceMetier = vDossier.ReferenceMetier;
            vFiche.Document = pDocument;
            vFiche.Flux = new MemoryStream(pContenu);
            vFiche.Statut = pStatut;
            vFiche.DateLot = pLot != null ? pLot.Date : DateTime.Now;
            FicheDocument vMemeLot = Magasin.Documents.FirstOrDefault(f => f.DateLot == vFiche.DateLot);
            vFiche.IdLot = vMemeLot != null ? vMemeLot.IdLot : Magasin.NouvelId();
            Magasin.Documents.Add(vFiche);
            return vFiche;
        }

        /// <summary>
        /// Valeur d'un index pour la recherche ; un document est actif tant qu'il n'est pas validé.
        /// </summary>
        private static object ValeurIndex(FicheDocument pFiche, IndexGedValeur pIndex)
        {
            return pIndex == IndexGedValeur.RecordActif ? (object)(pFiche.Statut != WFDocument.StatutValeur.Valide) : pFiche.Document[pIndex];
        }

        /// <summary>
        /// Vrai si la valeur de l'index répond au critère (valeur égale, ou comparaison de chaînes).
        /// </summary>
        private static bool Correspond(object pValeur, object pCritere)
        {
            ComparaisonChaine vComparaison = pCritere as ComparaisonChaine;
            if (vComparaison == null)
                return Equals(pValeur, pCritere);
            string vValeur = (Convert.ToString(pValeur) ?? string.Empty).ToUpperInvariant();
            string vChaine = (vComparaison.ValeurAComparer ?? string.Empty).ToUpperInvariant();
            switch (vComparaison.ComparaisonAEffectuer)
            {
                case ComparaisonValeur.EstEgaleA: return vValeur == vChaine;
                case ComparaisonValeur.EstDifferenteDe: return vValeur != vChaine;
                case ComparaisonValeur.CommencePar: return vValeur.StartsWith(vChaine);
                case ComparaisonValeur.NeCommencePasPar: return !vValeur.StartsWith(vChaine);
                case ComparaisonValeur.SeTerminePar: return vValeur.EndsWith(vChaine);
                case ComparaisonValeur.NeSeTerminePasPar: return !vValeur.EndsWith(vChaine);
                case ComparaisonValeur.Contient: return vValeur.Contains(vChaine);
                case ComparaisonValeur.NeContientPas: return !vValeur.Contains(vChaine);
                default: return true;
            }
        }

        bool IMetierContratBase.TesterAssembly()
        {
            return true;
        }

        LotGed IGedMetierServeurProxyContrat.CreerNouveauLot(InfoCabinet pInfoCabinet)
        {
            LotGed vLot = (LotGed)Activator.CreateInstance(typeof(LotGed), true);
            vLot.Date = DateTime.Now;
            return vLot;
        }

        bool IGedMetierServeurProxyContrat.DeposerFlux<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref T pDocument, LotGed pLot, string pFluxMD5, string pCleFlux, long pLongueurFlux, out int pAttenteEntreDeuxEnvois)
        {
            pAttenteEntreDeuxEnvois = 0;
            byte[] vContenu = Magasin.Recevoir(pCleFlux, pLongueurFlux);
            if (vContenu == null)
                return false;
            lock (Magasin.Verrou)
            {
                Conserver(pDocument, pUtilisateur, vContenu, pLot, null);
            }
            return true;
        }

        RemotingStream IGedMetierServeurProxyContrat.DebutModifier<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref T pDocument, string pFluxMD5, bool pModifierSeulementLeFlux)
        {
            lock (Magasin.Verrou)
            {
                FicheDocument vFiche = Magasin.Trouver(pDocument.ReferenceTechnique, pDocument.IdDocument);
                if (vFiche == null)
                    return null;
                pDocument.DateDerniereModification = DateTime.Now;
                if (pUtilisateur != null)
                    pDocument.IdUtilisateurModification = pUtilisateur.Identifiant;
                if (!pModifierSeulementLeFlux)
                    vFiche.Document = pDocument;
                if (pFluxMD5 == null)
                    return null;
                // Le poste écrit le nouveau contenu dans ce flux.
                vFiche.Document.TypeFlux = pDocument.TypeFlux;
                vFiche.Document.DateDerniereModifFichier = DateTime.Now;
                vFiche.Flux = new MemoryStream();
                return new RemotingStream(vFiche.Flux);
            }
        }

        bool IGedMetierServeurProxyContrat.ModifierGedDocuments(InfoCabinet pInfoCabinet, ref List<DocumentGedBase> pListeDocumentGed)
        {
            bool vResultat = true;
            lock (Magasin.Verrou)
            {
                foreach (DocumentGedBase vDocument in pListeDocumentGed)
                {
                    FicheDocument vFiche = Magasin.Trouver(vDocument.ReferenceTechnique, vDocument.IdDocument);
                    if (vFiche == null)
                    {
                        vResultat = false;
                        continue;
                    }
                    vDocument.DateDerniereModification = DateTime.Now;
                    vFiche.Document = vDocument;
                }
            }
            return vResultat;
        }

        bool IGedMetierServeurProxyContrat.Rechercher(InfoCabinet pInfoCabinet, List<PaireIndexGedValeur> pIndexDeRecherche, out List<DocumentGedBase> pDocuments)
        {
            lock (Magasin.Verrou)
            {
                pDocuments = Magasin.Documents
                    .Where(f => !f.Supprime && pIndexDeRecherche.All(c => Correspond(ValeurIndex(f, c.IndexGed), c.Valeur)))
                    .Select(f => f.Document).ToList();
            }
            return true;
        }

        DocumentGedBase IGedMetierServeurProxyContrat.RecupererDocument(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument)
        {
            lock (Magasin.Verrou)
            {
                FicheDocument vFiche = Magasin.Trouver(pReferenceTechnique, pIdDocument);
                return vFiche != null ? vFiche.Document : null;
            }
        }

        bool IGedMetierServeurProxyContrat.Supprimer(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, DocumentGedBase pDocument)
        {
            lock (Magasin.Verrou)
            {
                FicheDocument vFiche = Magasin.Trouver(pDocument.ReferenceTechnique, pDocument.IdDocument);
                if (vFiche == null)
                    return false;
                vFiche.Supprime = true;
                return true;
            }
        }

        RemotingStream IGedMetierServeurProxyContrat.RecupererFluxProxy(InfoCabinet pInfoCabinet, DocumentGedBase pDocument)
        {
            lock (Magasin.Verrou)
            {
                FicheDocument vFiche = Magasin.Trouver(pDocument.ReferenceTechnique, pDocument.IdDocument);
                return vFiche != null ? Magasin.Lire(vFiche.Flux.ToArray()) : null;
            }
        }

        #region Membres qu'aucun travail n'appelle

        RemotingStream IGedMetierServeurProxyContrat.Inserer<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref T pDocument, LotGed pLot, string pFluxMD5, out int pAttenteEntreDeuxEnvois) { throw new NotSupportedException(); }
        void IGedMetierServeurProxyContrat.Modifier2<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref T pDocument) { throw new NotSupportedException(); }
        void IGedMetierServeurProxyContrat.Modifier<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref T pDocument, Stream pFlux, bool pModifierSeulementLeFlux) { throw new NotSupportedException(); }
        bool IGedMetierServeurProxyContrat.InsererDocumentServeur<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref T pDocument, Stream pFlux, LotGed pLot) { throw new NotSupportedException(); }
        void IGedMetierServeurProxyContrat.AffecterTempsDePassageALOCR(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, TimeSpan pTempsDePassage) { throw new NotSupportedException(); }
        bool IGedMetierServeurProxyContrat.RechercherTexte(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pTexte, out List<DocumentGedBase> pDocuments) { throw new NotSupportedException(); }
        bool IGedMetierServeurProxyContrat.RechercherMot(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pTexte, out Dictionary<DocumentGedBase, GedLigneFulltext> pDocuments) { throw new NotSupportedException(); }
        List<DocumentGedBase> IGedMetierServeurProxyContrat.RecupererDocuments(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pListeIdDocuments) { throw new NotSupportedException(); }
        bool IGedMetierServeurProxyContrat.Restaurer(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ReferenceTechnique pReferenceTechnique, string pIdDocument) { throw new NotSupportedException(); }
        bool IGedMetierServeurProxyContrat.EnregistrerPositionIndex(InfoCabinet pInfoCabinet, DocumentGedBase pDocument, IndexGedValeur pIndex, PositionIndex pPosition) { throw new NotSupportedException(); }
        bool IGedMetierServeurProxyContrat.EnregistrerListePositionIndex(InfoCabinet pInfoCabinet, DocumentGedBase pDocument, Dictionary<IndexGedValeur, PositionIndex> pListePositions) { throw new NotSupportedException(); }
        bool IGedMetierServeurProxyContrat.RecupererListePositionsIndex(InfoCabinet pInfoCabinet, DocumentGedBase pDocument, out List<PaireIndexGedPosition> pListePositions) { throw new NotSupportedException(); }
        InformationsDossier IGedMetierServeurProxyContrat.RecupererInformationsDossier(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique) { throw new NotSupportedException(); }
        RemotingStream IGedMetierServeurProxyContrat.RecupererLogDuServeur(InfoCabinet pInfoCabinet) { throw new NotSupportedException(); }
        bool IGedMetierServeurProxyContrat.ExporterEcriture(InfoCabinet pInfoCabinet, List<GedEcriture> pListeEcriture) { throw new NotSupportedException(); }
        Queue<GedPaireInfoDateExercice> IGedMetierServeurProxyContrat.AffecterDateExercice(InfoCabinet pInfoCabinet, List<GedPaireInfoDateExercice> pListeDateExercice) { throw new NotSupportedException(); }
        bool IGedMetierServeurProxyContrat.RechercherReleveEnDoublon(ReferenceTechnique pReference, string pIdDocument, out List<string> pListeDocsEnDoublon) { throw new NotSupportedException(); }

        #endregion
    }
}
