/*
 * Holds, for one GED document nature, how many documents are waiting at each workflow stage: OCR,
 * then internal or external indexing, then internal or external accounting. Every value comes in
 * through the constructor and can be overwritten later through the matching property. No totals,
 * checks or ranges are enforced, so negative or inconsistent counts are kept as given. The class
 * is serializable and is extended by AvancementWFDocumentNature, which adds a period.
 */
using System;
using VALVIDEX.Global.Metier.Modeles.Ged;

namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    [Serializable]
    public class AvancementWFDocuments
    {
        #region Champs

        /// <summary>
        /// Nature du document GED, qui est à l'origine de la création
        /// N'est normalement jamais à Inconnue.
        /// </summary>
        private NatureDocumentGedValeur _nature;

        private int _nbDocsEnAttenteOcr;
        /// <summary>
        /// Indexing and accounting each keep their internal and external counts apart, matching the
        /// Interne/Externe split of the WFDocument status values.
        /// </summary>
        private int _nbDocsEnAttenteIndexationInterne;
        private int _nbDocsEnAttenteIndexationExterne;
        private int _nbDocsEnAttenteComptabilisationInterne;
        private int _nbDocsEnAttenteComptabilisationExterne;
        #endregion

        #region Constructeurs

        /// <summary>
        /// Parameter order is OCR, internal indexing, external indexing, internal accounting,
        /// external accounting. All are plain ints, so callers must keep this order: swapped counts
        /// would not be detected.
        /// </summary>
        public AvancementWFDocuments(NatureDocumentGedValeur pNature, int pNbDocsEnAttenteOcr,
            int pNbDocsEnAttenteIndexationInterne, int pNbDocsEnAttenteIndexationExterne,
                int pNbDocsEnAttenteComptabilisationInterne, int pNbDocsEnAttenteComptabilisationExterne)
        {
            _nature = pNature;
            _nbDocsEnAttenteOcr = pNbDocsEnAttenteOcr;
            _nbDocsEnAttenteIndexationInterne = pNbDocsEnAttenteIndexationInterne;
            _nbDocsEnAttenteIndexationExterne = pNbDocsEnAttenteIndexationExterne;
            _nbDocsEnAttenteComptabilisationInterne = pNbDocsEnAttenteComptabilisationInterne;
            _nbDocsEnAttenteComptabilisationExterne = pNbDocsEnAttenteComptabilisationExterne;
        }

        #endregion

        #region Propriétés

        public NatureDocumentGedValeur Nature
        {
            get { return _nature; }
            set { _nature = value; }
        }

        public int NbDocsEnAttenteOcr
        {
            get { return _nbDocsEnAttenteOcr; }
            set { _nbDocsEnAttenteOcr = value; }
        }

        public int NbDocsEnAttenteIndexationInterne
        {
            get { return _nbDocsEnAttenteIndexationInterne; }
            set { _nbDocsEnAttenteIndexationInterne = value; }
        }

        public int NbDocsEnAttenteIndexationExterne
        {
            get { return _nbDocsEnAttenteIndexationExterne; }
            set { _nbDocsEnAttenteIndexationExterne = value; }
        }

        public int NbDocsEnAttenteComptabilisationInterne
        {
            get { return _nbDocsEnAttenteComptabilisationInterne; }
            set { _nbDocsEnAttenteComptabilisationInterne = value; }
        }

        public int NbDocsEnAttenteComptabilisationExterne
        {
            get { return _nbDocsEnAttenteComptabilisationExterne; }
            set { _nbDocsEnAttenteComptabilisationExterne = value; }
        }

        #endregion
    }
}
