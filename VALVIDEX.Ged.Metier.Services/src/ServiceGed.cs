using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Images;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Contrats.Upload;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Ged.FullText;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;

namespace VALVIDEX.Ged.Metier.Services
{
    /// <summary>
    /// Service gestion de la GED
    /// </summary>
    public class ServiceGed : IGedMetierContrat, IGedMetierContratBase, IMetierContratBase
    {
        /// <summary>
        /// Le contrat de service
        /// </summary>
        IMetierContratBase _serviceProxyGed;

        /// <summary>
        /// Le contrat de service
        /// </summary>
        IMetierContratBase _serviceWorkflow;

        /// <summary>
        /// Les thread métier lancé en asynchrone
        /// </summary>
        private Dictionary<int, object> _threadEnCoursExecution;

        /// <summary>
        /// Constructeur
        /// </summary>
        public ServiceGed()
        {
            try
            {
                // This holds the delegates of pending Begin calls, keyed by IAsyncResult hash
                // code, until the matching End call removes them.
                _threadEnCoursExecution = new Dictionary<int, object>();
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.ServiceGed()");
                throw new VALVIDEXMetierException("ServiceGed.ServiceGed", e);
            }
        }
        #region "Prop"

        /// <summary>
        /// Service proxy GED
        /// </summary>
        private IGedMetierServeurProxyContrat ServiceProxyGed
        {
            get
            {
                // Created on first use through the factory and kept for the life of this instance.
                // This is not synchronized, so two first calls at the same time can each create a
                // contract.
                if (_serviceProxyGed == null)
                {
                    _serviceProxyGed = MetierFabrique.CreerContrat<IGedMetierServeurProxyContrat>();
                }
                // The field is typed as IMetierContratBase, so it is cast back to the proxy
                // contract on every access.
                return (IGedMetierServeurProxyContrat)_serviceProxyGed;
            }
        }

        /// <summary>
        /// Service workflow = Ocr
        /// </summary>
        private IWorkflowMetierContrat ServiceWorkflow
        {
            get
            {
                // Created lazily on first use, in the same way as ServiceProxyGed.
                if (_serviceWorkflow == null)
                {
                    _serviceWorkflow = MetierFabrique.CreerContrat<IWorkflowMetierContrat>();
                }
                return (IWorkflowMetierContrat)_serviceWorkflow;
            }
        }

        #endregion

        #region IMetierContratBase members
        /// <summary>
        /// Methode appelée par l'infrastructure pour tester
        /// que l'assembly métier demandé puisse s'initialiser
        /// </summary>
        /// <returns></returns>
        bool IMetierContratBase.TesterAssembly()
        {
            // Nothing is initialised eagerly, because the contracts are created on first use, so
            // this check always succeeds.
            return true;
        }

        #endregion

