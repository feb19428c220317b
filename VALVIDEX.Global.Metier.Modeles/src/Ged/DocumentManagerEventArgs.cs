/*
 * Carries a GED document and a flag telling whether its file stream changed, as raised by
 * DocumentGedManager.ChangerDocument. The parameterless constructor gives no document and an
 * unchanged stream, and both properties stay writable after construction.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Arguments de l'événement de changement de document
    /// </summary>
    public class DocumentManagerEventArgs : EventArgs
    {
        #region Attributs

        private DocumentGedBase _document;
        private Boolean _estFluxModifie;

        #endregion

        #region Propriétés

        public Boolean FluxModifie
        {
            get { return _estFluxModifie; }
            set { _estFluxModifie = value; }
        }

        public DocumentGedBase Document
        {
            get { return _document; }
            set { _document = value; }
        }

        #endregion

        #region Constructeur

        public DocumentManagerEventArgs()
        {
            _document = null;
            _estFluxModifie = false;
        }

        public DocumentManagerEventArgs(DocumentGedBase pDocument, Boolean pFluxModifie)
        {
            _document = pDocument;
            _estFluxModifie = pFluxModifie;
        }

        #endregion
    }
}
