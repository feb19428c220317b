using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Images;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;
using System.Xml;
using System.Text;
using System.Drawing.Imaging;

/// <summary>
/// Correspond à la gestion du cache qui permet de télécharger, de mettre à jour,
/// de préparer l'affichage des documents
/// </summary>
namespace VALVIDEX.Global.CacheDocument
{
    /// <summary>
    /// Correspond à la gestion du cache qui permet de télécharger, de mettre à jour,
    /// de préparer l'affichage des documents
    /// </summary>
    public sealed class Cache
    {
        private static object _jetonDictionnaire = new object();
        private static Cache _instanceCacheDocument = null;
        private static ConcurrentDictionary<string, Document> _dictionnaireFichierCache = null;
        private string _repertoireCachePermanent;
        private string _repertoireCacheTemporaire;
        private int _cptFichierCachePermanent;
        private const string _xmlConfigImage = "ConfigImage.xml";

        internal static ConcurrentDictionary<string, Document> DictionnaireFichierCache
        {
            get
            {
                // The lock covers only creating the dictionary. The list, download and display
                // threads then read and write the concurrent dictionary itself.
                lock (_jetonDictionnaire)
                {
                    if (_dictionnaireFichierCache == null)
                    {
                        _dictionnaireFichierCache = new ConcurrentDictionary<string, Document>();
                    }
                    return _dictionnaireFichierCache;
                }
            }
            set { _dictionnaireFichierCache = value; }
        }

        /// <summary>
        /// Indique si à chaque fermeture, on purge le cache
        /// </summary>
        public bool PurgeAutoCache
        {
            get { return Properties.Settings.Default.PurgeAutoCache; }
            set
            {
                Properties.Settings.Default.PurgeAutoCache = value;
                Properties.Settings.Default.Save(); 
            }
        }

        /// <summary>
        /// Indique le nombre de documents maximum en cache
        /// </summary>
        public int NombreDocuments
        {
            get { return Properties.Settings.Default.NombreDocuments; }
            set 
            {
                Properties.Settings.Default.NombreDocuments = value;
                Properties.Settings.Default.Save(); 
            }
        }

        /// <summary>
        /// Retourne une instance de la gestion de cache de document (Singleton)
        /// </summary>
        public static Cache InstanceCacheDocument
        {
            get
            {
                // Lazy creation without a lock: two threads arriving first at the same time could
                // each build an instance and each rescan the cache folders.
                if (_instanceCacheDocument == null)
                {
                    _instanceCacheDocument = new Cache();
                }
                return _instanceCacheDocument;
            }
        }

