using System.Collections.Generic;
using VALVIDEX.Framework.Commun.Modeles;

namespace VALVIDEX.Global.CacheDocument
{
    /// <summary>
    /// Classe représentant une liste de document
    /// </summary>
    public class ListeDocuments
    {
        // Liste des documents
        List<RemotingStream> _document;
        // Liste des id des documents
        List<string> _idDocument;
        // Extension des documents
        List<string> _extension;
        // Nombre de document
        int _nbDocument;

        /// <summary>
        /// Accesseur en lecture sur la liste de documents
        /// </summary>
        public List<RemotingStream> Document
        {
            get { return _document; }
        }
        /// <summary>
        /// Accesseur en lecture sur la liste des ids.
        /// </summary>
        public List<string> IdDocument
        {
            get { return _idDocument; }
        }

        /// <summary>
        /// Accesseur en lecture sur la liste des extension 
        /// </summary>
        public List<string> Extension
        {
            get { return _extension; }
        }
        /// <summary>
        /// Accesseur en lecture sur le nombre de document
        /// </summary>
        public int NbDocument
        {
            // This is the value given to the constructor, not a count of the lists.
            get { return _nbDocument; }
        }

        /// <summary>
        /// COnstructeur de la classe
        /// </summary>
        /// <param name="pDocument">Liste des document</param>
        /// <param name="pIdDocument">Liste des id document</param>
        /// <param name="pExtension">Liste de extension</param>
        /// <param name="pNbDocument">Nombre de document</param>
        public ListeDocuments(List<RemotingStream> pDocument, List<string> pIdDocument, List<string> pExtension, int pNbDocument)
        {
            // The lists are stored as given, not copied, so the caller and this object share them.
            // Nothing checks that they have the same length or that the count matches them.
            _document = pDocument;
            _idDocument = pIdDocument;
            // This count is stored separately and is not derived from the lists, so it can differ
            // from their actual sizes. Code that walks the lists should rely on their Count.
            _nbDocument = pNbDocument;
            _extension = pExtension;
        }

    }
}
