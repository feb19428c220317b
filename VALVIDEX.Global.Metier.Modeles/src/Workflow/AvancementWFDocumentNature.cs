/*
 * Carries the per-stage waiting-document counts of AvancementWFDocuments for one document nature,
 * plus an optional period. The constructor passes the nature and the five counters to the base
 * unchanged and keeps only the period itself. A null period is stored as given.
 */
using System;
using VALVIDEX.Global.Metier.Modeles.Ged;

namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    [Serializable]
    public class AvancementWFDocumentNature : AvancementWFDocuments
    {
        #region Champs

        private DateTime? _periode;

        #endregion

        #region Constructeurs

        public AvancementWFDocumentNature(NatureDocumentGedValeur pNature, DateTime? pPeriode, int pNbDocsEnAttenteOcr,
            int pNbDocsEnAttenteIndexationInterne, int pNbDocsEnAttenteIndexationExterne, int pNbDocsEnAttenteComptabilisationInterne, int pNbDocsEnAttenteComptabilisationExterne)
            : base(pNature, pNbDocsEnAttenteOcr, pNbDocsEnAttenteIndexationInterne, pNbDocsEnAttenteIndexationExterne, pNbDocsEnAttenteComptabilisationInterne, pNbDocsEnAttenteComptabilisationExterne)
        {
            _periode = pPeriode;
        }

        #endregion

        #region Propriétés

        public DateTime? Periode
        {
            get { return _periode; }
            set { _periode = value; }
        }

        #endregion
    }
}