        /// <summary>
        /// Constructeur de la classe Cache
        /// </summary>
        private Cache()
        {
            try
            {
                this._cptFichierCachePermanent = 0;
                this._repertoireCachePermanent = System.IO.Path.Combine(Path.GetTempPath(), "CacheVALVIDEX");
                this._repertoireCacheTemporaire = System.IO.Path.Combine(Path.GetTempPath(), "CacheVALVIDEXTemp");
                // The temporary folder is emptied at every start when automatic purge is enabled.
                // This also drops the temporary entries from the dictionary, before the permanent
                // files are reloaded below.
                ViderRepertoireCache(_repertoireCacheTemporaire, false);
                if (!Directory.Exists(this._repertoireCachePermanent))
                {
                    Directory.CreateDirectory(this._repertoireCachePermanent);
                }
                if (!Directory.Exists(this._repertoireCacheTemporaire))
                {
                    Directory.CreateDirectory(this._repertoireCacheTemporaire);
                }
                foreach (string fichier in Directory.GetFiles(_repertoireCachePermanent))
                {
                    // Names starting with "~" are copies left unfinished by TelechargerDocument.
                    // The file is deleted, yet the next lines still register it under its "~"
                    // name.
                    if (string.Compare(Path.GetFileName(fichier)[0].ToString(), "~") == 0)
                    {
                        FichiersOutils.SupprimerFichier(fichier);
                    }
                    string nomFichier = Path.GetFileNameWithoutExtension(fichier);
                    // An entry rebuilt from disk takes the file's last access time as its age for
                    // eviction, counts as permanent, and has no stream to download.
                    DictionnaireFichierCache.TryAdd(nomFichier, new Document(nomFichier, System.IO.File.GetLastAccessTime(fichier), fichier, true, false, null));
                    Loggers.Default.Debug("##->DictionnaireFichierCache.Add({0}) [{1}]", nomFichier, Thread.CurrentThread.Name);
                    _cptFichierCachePermanent++;
                }
                // A thumbnail folder without ConfigImage.xml was left by an unfinished split and
                // is removed so it gets rebuilt on the next display.
                foreach (string repertoire in Directory.GetDirectories(_repertoireCachePermanent))
                {
                    if (!File.Exists(Path.Combine(repertoire, _xmlConfigImage)))
                    {
                        Directory.Delete(repertoire, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "Cache.Cache()");
            }
        }

        /// <summary>
        /// Vérifie si un document correspondant aux critères saisies est télécharger localement sur l'ordinateur
        /// </summary>
        /// <param name="pIdDocument">Identifiant du document</param>
        /// <returns>True, si le document est présent et fini de télécharger, False sinon</returns>
        public bool DocumentTelecharge(string pIdDocument)
        {
            if (DictionnaireFichierCache.ContainsKey(pIdDocument))
            {
                return !DictionnaireFichierCache[pIdDocument].EnCoursDeTelechargement;
            }
            return false;
        }


        /// <summary>
        /// Permet de vider le repertoire de cache, soit par l'automatisme, soit manuellement
        /// </summary>
        /// <param name="pAutomatique">True, si la demande se fait de manière automatique</param>
        /// <param name="pUniquementTemporaire">True uniquement les fichiers temporaires</param>
        public void ViderRepertoireCache(bool pAutomatique, bool pUniquementTemporaire = false)
        {
            if (!pUniquementTemporaire)
            {
                ViderRepertoireCache(_repertoireCachePermanent, pAutomatique);
            }
            ViderRepertoireCache(_repertoireCacheTemporaire, pAutomatique);
        }


        /// <summary>
        /// Permet de savoir si le document est déjà dans le cache ou s'il est en train d'être téléchargé
        /// </summary>
        /// <param name="pIdDocument">Identifiant du document</param>
        /// <returns>True si le document est présent dans le cache, False Sinon</returns>
        public bool DocumentPresentDansCache(string pIdDocument)
        {
            bool resultat = false;
            bool documentIdentifieComplet = false;
            try
            {
                documentIdentifieComplet = DictionnaireFichierCache.ContainsKey(pIdDocument);
                // An entry counts as present while it is downloading, or once its file exists on
                // disk. An entry whose file has disappeared is dropped here so the caller
                // downloads it again.
                resultat = documentIdentifieComplet && (DictionnaireFichierCache[pIdDocument].EnCoursDeTelechargement || 
                                                        System.IO.File.Exists(DictionnaireFichierCache[pIdDocument].NomFichierComplet));
                if (documentIdentifieComplet && resultat == false)
                {
                   DictionnaireFichierCache.TryRemove(pIdDocument, out _);
                }
                Loggers.Default.Debug("CacheDocument.DocumentPresentDansCache({0}): [{1}] [{2}] ", pIdDocument, documentIdentifieComplet, Thread.CurrentThread.Name);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "CacheDocument.DocumentPresentDansCache({0})", pIdDocument);
            }
            return resultat;
        }


        /// <summary>
        /// Permet de gérer le cache avec plusieurs documents à la fois
        /// </summary>
        /// <param name="pDocument">Document sous forme RemotingStream</param>
        /// <param name="pIdDocument">Identifiant des documents</param>
        /// <param name="pExtension">Extension des documents</param>
        public void RecupererListeDocument(List<RemotingStream> pDocument, List<string> pIdDocument, List<string> pExtension)
        {
            try
            {
                // At most NombreDocuments documents from the list are fetched. Any beyond that
                // limit are ignored and their streams are not disposed here.
                int nombreATeleCharger = pDocument.Count > NombreDocuments ? NombreDocuments : pDocument.Count;
                Thread monThreadListDoc = new Thread(new ParameterizedThreadStart(RecupererListeDocuments));
                monThreadListDoc.Name = "Thread_RecupererListeDoc";
                monThreadListDoc.Start(new ListeDocuments(pDocument, pIdDocument, pExtension, nombreATeleCharger));
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "CacheDocument.RecupererListeDocument(List<RemotingStream>, List<string>, List<string>)");
            }
        }

