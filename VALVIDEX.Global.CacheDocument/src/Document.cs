using System;
using System.Collections.Generic;
using System.IO;
using VALVIDEX.Framework.Commun.Modeles;

namespace VALVIDEX.Global.CacheDocument
{
    /// <summary>
    /// Classe représentant un document du cache, la classe ne doit jamais apparaître dans l’interface publique du service cache.
    /// </summary>
    struct Document
    {
        // Id du document
        string _idDocument;
        // Date du demier accès au document
        DateTime _dernierAcces;
        // Nom du fichier en cache
        string _nomFichierComplet;
        // Le repertoire où seront stocké les imagettes
        string _repertoireImagettes;
        // Indique si le document est en cours de téléchargement
        bool _estEnCoursDeTelechargement;
        // Indique si le fichier doit etre conservé permantement
        bool _estFichierCachePermanent;
        // Les fonction de callback
        CallbackAfficherDocument _fonctionCallbackAffiche;
        CallbackAffichageTermine _fonctionCallbackTermine;
        // Le flux vers le document
        RemotingStream _fluxDocument;
        // La liste des fichier à afficher (nom du fichier complet)
        List<string> _listeFichierAAfficher;
        // Le nombre de page du document
        int _nbPage;
        // Objet pour le verrou
        object _locker;


       /// <summary>
       /// Document is a struct, so every assignment copies it. The list and the lock object are
       /// reference fields and stay shared between copies, but the date, flags, callbacks and page
       /// count change only on the copy they are set on.
       /// </summary>
       public Document( string pIdDocument, DateTime pDernierAcces, string pNomFichierComplet, bool  pFichierCachePermanent, bool pEnCoursDeTelechargement, RemotingStream pFluxDocument)
        {
            _idDocument = pIdDocument;
            _dernierAcces = pDernierAcces;
            _nomFichierComplet = pNomFichierComplet;
            // A download that is still running is recorded here and can be cleared later through
            // EnCoursDeTelechargement. The permanent flag has no setter, so it is fixed once the
            // entry is built.
            _estEnCoursDeTelechargement = pEnCoursDeTelechargement;
            // The thumbnail folder sits beside the cached file and takes its name without
            // extension, so "C:\cache\abc.pdf" gives "C:\cache\abc". A path with no directory part
            // makes GetDirectoryName return an empty string or null, and Combine then fails or
            // yields a relative folder.
            _repertoireImagettes = Path.Combine(Path.GetDirectoryName( pNomFichierComplet), Path.GetFileNameWithoutExtension(pNomFichierComplet));
            _estFichierCachePermanent = pFichierCachePermanent;
            _fluxDocument = pFluxDocument;
            // The list always starts empty rather than null. Its setter can replace it, but that
            // only affects the copy it is set on.
            _listeFichierAAfficher = new List<string>();
            // Callbacks start out null, so callers must check them before invoking.
            _fonctionCallbackAffiche = null;
            _fonctionCallbackTermine = null;
            // Each Document gets its own lock object, and copies of the same entry share it, so
            // callers can lock on Locker for one entry without blocking the others.
            _locker = new object();
            _nbPage = 0;
        }
       #region Propriétés

       /// <summary>
       /// Accesseur en lecture sur l'id du document
       /// </summary>
       public string IdDocument
       {
           get { return _idDocument; }
       }
       /// <summary>
       /// Accesseur en lecture écriture sur la date du dernier accès
       /// </summary>
       public DateTime DernierAcces
       {
           get { return _dernierAcces; }
           set { _dernierAcces = value; }
       }
       /// <summary>
       /// Accesseur en lecture sur le nom complet du fichier en cache
       /// </summary>
       public string NomFichierComplet
       {
           get { return _nomFichierComplet; }
       }

       /// <summary>
       /// Le repertoire des images
       /// </summary>
       public string RepertoireImagette
       {
           get { return _repertoireImagettes; }
       }
       /// <summary>
       /// Accesseur en lecture écriture sur le fichier en cours de téléchargement
       /// </summary>
        public bool EnCoursDeTelechargement
        {
            get { return _estEnCoursDeTelechargement; }
            set { _estEnCoursDeTelechargement = value; }
        }
        /// <summary>
        /// Accesseur en lecture écriture sur la fonction de callback d'affichage
        /// </summary>
        public CallbackAfficherDocument FonctionCallbackAffiche
        {
           get { return _fonctionCallbackAffiche; }
           set { _fonctionCallbackAffiche = value; }
        }
        /// <summary>
        /// Accesseur en lecture écriture sur la fonction de callback de fin d'affichage
        /// </summary>
        public CallbackAffichageTermine FonctionCallbackTermine
        {
            get { return _fonctionCallbackTermine; }
            set { _fonctionCallbackTermine = value; }
        }

       /// <summary>
       /// Accesseur en lecture sur le fichier doit être permanent
       /// </summary>
        public bool FichierCachePermanent
       {
           get { return _estFichierCachePermanent; }
       }
       /// <summary>
       /// Accesseur en lecture sur le flux du document
       /// </summary>
       public RemotingStream FluxDocument
       {
           get { return _fluxDocument; }
       }

       /// <summary>
       /// Accesseur en lecture écriture sur la liste des fichiers à afficher
       /// </summary>
       public List<string> ListeFichierAAfficher
       {
           // This returns the shared list instance, not a copy, so changes made through it are
           // seen by every copy of the entry.
           get { return _listeFichierAAfficher; }
           set { _listeFichierAAfficher = value; }
       }

       /// <summary>
       /// Accesseur en lecture sur l'objet de lock
       /// </summary>
       public object Locker
       {
           get { return _locker; }
       }
        /// <summary>
       /// Accesseur en lecture écriture sur le nombre de page du document
       /// </summary>
       public int NbPage
       {
           get { return _nbPage; }
           set { _nbPage = value; }
       }
       #endregion
    }
}
