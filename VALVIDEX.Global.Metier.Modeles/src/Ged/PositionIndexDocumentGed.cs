using System;
using System.Collections.Generic;
using VALVIDEX.Global.Metier.Modeles.Ged;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Permet de garder la position des index dans un document : utile pour gérer les positions des index lors du draw
    /// </summary>
    [Serializable]
    public class PositionIndexDocumentGed
    {
        private DocumentGedBase _doc;
        private Dictionary<IndexGedValeur, PositionIndex> _listePositionIndex;

        /// <summary>
        /// Document
        /// </summary>
        public DocumentGedBase Doc
        {
            get
            {
                return _doc;
            }
            set
            {
                _doc = value;
            }
        }

        /// <summary>
        /// Liste des Positions index
        /// </summary>
        public Dictionary<IndexGedValeur, PositionIndex> ListePositionIndex
        {
            get
            {
                return _listePositionIndex;
            }
            set
            {
                _listePositionIndex = value;
            }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public PositionIndexDocumentGed()
        {
            // Both stay null until assigned. The dictionary is never created here, so callers must
            // assign it before adding positions.
            _doc = null;
            _listePositionIndex = null;
        }

    }
}