        /// <summary>
        /// Permet de gérer le cache en connaissant l'extension du document et en identifiant le fichier avec un idenfiant unique
        /// </summary>
        /// <param name="pDocument">Document sous forme RemotingStream</param>
        /// <param name="pIdDocument">Identifiant du document</param>
        /// <param name="pExtension">Extension du document</param>
        public void RecupererDocument(RemotingStream pDocument, string pIdDocument, string pExtension)
        {
            try
            {
                // The entry is added before the thread starts, so a second request for the
                // same id sees it as present and disposes its duplicate stream.
                if (!DocumentPresentDansCache(pIdDocument) &&
                    DictionnaireFichierCache.TryAdd(pIdDocument, new Document(pIdDocument, System.DateTime.Now, Path.Combine(_repertoireCachePermanent, pIdDocument + "." + pExtension), true, true, pDocument)))
                {
                    Loggers.Default.Debug("##->DictionnaireFichierCache.Add({0}) [{1}]", pIdDocument, Thread.CurrentThread.Name);

                    // The permanent count is raised at once, so TelechargerDocument's eviction
                    // loop already counts this document.
                    Interlocked.Increment(ref _cptFichierCachePermanent);

                    Thread monThreadDoc = new Thread(new ParameterizedThreadStart(TelechargerDocument));
                    monThreadDoc.Name = "Thread_ChargerFlux";
                    monThreadDoc.Start(pIdDocument);
                }
                else
                {
                    pDocument.Dispose();
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "CacheDocument.RecupererDocument(RemotingStream, {0}, {1})", pIdDocument, pExtension);
            }
        }

        /// <summary>
        /// Permet de gérer le cache en connaissant le nom du fichier complet avec le chemin d'accès et l'extension
        /// </summary>
        /// <param name="pDocument">Document sous forme RemotingStream</param>
        /// <param name="pNomFichier">Nom du fichier</param>
        public void RecupererDocument(RemotingStream pDocument, string pNomFichier)
        {
            try
            {
                // Mail-side files go to the temporary folder and are not counted, so eviction
                // never removes them.
                string nomComplet = Path.Combine(_repertoireCacheTemporaire, pNomFichier);
                string nomFichier = Path.GetFileNameWithoutExtension(pNomFichier);
                if (!DocumentPresentDansCache(nomFichier) &&
                    DictionnaireFichierCache.TryAdd(nomFichier, new Document(nomFichier, System.DateTime.Now, nomComplet, false, true, pDocument)))
                {
                    Loggers.Default.Debug("##->DictionnaireFichierCache.Add({0}) [{1}]", nomFichier, Thread.CurrentThread.Name);
                    Thread monThreadDoc = new Thread(new ParameterizedThreadStart(TelechargerDocument));
                    monThreadDoc.Start(nomFichier);

                }
                else
                {
                    pDocument.Dispose();
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "CacheDocument.RecupererDocument(RemotingStream, {0})", pNomFichier);
            }
        }


        /// <summary>
        /// Permet de lancer le process d'affichage du document en local
        /// </summary>
        /// <param name="pIdDocument">Identifiant du document a afficher</param>
        /// <param name="pCallbackAffichage">Informations du callback permettant d'afficher le document</param>
        /// <param name="pCallbackTerminee">Informations du callback permettant de fermer l'affichage du document</param>
        public bool LancerAffichageDocument(string pIdDocument, CallbackAfficherDocument pCallbackAffichage, CallbackAffichageTermine pCallbackTerminee)
        {
            try
            {
                if (!DictionnaireFichierCache.ContainsKey(pIdDocument))
                    return false;

                Document docCache = DictionnaireFichierCache[pIdDocument];
                docCache.FonctionCallbackAffiche = pCallbackAffichage;
                docCache.FonctionCallbackTermine = pCallbackTerminee;
                // Document is written back after changing the callbacks, which is needed if
                // Document is a value type.
                DictionnaireFichierCache[pIdDocument] = docCache;

                Thread monThreadAffichage = new Thread(new ParameterizedThreadStart(LancerThreadAffichage));
                monThreadAffichage.Start(pIdDocument);
                return true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "CacheDocument.LancerAffichageDocument({0}, CallbackAfficherDocument, CallbackAffichageTermine)", pIdDocument);
            }
            return false;
        }