        #region IGedMetierContrat members
        /// <summary>
        /// Permet de deposer un flux sur le serveur de GED
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pUtilisateur"></param>
        /// <param name="pDocument"></param>
        /// <param name="pFlux"></param>
        /// <param name="pLot"></param>
        /// <returns></returns>
        bool IGedMetierContrat.DeposerFlux<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref T pDocument, Stream pFlux, LotGed pLot)
        {
            int nFileUploadCacheClean = 0;
            FileStream fileStreamImageCNBTif = null;
            long nTailleFlux = 0;
            string sMd5;
            string sMd5Serveur;
            bool bRetour = false;
            try
            {
                Loggers.Default.Debug("ServiceGed.DeposerFlux({0}, {1}, {2}, Stream, {3})", pInfoCabinet, pUtilisateur, pDocument, pLot);

				// A null lot is replaced by a new one from the server, so the proxy call below
				// never receives null.
				if (pLot == null)
				{
					// on demande à la fabrique de lot, un lot 
					pLot = ((IGedMetierContratBase)this).CreerNouveauLot(pInfoCabinet);
				}

                // chaque origina ou extrait peut être un tiff, un tiff encombre beaucoup inutilement pour les stocker
                // On les converti en CCITT lors du dépot
                bool bOniEstImageTiff = ImageOutil.ConversionImageEnTiffNoirEtBlanc(pDocument.TypeFlux, pFlux, out fileStreamImageCNBTif);

                // si la conversion a fonctionné
                if (bOniEstImageTiff)
                {
                    //... on indique que le flux est un tiff
                    pDocument.TypeFlux = "Tif";
                }

                // si la conversion a fonctionné
                if (bOniEstImageTiff)
                {
                    // le stream d'entrée et le flux uploadé sera le stream NB
                    //... on l'upload
                    string sNomFichierTemporaireDeStream = fileStreamImageCNBTif.Name;

                    // on calcul le Md5
                    sMd5 = CryptageOutil.CalculerMd5(fileStreamImageCNBTif);

                    // récupère la longueur du fichier
                    nTailleFlux = fileStreamImageCNBTif.Length;

                    // upload du fichier
                    UploadOutil.Uploader(pInfoCabinet, fileStreamImageCNBTif, out sMd5Serveur);

                    // on ferme
                    fileStreamImageCNBTif.Close();

                    // on supprime le fichier temporaire
                    File.Delete(sNomFichierTemporaireDeStream);
                }
                    // si le flux d'entrée est non un tiff
                else
                {
                    // le stream d'entrée et le flux uploadé sera le stream d'entrée
                    //... on l'upload
                    // on calcul le Md5
                    sMd5 = CryptageOutil.CalculerMd5(pFlux);

                    // récupère la longueur du fichier
                    nTailleFlux = pFlux.Length;

                    //upload du fichier
                    UploadOutil.Uploader(pInfoCabinet, pFlux, out sMd5Serveur);

                    // on ferme
                    pFlux.Close();
                }

                // The server records the document only after the bytes are uploaded. It receives
                // both the locally computed MD5 and the MD5 the upload reported, along with the
                // size of the stream that was actually sent, which is the converted TIFF when
                // conversion succeeded.
                bRetour = ServiceProxyGed.DeposerFlux<T>(pInfoCabinet,
                                                         pUtilisateur,
                                                         ref pDocument,
                                                         pLot, 
                                                         sMd5, 
                                                         sMd5Serveur, 
                                                         nTailleFlux,
                                                         out nFileUploadCacheClean);
                // The server can return a delay in milliseconds. This thread blocks for that long
                // before returning. Zero means no wait.
                if (nFileUploadCacheClean != 0)
                {
                    Thread.Sleep(nFileUploadCacheClean);
                }                                                                             
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.DeposerFlux({0}, {1}, {2}, Stream, {3})", 
                    pInfoCabinet, 
                    pUtilisateur, 
                    pDocument, 
                    pLot);
                // Every failure reaches callers as VALVIDEXMetierException, with the original
                // exception as its inner exception.
                throw new VALVIDEXMetierException("ServiceGed.DeposerFlux", e);
            }
            return bRetour;
        }

        /// <summary>
        /// Inserer
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pUtilisateur"></param>
        /// <param name="pDocument"></param>
        /// <param name="pFlux"></param>
        /// <returns></returns>
        bool IGedMetierContrat.Inserer<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref T pDocument, Stream pFlux)
        {
            try
            {
                // Inserer always creates a new lot, so documents inserted this way never share a
                // lot.
                return ((IGedMetierContrat)this).DeposerFlux(pInfoCabinet, pUtilisateur, ref pDocument, pFlux, ((IGedMetierContratBase)this).CreerNouveauLot(pInfoCabinet));
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.Inserer<T>({0}, ref {1}, Stream)", pUtilisateur, pDocument);
                throw new VALVIDEXMetierException("ServiceGed.Inserer<T>", e);
            }
        }

        /// <summary>
        /// Délégué asynchone 
        /// </summary>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pUtilisateur"></param>
        /// <param name="pDocument"></param>
        /// <param name="pFlux"></param>
        /// <returns></returns>
        private delegate bool AsyncInserer<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref T pDocument, Stream pFlux, LotGed pLot)
            where T : DocumentGedBase;

        /// <summary>
        /// Début Inserer Async
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pUtilisateur"></param>
        /// <param name="pDocument"></param>
        /// <param name="pFlux"></param>
        /// <param name="pCallback"></param>
        /// <param name="pEtat"></param>
        /// <returns></returns>
        IAsyncResult IGedMetierContrat.BeginInserer<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref T pDocument, Stream pFlux, LotGed pLot, AsyncCallback pCallback, object pEtat)
        {
            try
            {
                AsyncInserer<T> oDelegueAsyncInserer = new AsyncInserer<T>(((IGedMetierContrat)this).DeposerFlux);
				// The lot is created here on the caller's thread, before the asynchronous call
				// starts, so DeposerFlux always receives a non-null lot from this path.
				if (pLot == null)
				{
					// on demande à la fabrique de lot, un lot 
					pLot = ((IGedMetierContratBase)this).CreerNouveauLot(pInfoCabinet);
				}

				IAsyncResult oIAyncResult = oDelegueAsyncInserer.BeginInvoke(pInfoCabinet, pUtilisateur, ref pDocument, pFlux, pLot, pCallback, pEtat);
                // The delegate is stored under the hash code of the IAsyncResult so EndInserer can
                // find the same delegate again, because EndInvoke has to be called on the delegate
                // that started the call. Dictionary.Add throws if that key is already present.
                // Each BeginInserer needs exactly one EndInserer, or its entry stays in the
                // dictionary for the life of the service.
                lock (_threadEnCoursExecution)
                {
                    _threadEnCoursExecution.Add(oIAyncResult.GetHashCode(),oDelegueAsyncInserer);
                }
                return oIAyncResult;
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.BeginInserer<T>({0}, {1}, ref {2}, Stream, {3}, {4}, {5})", pInfoCabinet, pUtilisateur, pDocument, pLot, pCallback, pEtat);
                throw new VALVIDEXMetierException("ServiceGed.BeginInserer<T>", e);
            }
        }

        /// <summary>
        /// Fin Inserer Async
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pDocument"></param>
        /// <param name="pAsyncResultat"></param>
        /// <returns></returns>
        bool IGedMetierContrat.EndInserer<T>(InfoCabinet pInfoCabinet, ref T pDocument, IAsyncResult pAsyncResultat)
        {
            try
            {
                int nIndexAsyncResult = pAsyncResultat.GetHashCode();
                // The indexer throws KeyNotFoundException if this result was already ended or did
                // not come from BeginInserer. The exception is then wrapped in
                // VALVIDEXMetierException below.
                AsyncInserer<T> asyncInserer;
                lock (_threadEnCoursExecution)
                {
                    asyncInserer = (AsyncInserer<T>)_threadEnCoursExecution[nIndexAsyncResult];
                    _threadEnCoursExecution.Remove(nIndexAsyncResult);
                }
                // EndInvoke copies back the ref document as DeposerFlux left it, including a
                // TypeFlux set to "Tif" and whatever the server filled in.
                return asyncInserer.EndInvoke(ref pDocument, pAsyncResultat);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.EndInserer<T>(ref {0}, IAsyncResult)", pDocument);
                throw new VALVIDEXMetierException("ServiceGed.EndInserer<T>", e);
            }
        }

		/// <summary>
		/// Créer un nouveau lot
		/// </summary>
		/// <param name="pInfoCabinet"></param>
		/// <returns></returns>
		LotGed IGedMetierContratBase.CreerNouveauLot(InfoCabinet pInfoCabinet)
		{
			try
			{
				return ServiceProxyGed.CreerNouveauLot(pInfoCabinet);
			}
			catch (Exception e)
			{
				Loggers.Default.Error(e, "ServiceGed.CreerNouveauLot({0})", pInfoCabinet);
				throw new VALVIDEXMetierException("ServiceGed.CreerNouveauLot", e);
			}
		}

		/// <summary>
		/// Modification d'un document
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="pInfoCabinet"></param>
		/// <param name="pUtilisateur"></param>
		/// <param name="pDocument"></param>
		/// <param name="pFlux"></param>
		/// <param name="pRenvoyerDocumentALOcr"></param>
		/// <param name="pModifierSeulementLeFlux"></param>
		/// <returns></returns>
		bool IGedMetierContrat.Modifier<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref T pDocument, Stream pFlux, bool pRenvoyerDocumentALOcr, bool pModifierSeulementLeFlux)
        {
            bool bOniEstImageTiff = false;
            FileStream fileStreamImageCNBTif = null;
            string sMd5 = null;
            try
            {
                Loggers.Default.Debug("ServiceGed.Modifier({0}, {1}, Stream, {2},{3})", 
                    pUtilisateur,
                    pDocument,
                    pRenvoyerDocumentALOcr,
                    pModifierSeulementLeFlux);

                // A null flux means only the document's metadata changes. In that case sMd5 stays
                // null and no bytes are copied.
                if (pFlux!=null)
                {
                    // chaque origina ou extrait peut être un tiff, un tiff encombre beaucoup inutilement pour les stocker
                    // On les converti en CCITT lors du modif
                    bOniEstImageTiff = ImageOutil.ConversionImageEnTiffNoirEtBlanc(pDocument.TypeFlux, pFlux, out fileStreamImageCNBTif);

                    // si la conversion a fonctionné
                    if (bOniEstImageTiff)
                    {
                        //... on indique que le flux est un tiff
                        pDocument.TypeFlux = "Tif";
                        // The MD5 is taken from the converted TIFF, because those are the bytes
                        // copied to the server below.
                        sMd5 = CryptageOutil.CalculerMd5(fileStreamImageCNBTif);
                    }
                    else
                    {
                        sMd5 = CryptageOutil.CalculerMd5(pFlux);
                    }
                }
                // Récupération de la taille
                using (RemotingStream streamEcriture = ServiceProxyGed.DebutModifier(pInfoCabinet, pUtilisateur, ref pDocument, sMd5, pModifierSeulementLeFlux))
                {                    
                    if (streamEcriture != null)
                    {
                        // si la conversion a fonctionné
                        if (bOniEstImageTiff)
                        {
                            // c'est le stream converti qu'il faut envoyer au serveur
                            StreamOutil.Copier(fileStreamImageCNBTif, streamEcriture);

                            // on supprime le fichier temporaire
                            string sNomFichierTemporaireDeStream = fileStreamImageCNBTif.Name;

                            // The converted stream is closed before the delete, because an open
                            // file cannot be removed.
                            fileStreamImageCNBTif.Close();

                            // on supprime le fichier temporaire
                            File.Delete(sNomFichierTemporaireDeStream);
                        }
                        else
                        {
                            // on cpoi le Stream
                            StreamOutil.Copier(pFlux, streamEcriture);
                        }
                    }
                }
                // OCR is requested only after the new content has been written and the server
                // stream disposed, so the workflow sees the updated document.
                if (pRenvoyerDocumentALOcr)
                {
                    ((IWorkflowMetierContratBase)ServiceWorkflow).AjouterDocument(pInfoCabinet,
                                                pUtilisateur,
                                                pDocument,
                                                WFDocument.StatutValeur.EnAttenteOCR,
												true);
                }
                // IL faut signaler au Manager que le fichier a changé
                // Car il a peut être été converti en TIFF
                DocumentGedManager.ChangerDocument(pDocument,pFlux!=null);

                // The caller's stream is closed only on success. If an exception is thrown above,
                // it is left open.
                if (pFlux!=null)
                {
                    pFlux.Close();
                }
                return true;
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.Modifier({0}, {1}, {2}, Stream, {3}, {4})", 
                    pInfoCabinet,
                    pUtilisateur,
                    pDocument,
                    pRenvoyerDocumentALOcr,
                    pModifierSeulementLeFlux);
                throw new VALVIDEXMetierException("ServiceGed.Modifier", e);
            }
        }

        /// <summary>
        /// Modifier2
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pUtilisateur"></param>
        /// <param name="pDocument"></param>
        /// <returns></returns>
        bool IGedMetierContrat.Modifier2<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref T pDocument)
        {
            try
            {
                // This is a metadata-only update: null flux, no resend to OCR, and not a
                // content-only change.
                return ((IGedMetierContrat)this).Modifier(pInfoCabinet, pUtilisateur, ref pDocument, null, false,false);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.Modifier2<T>({0}, {1}, ref {2})", pInfoCabinet, pUtilisateur, pDocument);
                throw new VALVIDEXMetierException("ServiceGed.Modifier2<T>", e);
            }
        }
        /// <summary>
        /// Modifier les documents dans la ged
        /// </summary>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pListeDocumentGed"></param>
        /// <returns></returns>
        bool IGedMetierContratBase.ModifierGedDocuments(InfoCabinet pInfoCabinet,
                                                        ref List<DocumentGedBase> pListeDocumentGed)
        {
            try
            {
                return ServiceProxyGed.ModifierGedDocuments(pInfoCabinet, ref pListeDocumentGed);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.ModifierGedDocuments({0}, ref {1})",
                    pInfoCabinet, pListeDocumentGed);
                throw new VALVIDEXMetierException("ServiceGed.ModifierGedDocuments", e);
            }
        }

        /// <summary>
        /// Délégué Modifier asynchone 
        /// </summary>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pUtilisateur"></param>
        /// <param name="pDocument"></param>
        /// <param name="pFlux"></param>
        /// <returns></returns>
        private delegate bool AsyncModifier<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref T pDocument, Stream pFlux, bool pRenvoyerDocumentALOcr, bool pModifierSeulementLeFlux) where T : DocumentGedBase;

        /// <summary>
        /// Début Modifier Async
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pUtilisateur"></param>
        /// <param name="pDocument"></param>
        /// <param name="pFlux"></param>
        /// <param name="pCallback"></param>
        /// <param name="pEtat"></param>
        /// <returns></returns>
        IAsyncResult IGedMetierContrat.BeginModifier<T>(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, ref T pDocument, Stream pFlux, bool pRenvoyerDocumentALOcr, bool pModifierSeulementLeFlux ,AsyncCallback pCallback, object pEtat)
        {
            try
            {
                AsyncModifier<T> oDelegueAsyncModifier = new AsyncModifier<T>(((IGedMetierContrat)this).Modifier);

                // Unlike BeginInserer, no lot is involved here. The flags are passed through to
                // Modifier unchanged.
                IAsyncResult oIAyncResult = oDelegueAsyncModifier.BeginInvoke(pInfoCabinet, pUtilisateur, ref pDocument,
                    pFlux, pRenvoyerDocumentALOcr, pModifierSeulementLeFlux, pCallback, pEtat);
                // Stored under the IAsyncResult hash code for the same reason as in BeginInserer.
                // EndModifier must be called exactly once with this result.
                lock (_threadEnCoursExecution)
                {
                    _threadEnCoursExecution.Add(oIAyncResult.GetHashCode(), oDelegueAsyncModifier);
                }
                return oIAyncResult;
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.BeginModifier<T>({0}, {1}, ref {2}, Stream, {3}, {4}, {5})",
                    pInfoCabinet, pUtilisateur, pDocument,pFlux, pRenvoyerDocumentALOcr,pCallback, pEtat);
                throw new VALVIDEXMetierException("ServiceGed.BeginModifier<T>", e);
            }

        }

        /// <summary>
        /// Fin Modifier Async
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pDocument"></param>
        /// <param name="pAsyncResultat"></param>
        /// <returns></returns>
        bool IGedMetierContrat.EndModifier<T>(InfoCabinet pInfoCabinet, ref T pDocument, IAsyncResult pAsyncResultat)
        {
            try
            {
                int nIndexAsyncResult = pAsyncResultat.GetHashCode();
                // Throws KeyNotFoundException if the result was already ended or did not come from
                // BeginModifier.
                AsyncModifier<T> asyncModifier;
                lock (_threadEnCoursExecution)
                {
                    asyncModifier = (AsyncModifier<T>)_threadEnCoursExecution[nIndexAsyncResult];
                    _threadEnCoursExecution.Remove(nIndexAsyncResult);
                }
                return asyncModifier.EndInvoke(ref pDocument, pAsyncResultat);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.EndModifier<T>({0}, ref {1}, IAsyncResult)", pInfoCabinet, pDocument);
                throw new VALVIDEXMetierException("ServiceGed.EndModifier<T>", e);
            }
        }

        /// <summary>
        /// Supprimer un document
        /// </summary>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pDocument"></param>
        /// <returns></returns>
        bool IGedMetierContratBase.Supprimer(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, DocumentGedBase pDocument)
        {
            try
            {
                return ServiceProxyGed.Supprimer(pInfoCabinet, pUtilisateur, pDocument);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.Supprimer({0}, {1}, {2},)",
                    pInfoCabinet, pUtilisateur, pDocument);
                throw new VALVIDEXMetierException("ServiceGed.Supprimer", e);
            }
        }

        /// <summary>
        /// Restaurer un document
        /// </summary>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pUtilisateur"></param>
        /// <param name="pReferenceTechnique"></param>
        /// <param name="pIdDocument"></param>
        /// <returns></returns>
        bool IGedMetierContratBase.Restaurer(InfoCabinet pInfoCabinet,
                                             Utilisateur pUtilisateur,
                                             ReferenceTechnique pReferenceTechnique,
                                             string pIdDocument)
        {
            try
            {
                return ServiceProxyGed.Restaurer(pInfoCabinet, pUtilisateur, pReferenceTechnique, pIdDocument);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.Restaurer({0}, {1}, {2}, {3})",
                    pInfoCabinet, 
                    pUtilisateur, 
                    pReferenceTechnique,
                    pIdDocument);
                throw new VALVIDEXMetierException("ServiceGed.Restaurer", e);
            }
        }

        /// <summary>
        /// Rechercher List
        /// Renvoi pour un dossier la listes des documents contenus
        /// </summary>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pIndexDeRecherche"></param>
        /// <param name="pDocuments"></param>
        /// <returns></returns>
		bool IGedMetierContratBase.Rechercher(InfoCabinet pInfoCabinet,
                                              List<PaireIndexGedValeur> pIndexDeRecherche,
			                                  out List<DocumentGedBase> pDocuments)
        {
            try
            {
                return ServiceProxyGed.Rechercher(pInfoCabinet, pIndexDeRecherche, out pDocuments);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.Rechercher({0}, pIndexDeRecherche, out List<DocumentGedBase>)", pInfoCabinet);
                throw new VALVIDEXMetierException("ServiceGed.Rechercher", e);
            }
        }

        /// <summary>
        /// Recherche FullText
        /// </summary>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pReferenceTechnique"></param>
        /// <param name="pTexte"></param>
        /// <param name="pDocuments"></param>
        /// <returns></returns>
        bool IGedMetierContratBase.RechercherTexte(InfoCabinet pInfoCabinet,
                                               ReferenceTechnique pReferenceTechnique,
                                               string pTexte,
                                               out List<DocumentGedBase> pDocuments)
        {
            // The out parameter is assigned before the call, so it is definitely null if the proxy
            // throws before assigning it.
            pDocuments = null;
            try
            {
                return ServiceProxyGed.RechercherTexte(pInfoCabinet, pReferenceTechnique, pTexte, out pDocuments);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.RechercherTexte({0}, {1}, {2}, out List<DocumentGedBase>)", pInfoCabinet, pReferenceTechnique, pTexte);
                throw new VALVIDEXMetierException("ServiceGed.RechercherTexte", e);
            }
        }

         /// <summary>
        /// Recherche FullText
        /// </summary>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pReferenceTechnique"></param>
        /// <param name="pTexte"></param>
        /// <param name="pDocuments"></param>
        /// <returns></returns>
        bool IGedMetierContratBase.RechercherMot(InfoCabinet pInfoCabinet,
                                               ReferenceTechnique pReferenceTechnique,
                                               string pTexte,
                                               out Dictionary<DocumentGedBase,GedLigneFulltext> pDocuments)
        {
            // The out parameter is assigned before the call, so it is definitely null if the proxy
            // throws before assigning it.
            pDocuments = null;
            try
            {
                return ServiceProxyGed.RechercherMot(pInfoCabinet, pReferenceTechnique, pTexte, out pDocuments);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.RechercherMot({0}, {1}, {2}, out Dictionary<DocumentGedBase, GedLigneFulltext>)", pInfoCabinet, pReferenceTechnique, pTexte);
                throw new VALVIDEXMetierException("ServiceGed.RechercherMot()", e);
            }
        }

        /// <summary>
        /// Recuperer Document
        /// </summary>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pReferenceTechnique"></param>
        /// <param name="pIdDocument"></param>
        /// <returns></returns>
         DocumentGedBase IGedMetierContratBase.RecupererDocument(InfoCabinet pInfoCabinet,
                                                  ReferenceTechnique pReferenceTechnique,
                                                  string pIdDocument)
         {
             try
             {
                 return ServiceProxyGed.RecupererDocument(pInfoCabinet, pReferenceTechnique, pIdDocument);
             }
             catch (Exception e)
             {
                 Loggers.Default.Error(e, "ServiceGed.RecupererDocument({0}, {1}, {2})", pInfoCabinet, pReferenceTechnique, pIdDocument);
                 throw new VALVIDEXMetierException("ServiceGed.RecupererDocument", e);
             }
         }

         /// <summary>
         /// Récupérer une liste de document
         /// </summary>
         /// <param name="pInfoCabinet"></param>
         /// <param name="pReferenceTechnique"></param>
         /// <param name="pListeIdDocuments"></param>
         /// <returns></returns>
         List<DocumentGedBase> IGedMetierContratBase.RecupererDocuments(InfoCabinet pInfoCabinet,
                                                                  ReferenceTechnique pReferenceTechnique,
                                                                  string pListeIdDocuments)
         {
             try
             {
                 return ServiceProxyGed.RecupererDocuments(pInfoCabinet, pReferenceTechnique, pListeIdDocuments);
             }
             catch (Exception e)
             {
                 Loggers.Default.Error(e, "ServiceGed.RecupererDocuments({0}, {1}, {2})", pInfoCabinet, pReferenceTechnique, pListeIdDocuments);
                 throw new VALVIDEXMetierException("ServiceGed.RecupererDocuments", e);
             }
         }

        /// <summary>
        /// Récupérer un flux
        /// </summary>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pDocument"></param>
        /// <returns></returns>
        RemotingStream IGedMetierContratBase.RecupererFlux(InfoCabinet pInfoCabinet, DocumentGedBase pDocument)
        {
            // Any failure is logged and swallowed, so this method returns null instead of
            // throwing. Callers must check for null.
            RemotingStream streamRetour = null;
            try
            {
                Loggers.Default.Debug("#ServiceGed.RecupererFlux({0}, {1}) [{2}]", pInfoCabinet, pDocument, Thread.CurrentThread.Name);
                streamRetour = new RemotingStream(ServiceProxyGed.RecupererFluxProxy(pInfoCabinet, pDocument));
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.RecupererFlux({0}, {1})", pInfoCabinet, pDocument);
            }
            return streamRetour;
        }

        /// <summary>
        /// Enregistrer les Index
        /// </summary>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pDocument"></param>
        /// <param name="pIndex"></param>
        /// <param name="pPosition"></param>
        /// <returns></returns>
        bool IGedMetierContratBase.EnregistrerPositionIndex(InfoCabinet pInfoCabinet, DocumentGedBase pDocument, IndexGedValeur pIndex, PositionIndex pPosition)
        {
            try
            {
                return ServiceProxyGed.EnregistrerPositionIndex(pInfoCabinet, pDocument, pIndex, pPosition);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.EnregistrerPositionIndex({0}, {1}, {2}, {3})", pInfoCabinet, pDocument, pIndex, pPosition);
                throw new VALVIDEXMetierException("ServiceGed.EnregistrerPositionIndex", e);
            }

        }

        /// <summary>
        /// Enregistrer les Index
        /// </summary>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pDocument"></param>
        /// <param name="pListePositions"></param>
        /// <returns></returns>
        bool IGedMetierContratBase.EnregistrerListePositionIndex(InfoCabinet pInfoCabinet,
                                                                 DocumentGedBase pDocument,
                                                                 Dictionary<IndexGedValeur, PositionIndex>
                                                                     pListePositions)
        {
            try
            {
                return ServiceProxyGed.EnregistrerListePositionIndex(pInfoCabinet, pDocument, pListePositions);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.EnregistrerListePositionIndex({0}, {1}, {2})", pInfoCabinet, pDocument, pListePositions);
                throw new VALVIDEXMetierException("ServiceGed.EnregistrerListePositionIndex", e);
            }

        }

        /// <summary>
        /// Récupérer les Positions des index
        /// </summary>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pDocument"></param>
        /// <param name="pListePositions"></param>
        /// <returns></returns>
        bool IGedMetierContratBase.RecupererListePositionsIndex(InfoCabinet pInfoCabinet,
                                                                 DocumentGedBase pDocument,
                                                                 out List<PaireIndexGedPosition>
                                                                     pListePositions)
        {
            try
            {
                return ServiceProxyGed.RecupererListePositionsIndex(pInfoCabinet, pDocument, out pListePositions);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.RecupererListePositionsIndex({0}, {1}, out List<PaireIndexGedPosition>)", pInfoCabinet, pDocument);
                throw new VALVIDEXMetierException("ServiceGed.RecupererListePositionsIndex", e);
            }
        }



        /// <summary>
        /// Récupère les informations de l'état actuel le dossier
        /// </summary>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pReferenceTechnique"></param>
        /// <returns></returns>
        InformationsDossier IGedMetierContratBase.RecupererInformationsDossier(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique)
        {
            try
            {
                return ServiceProxyGed.RecupererInformationsDossier(pInfoCabinet, pReferenceTechnique);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.RecupererInformationsDossier({0}, {1})", pInfoCabinet, pReferenceTechnique);
                throw new VALVIDEXMetierException("ServiceGed.RecupererInformationsDossier", e);
            }
        }


        /// <summary>
        /// Affecte le temps de passage à l'OCR du document demandé par analyse UC Extranet
        /// </summary>
        /// <param name="pInfoCabinet"></param>
        /// <param name="pReferenceTechnique"></param>
        /// <param name="pIdDocument"></param>
        /// <param name="pTempsDePassage"></param>
        void IGedMetierContratBase.AffecterTempsDePassageALOCR(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, TimeSpan pTempsDePassage)
        {
            try
            {
                ServiceProxyGed.AffecterTempsDePassageALOCR(pInfoCabinet, pReferenceTechnique, pIdDocument, pTempsDePassage);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.AffecterTempsDePassageALOCR({0}, {1}, {2}, {3})", 
                    pInfoCabinet, pReferenceTechnique, pIdDocument,pTempsDePassage);
                throw new VALVIDEXMetierException("ServiceGed.AffecterTempsDePassageALOCR", e);
            }
        }


        /// <summary>
        /// Récupérer les logs
        /// </summary>
        /// <returns></returns>
        public RemotingStream RecupererLogDuServeur(InfoCabinet pInfoCabinet)
        {
            try
            {
                return ServiceProxyGed.RecupererLogDuServeur(pInfoCabinet);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.RecupererLogDuServeur({0})", 
                    pInfoCabinet);
                throw new VALVIDEXMetierException("ServiceGed.RecupererLogDuServeur", e);
            }
        }
		/// <summary>
		/// Export des écritures comptables
		/// </summary>
		/// <param name="pInfoCabinet"></param>
		/// <param name="pListeEcriture"></param>
		/// <returns></returns>
		bool IGedMetierContratBase.ExporterEcriture(InfoCabinet pInfoCabinet,
													List<GedEcriture> pListeEcriture)
		{
			try
			{
				return ServiceProxyGed.ExporterEcriture(pInfoCabinet, pListeEcriture);
			}
			catch (Exception e)
			{
				Loggers.Default.Error(e, "ServiceGed.ExporterEcriture({0}, pListeEcriture)", pInfoCabinet);
				throw new VALVIDEXMetierException("ServiceGed.ExporterEcriture", e);
			}
		}


        /// <summary>
		/// MAJ des dates d'exercice
		/// </summary>
		/// <param name="pInfoCabinet"></param>
        /// <param name="pListeDateExercice"></param>
		/// <returns></returns>
        Queue<GedPaireInfoDateExercice> IGedMetierContrat.AffecterDateExercice(InfoCabinet pInfoCabinet, List<GedPaireInfoDateExercice> pListeDateExercice)
		{
			try
			{
				return ServiceProxyGed.AffecterDateExercice(pInfoCabinet, pListeDateExercice);
			}
			catch (Exception e)
			{
                Loggers.Default.Error(e, "ServiceGed.AffecterDateExercice({0}, pListeDateExercice)", pInfoCabinet);
                throw new VALVIDEXMetierException("ServiceGed.AffecterDateExercice", e);
			}
		}

        /// <summary>
        /// Rechercher les relevés bancaires en doublon
        /// </summary>
        /// <param name="pReference"></param>
        /// <param name="pIdDocument"></param>
        /// <param name="pListeDocsEnDoublon"></param>
        /// <returns></returns>
        bool IGedMetierContratBase.RechercherReleveEnDoublon(ReferenceTechnique pReference, string pIdDocument, out List<string> pListeDocsEnDoublon)
        {
            try
            {
                return ServiceProxyGed.RechercherReleveEnDoublon(pReference, pIdDocument, out pListeDocsEnDoublon);
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "ServiceGed.RechercherReleveEnDoublon({0},{1}, pListeDocsEnDoublon)", pReference, pIdDocument);
                throw new VALVIDEXMetierException("ServiceGed.RechercherReleveEnDoublon", e);
            }
        }
        #endregion


    }
}
