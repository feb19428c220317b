using System;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    #region Classe gestionnaire de document
    /// <summary>
    /// Gère le concept de gestionnaire de document (via un EventHandler)
    /// </summary>
    public static class DocumentGedManager
    {
        /// <summary>
        /// Gestionnaire d'événement
        /// </summary>
        public delegate void DocumentManagerEventHandler(Object pSender, DocumentManagerEventArgs pE);

        /// <summary>
        /// Evénement généré lorsque l'on veut modifier de document
        /// </summary>
        public static event DocumentManagerEventHandler DocumentManagerEvent;

        /// <summary>
        /// Change le document
        /// </summary>
        /// <param name="pDocument">Document</param>
        /// <param name="pFluxModifie">Indique si le flux du document a été modifié</param>
        public static void ChangerDocument(DocumentGedBase pDocument, Boolean pFluxModifie)
        {
            // Génère l'événement
            if (DocumentManagerEvent != null)
            {
                // The document is both the sender and the payload. The null check and the raise
                // are not atomic, so a handler removed between them by another thread can still
                // cause a null call.
                DocumentManagerEvent(pDocument, new DocumentManagerEventArgs(pDocument
                    , pFluxModifie));
            }
        }
    }
    #endregion
}