        /// <summary>
        /// Permet d'annuler l'affichage du document en cours
        /// </summary>
        /// <param name="pIdDocument">Identifiant du document dont l'affichage est annulé</param>
        public void AnnulerAffichageDocument(string pIdDocument)
        {
            if (String.IsNullOrEmpty(pIdDocument))
                return;

            if (DictionnaireFichierCache.ContainsKey(pIdDocument))
            {
                Document docCache = DictionnaireFichierCache[pIdDocument];
                // Clearing the display callback is what makes the waiting loop in
                // LancerThreadAffichage stop early.
                docCache.FonctionCallbackAffiche = null;
                docCache.FonctionCallbackTermine = null;
                DictionnaireFichierCache[pIdDocument] = docCache;
            }
        }


        /// <summary>
        /// Permet de supprimer les documents sur le cache si l'utilisateur le souhaite
        /// </summary>
        /// <param name="pIdDocument">Identifiant du document à supprimer du cache</param>
        public void SupprimerDocumentDuCache(string pIdDocument)
        {
            try
            {
                if (DictionnaireFichierCache.ContainsKey(pIdDocument))
                {
                    //Supprime le document du cache
                    if (System.IO.File.Exists(DictionnaireFichierCache[pIdDocument].NomFichierComplet))
                    {
                        FichiersOutils.SupprimerFichier(DictionnaireFichierCache[pIdDocument].NomFichierComplet);
                    }
                    //Supprime le repertoire des imagettes du cache
                    if (System.IO.Directory.Exists(DictionnaireFichierCache[pIdDocument].RepertoireImagette))
                    {
                        System.IO.Directory.Delete(DictionnaireFichierCache[pIdDocument].RepertoireImagette, true);
                    }
                    DictionnaireFichierCache.TryRemove(pIdDocument, out _);
                    // The count is lowered even for a temporary-folder entry that was never
                    // counted, so it can drift from the number of permanent files.
                    Interlocked.Decrement(ref _cptFichierCachePermanent);
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "CacheDocument.SupprimerDocumentDuCache({0})", pIdDocument.ToString());
            }
        }

        #region Private

        /// <summary>
        /// Permet de télécharger le document
        /// </summary>
        /// <param name="pInformations">Nom du fichier dans le cache à utiliser pour télécharger le document en local</param>
        private void TelechargerDocument(object pInformations)
        {
            DateTime moinsAncien = DateTime.Now;
            string NomASupprimer = string.Empty;
            string idDocument = pInformations as string;
            try
            {
                Loggers.Default.Debug("Thread Cache Document --> {0}", Thread.CurrentThread.Name);
                // Eviction runs before the new file is written, and the new entry is already in
                // the dictionary and the count. With a limit of 3 and a count of 4, one entry
                // goes, the oldest by DernierAcces among permanent entries.
                while (_cptFichierCachePermanent > Properties.Settings.Default.NombreDocuments)
                {
                    moinsAncien = DateTime.Now;
                    NomASupprimer = string.Empty;
                    foreach (Document doc in DictionnaireFichierCache.Values)
                    {
                        // Only permanent-cache entries are candidates, and only those accessed
                        // strictly before now. If none qualifies, NomASupprimer stays empty and
                        // the lookup below throws, so this download is abandoned through the catch
                        // block.
                        if (doc.FichierCachePermanent && doc.DernierAcces < moinsAncien)
                        {
                            moinsAncien = doc.DernierAcces;
                            NomASupprimer = doc.IdDocument;
                        }
                    }

                    //Supprime le fichier
                    try
                    {
                        if (System.IO.File.Exists(DictionnaireFichierCache[NomASupprimer].NomFichierComplet))
                        {
                            FichiersOutils.SupprimerFichier(DictionnaireFichierCache[NomASupprimer].NomFichierComplet);
                        }
                        if (System.IO.Directory.Exists(DictionnaireFichierCache[NomASupprimer].RepertoireImagette))
                        {
                            System.IO.Directory.Delete(DictionnaireFichierCache[NomASupprimer].RepertoireImagette, true);
                        }
                    }
                    catch (Exception e)
                    {
                        Loggers.Default.Error(e, "CacheDocument.TelechargerDocument() - Erreur lors de la suppression du document (fichier ou répertoire des imagettes)" + DictionnaireFichierCache[NomASupprimer].NomFichierComplet);
                    }
                    
                    //Supprime de la liste
                    DictionnaireFichierCache.TryRemove(NomASupprimer, out _);
                    Interlocked.Decrement(ref _cptFichierCachePermanent);
                }
                Loggers.Default.Debug("Téléchargement du document " + idDocument);
                // The copy goes to a "~"-prefixed file first and is renamed only once complete, so
                // a partly written file never carries the final name; the constructor deletes such
                // "~" leftovers on startup.
                string nomFichierTemp = Path.Combine(Path.GetDirectoryName(DictionnaireFichierCache[idDocument].NomFichierComplet), "~" + Path.GetFileName(DictionnaireFichierCache[idDocument].NomFichierComplet));
                using (FileStream fs = new FileStream(nomFichierTemp, FileMode.Create))
                {
                    StreamOutil.Copier(DictionnaireFichierCache[idDocument].FluxDocument, new RemotingStream(fs));
                }
                // File.Move fails if the target already exists, which sends this document to the
                // catch block, where it is removed from the cache.
                File.Move(nomFichierTemp, DictionnaireFichierCache[idDocument].NomFichierComplet);
                Loggers.Default.Debug("création du document " + DictionnaireFichierCache[idDocument].NomFichierComplet);
                Document docCache = DictionnaireFichierCache[idDocument];
                docCache.FluxDocument.Dispose();
                docCache.EnCoursDeTelechargement = false;
                DictionnaireFichierCache[idDocument] = docCache;
                DecouperImage(docCache);
            }
            catch (Exception ex)
            {
                FinaliserAffichageDocument(idDocument, string.Empty);
                SupprimerDocumentDuCache(idDocument);
                Loggers.Default.Error(ex, "CacheDocument.TelechargerDocument({0})", pInformations.ToString());

            }
        }

        /// <summary>
        /// Permet de découper l'image pour avoir une version affichable
        /// </summary>
        /// <param name="pInformations">document en cours contenant plusieurs informations dont le répertoire contenant les informations</param>
        private void DecouperImage(object pInformations)
        {
            bool premierTour = true;
            Document documentEnCours = (Document)pInformations;
            try
            {
                switch (System.IO.Path.GetExtension(documentEnCours.NomFichierComplet).ToLower())
                {
                    case ".bmp":
                    case ".jpg":
                    case ".jpeg":
                    case ".gif":
                    case ".ico":
                    case ".png":
                    case ".emf":
                    case ".tif":
                    case ".tiff":
                    case ".pdf":
                        //Découpage des Image pour avoir la version affichable
                        if (!File.Exists(Path.Combine(documentEnCours.RepertoireImagette, _xmlConfigImage)))
                        {
                            if (System.IO.Directory.Exists(documentEnCours.RepertoireImagette))
                            {
                                // Non-recursive delete: it throws if the folder still holds files,
                                // and the catch then writes the marker, so the split is skipped.
                                System.IO.Directory.Delete(documentEnCours.RepertoireImagette);
                            }
                            System.IO.Directory.CreateDirectory(documentEnCours.RepertoireImagette);
                            if (System.IO.Path.GetExtension(documentEnCours.NomFichierComplet).ToLower() == ".pdf")
                            {
                                //ConvertPdf
                                List<string> listeFichierAAfficher;
                                if (ImageOutil.ConvertirPdfEnImage(documentEnCours.NomFichierComplet, documentEnCours.RepertoireImagette, out listeFichierAAfficher))
                                {
                                    // The entry is read again from the dictionary because another
                                    // thread may have replaced it since this copy was taken.
                                    documentEnCours = DictionnaireFichierCache[documentEnCours.IdDocument];
                                    documentEnCours.NbPage = listeFichierAAfficher.Count;
                                    DictionnaireFichierCache[documentEnCours.IdDocument] = documentEnCours;
                                    foreach (string nomFichierAAfficher in listeFichierAAfficher)
                                    {
                                        // Each page thumbnail is saved under the page's file name
                                        // with "valvidex" appended. LancerThreadAffichage relies
                                        // on that suffix to pair pages with thumbnails.
                                        ImageOutil.GenererImagette(System.Drawing.Image.FromStream(new FileStream(nomFichierAAfficher, FileMode.Open, FileAccess.Read)), nomFichierAAfficher, Path.Combine(documentEnCours.RepertoireImagette, Path.GetFileName(nomFichierAAfficher)) + "valvidex");
                                        lock (DictionnaireFichierCache[documentEnCours.IdDocument].ListeFichierAAfficher)
                                        {
                                            DictionnaireFichierCache[documentEnCours.IdDocument].ListeFichierAAfficher.Add(nomFichierAAfficher);
                                        }
                                    }
                                }
                                // The marker is created even when the PDF conversion fails, so a
                                // failed split is not retried. The returned stream is left open.
                                File.Create(Path.Combine(documentEnCours.RepertoireImagette, _xmlConfigImage));
                            }
                            else
                            {
                                float xResolutionMin, xResolutionMax, yResolutionMin, yResolutionMax;
                                using (TiffManager tiffMgr = new TiffManager(documentEnCours.NomFichierComplet))
                                {
                                    tiffMgr.SplitTiffImage(documentEnCours.RepertoireImagette, EncoderValue.CompressionLZW, true,
                                        delegate(string pNomFichier, int pPourcentage, int pMax, out bool pAnnuler)
                                        {
                                            // The page total is known only from the first progress
                                            // callback, so NbPage is set once at that point.
                                            if (premierTour)
                                            {
                                                documentEnCours = DictionnaireFichierCache[documentEnCours.IdDocument];
                                                documentEnCours.NbPage = pMax;
                                                DictionnaireFichierCache[documentEnCours.IdDocument] = documentEnCours;
                                                premierTour = false;
                                            }
                                            pAnnuler = false; //MODIF POUR PLANTAGE DE SSII (annulation intempestive ramenant un retour indéfini)
                                            lock (DictionnaireFichierCache[documentEnCours.IdDocument].ListeFichierAAfficher)
                                            {  
                                                DictionnaireFichierCache[documentEnCours.IdDocument].ListeFichierAAfficher.Add(pNomFichier);
                                            }
                                        });
                                    xResolutionMin = tiffMgr.ResolutionXMin;
                                    yResolutionMin = tiffMgr.ResolutionYmin;
                                    xResolutionMax = tiffMgr.ResolutionXMax;
                                    yResolutionMax = tiffMgr.ResolutionYMax;
                                }
                                // For images the marker file also records the minimum and maximum
                                // resolutions of the split pages.
                                using (XmlTextWriter xmlWriter = new XmlTextWriter(Path.Combine(documentEnCours.RepertoireImagette, _xmlConfigImage), Encoding.UTF8))
                                {
                                    xmlWriter.Formatting = Formatting.Indented;
                                    xmlWriter.WriteStartDocument();
                                    xmlWriter.WriteStartElement("ResolutionImage");
                                    xmlWriter.WriteAttributeString("ResolutionXMin", xResolutionMin.ToString());
                                    xmlWriter.WriteAttributeString("ResolutionYMin", yResolutionMin.ToString());
                                    xmlWriter.WriteAttributeString("ResolutionXMax", xResolutionMax.ToString());
                                    xmlWriter.WriteAttributeString("ResolutionYMax", yResolutionMax.ToString());
                                    xmlWriter.WriteEndElement();
                                    xmlWriter.WriteEndDocument();
                                    xmlWriter.Flush();
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The marker is written on failure too, so the display loop waiting for it can
                // end.
                File.Create(Path.Combine(((Document)pInformations).RepertoireImagette, _xmlConfigImage));
                Loggers.Default.Error(ex, "CacheDocument.DecouperImage({0})", ((Document)pInformations).IdDocument);
            }
        }

        /// <summary>
        /// Permet de lancer le thread d'attente de téléchargement du document (On prépare l'affichage)
        /// </summary>
        /// <param name="pInformation">Informations nécessaire à l'affichage du document</param>
        private void LancerThreadAffichage(object pInformation)
        {
            try
            {
                int nombreTraite = 0;
                int totalPage = 0;
                string cheminImagette;
                List<string> imagettes = null;
                string idDocument = pInformation as string;
                FileAttributes attributs;
                Document doc = DictionnaireFichierCache[idDocument];
                cheminImagette = Path.Combine(doc.RepertoireImagette, _xmlConfigImage);
                //Mise en attente du téléchargement du document
                while (DictionnaireFichierCache[idDocument].EnCoursDeTelechargement)
                {
                    Thread.Sleep(10);
                    doc = DictionnaireFichierCache[idDocument];
                    if (doc.FonctionCallbackAffiche == null) //Annulation de l'affichage
                        return;
                }
                lock (DictionnaireFichierCache[idDocument].ListeFichierAAfficher)
                {  
                    DictionnaireFichierCache[idDocument].ListeFichierAAfficher.Clear();
                }
                if (System.IO.Directory.Exists(DictionnaireFichierCache[idDocument].RepertoireImagette))
                {
                    imagettes = new List<string>(System.IO.Directory.GetFiles(DictionnaireFichierCache[idDocument].RepertoireImagette));
                    // The folder holds each page plus its thumbnail (and the marker), so halving
                    // the file count gives the pages. For example, 7 files give 3 pages.
                    totalPage = imagettes.Count / 2;
                }
                switch (System.IO.Path.GetExtension(DictionnaireFichierCache[idDocument].NomFichierComplet).ToLower())
                {
                    case ".bmp":
                    case ".jpg":
                    case ".jpeg":
                    case ".gif":
                    case ".ico":
                    case ".png":
                    case ".emf":
                    case ".tif":
                    case ".tiff":
                    case ".pdf":
                        if (imagettes != null)
                        {
                            //pour afficher des TIFF multipage, très grands ou grands
                            for (int i = 0; i < imagettes.Count; i++)
                            {
                                if (System.IO.Path.GetExtension(imagettes[i]).ToLower() == ".tif" || 
                                    System.IO.Path.GetExtension(imagettes[i]).ToLower() == ".tiff")
                                {
                                    // A page is shown from disk only if its thumbnail exists.
                                    // Otherwise it is dropped from the list and i is stepped back
                                    // so the next item is not skipped.
                                    if (imagettes.IndexOf(imagettes[i] + "valvidex") != -1) //Imagette associée trouvée
                                    {
                                        Afficher(idDocument, imagettes[i], nombreTraite, totalPage);
                                        nombreTraite++;
                                    }
                                    else //Suppression de la liste
                                    {
                                        imagettes.RemoveAt(i);
                                        i--;
                                    }
                                }
                            }
                        }
                        //on affiche ensuite le document tel quel (image qui s'affiche au delà de l'imagette
                        //pour toutes les images mais seulement la première page pour les mutlipages)
                        while (DictionnaireFichierCache[idDocument].ListeFichierAAfficher.Count != 0 || !File.Exists(cheminImagette))
                        {
                            if (DictionnaireFichierCache[idDocument].ListeFichierAAfficher.Count != 0)
                            {
                                string NomFichierAAfficher = DictionnaireFichierCache[idDocument].ListeFichierAAfficher[0];
                                lock (DictionnaireFichierCache[idDocument].ListeFichierAAfficher)
                                { 
                                    DictionnaireFichierCache[idDocument].ListeFichierAAfficher.RemoveAt(0);
                                }
                                // Pages already shown from disk in the earlier pass are skipped
                                // here so they are not shown twice.
                                if (imagettes == null || imagettes.IndexOf(NomFichierAAfficher) == -1 )
                                {
                                    Afficher(idDocument, NomFichierAAfficher, nombreTraite, DictionnaireFichierCache[idDocument].NbPage);
                                    nombreTraite++;
                                }
                            }
                            Thread.Sleep(10);
                        }
                        break;
                    default:
                        Afficher(idDocument, DictionnaireFichierCache[idDocument].NomFichierComplet, 0, 0);
                        break;
                }
                // The read-only attribute is lifted only long enough to update the access time,
                // then restored. The access time drives eviction after a restart.
                attributs = File.GetAttributes(DictionnaireFichierCache[idDocument].NomFichierComplet);
                File.SetAttributes(DictionnaireFichierCache[idDocument].NomFichierComplet, FileAttributes.Normal);
                File.SetLastAccessTime(DictionnaireFichierCache[idDocument].NomFichierComplet, DateTime.Now);
                File.SetAttributes(DictionnaireFichierCache[idDocument].NomFichierComplet, attributs);
                lock (DictionnaireFichierCache[idDocument].Locker)
                {
                    Document docCache = DictionnaireFichierCache[idDocument];
                    // DernierAcces is refreshed in memory so that eviction treats this document as
                    // the most recently used.
                    docCache.DernierAcces = DateTime.Now;
                    DictionnaireFichierCache[idDocument] = docCache;
                }
                FinaliserAffichageDocument(idDocument, cheminImagette);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "CacheDocument.LancerThreadAffichage({0})", pInformation.ToString());
            }
        }

        /// <summary>
        /// Permet de fermer la barre de chargement d'un document
        /// </summary>
        /// <param name="pIDDocument">Informations sur le document</param>
        /// <param name="pNomFichier">Informations sur le fichier temporaire</param>
        private void FinaliserAffichageDocument(string pIDDocument, string pNomFichier)
        {
            CallbackAffichageTermine callback;
            try
            {
                callback = DictionnaireFichierCache[pIDDocument].FonctionCallbackTermine;
                if (callback == null)
                {
                    return;
                }
                callback(DictionnaireFichierCache[pIDDocument].NomFichierComplet, pNomFichier);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "CacheDocument.LancerThreadAffichage({0}, {1})", pIDDocument, pNomFichier);
            }
        }

        /// <summary>
        /// Appel du callback pour afficher le document
        /// </summary>
        /// <param name="pIdDocument">Identifiant du documente à afficher</param>
        /// <param name="pNomFichier">Nom du fichier à affichier</param>
        /// <param name="pCompteur">La position à laquelle doit être insérée le document</param>
        /// <param name="pTotal">Le total de page du document</param>
        private void Afficher(string pIdDocument, string pNomFichier, int pCompteur, int pTotal)
        {
            try
            {
                if (DictionnaireFichierCache[pIdDocument].FonctionCallbackAffiche != null)
                {
                    DictionnaireFichierCache[pIdDocument].FonctionCallbackAffiche(pIdDocument, pNomFichier, pCompteur, pTotal);
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "CacheDocument.Afficher({0}, {1}, {2}, {3})", pIdDocument, pNomFichier, pCompteur, pTotal);
            }
        }

        /// <summary>
        /// Permet de vider le repertoire de cache
        /// </summary>
        /// <param name="pRepertoire">Répertoire dans lequel il faut vider le cache</param>
        /// <param name="pAutomatique">True  s'il s'agit d'une action automatique, False sinon</param>
        private void ViderRepertoireCache(string pRepertoire, bool pAutomatique)
        {
            try
            {
                // An automatic purge runs only when PurgeAutoCache is enabled; a manual purge
                // always runs.
                if (pAutomatique && !Properties.Settings.Default.PurgeAutoCache)
                {
                    return;
                }
                if (Directory.Exists(pRepertoire))
                {
                    foreach (string fichier in Directory.GetFiles(pRepertoire))
                    {
                        File.SetAttributes(fichier, FileAttributes.Normal);
                        File.Delete(fichier);
                    }
                    foreach (string repertoire in Directory.GetDirectories(pRepertoire))
                    {
                        Directory.Delete(repertoire, true);
                    }
                    // Only the entries of the emptied folder are removed, and the count is reset
                    // to 0 when the permanent folder is emptied.
                    bool repertoirePermanent = string.Equals(pRepertoire, _repertoireCachePermanent, StringComparison.OrdinalIgnoreCase);
                    foreach (string cle in new List<string>(DictionnaireFichierCache.Keys))
                    {
                        if (DictionnaireFichierCache[cle].FichierCachePermanent == repertoirePermanent)
                        {
                            DictionnaireFichierCache.TryRemove(cle, out _);
                        }
                    }
                    if (repertoirePermanent)
                    {
                        _cptFichierCachePermanent = 0;
                    }
                    if (!Directory.Exists(pRepertoire))
                    {
                        Directory.CreateDirectory(pRepertoire);
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "CacheDocument.ViderRepertoireCache({0}, {1})", pRepertoire, pAutomatique);
                // Unlike the other methods, failures here are rethrown to the caller.
                throw new VALVIDEXMetierException("CacheDocument.ViderRepertoireCache", ex);
            }
        }

        /// <summary>
        /// Permet de gérer le cache dans le cadre du chargement de plusieurs documents à la fois
        /// </summary>
        /// <param name="pInformation">Informations concernant les documents</param>
        private void RecupererListeDocuments(object pInformation)
        {
            try
            {
                ListeDocuments listeDocs = pInformation as ListeDocuments;
                Loggers.Default.Debug("Thread Cache Document --> {0}", Thread.CurrentThread.Name);
                // Documents are fetched one after another, each waiting until the previous one has
                // finished downloading or was dropped after a failure.
                for(int i = 0; i < listeDocs.NbDocument; i++)
                {
                    RecupererDocument(listeDocs.Document[i], listeDocs.IdDocument[i], listeDocs.Extension[i]);
                    //Attendre que le fichier soit entierement téléchargé pour télécharger le fichier suivant
                    Document docAttendu;
                    while (DictionnaireFichierCache.TryGetValue(listeDocs.IdDocument[i], out docAttendu)
                        && docAttendu.EnCoursDeTelechargement)
                    {
                        // If a download fails, its entry is removed, which ends this wait.
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "CacheDocument.RecupererListeDocuments({0})", pInformation.ToString());
            }
        }

        #endregion Private

    }
}
