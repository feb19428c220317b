namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    /// <summary>
    /// Représente les statistiques des workflow avant l'indexation : l'OCR
    /// </summary>
    [System.Serializable]
    public class WFDocumentStats
    {
        /// <summary>
        /// La date de passage dans le topic de l' Ocr
        /// </summary>
        System.Nullable<System.DateTime> _dateEntreeOcr;
        /// <summary>
        /// La date de demarrage de l'ocr
        /// </summary>
        System.Nullable<System.DateTime> _datePassageOcr;
        /// <summary>
        /// Le temps de traitment de l'Ocr
        /// </summary>
        System.Nullable<System.TimeSpan> _tempsOcr;
        /// <summary>
        /// Le temps d'attente avant de passer dans l'ocr
        /// </summary>
        System.Nullable<System.TimeSpan> _tempsAttenteOcr;
        /// <summary>
        /// L'id du Worker qui a executé l'ocr
        /// </summary>
        System.Nullable<int> _idWorker;
        /// <summary>
        /// Id du WFDocument
        /// </summary>
        string _idWFDocument;

        #region Accesseurs
        /// <summary>
        /// La date de passage dans le topic de l' Ocr
        /// </summary>
        public System.Nullable<System.DateTime> DateEntreeOCR
        {
            get { return _dateEntreeOcr; }
            set { _dateEntreeOcr = value; }
        }
        /// <summary>
        /// La date de demarrage de l'ocr
        /// </summary>
        public System.Nullable<System.DateTime> DatePassageOCR
        {
            get { return _datePassageOcr; }
            set { _datePassageOcr = value; }
        }
        /// <summary>
        /// Le temps de traitment de l'Ocr
        /// </summary>
        public System.Nullable<System.TimeSpan> TempsOcr
        {
            get { return _tempsOcr; }
            set { _tempsOcr = value; }
        }
        /// <summary>
        /// Le temps d'attente avant de passer dans l'ocr
        /// </summary>
        public System.Nullable<System.TimeSpan> TempsAttenteOcr
        {
            get 
            {
                if(_datePassageOcr.HasValue && _dateEntreeOcr.HasValue)
                {
                    // This computes start ticks minus entry ticks. For example, entry at 10:00:00
                    // and start at 10:00:05 gives +5 s; if the start comes before entry the result
                    // is negative.
                    _tempsAttenteOcr = new System.TimeSpan(_datePassageOcr.Value.Ticks).Subtract(new System.TimeSpan(_dateEntreeOcr.Value.Ticks));
                    VALVIDEX.Framework.Supervision.Diagnostics.Loggers.Default.Debug("##--TempsAttenteOcr: {0}s Worker:{1}", _tempsAttenteOcr.Value, _idWorker);
                                    
                }
                // When either date is missing, this returns whatever was stored last through the
                // setter, which may be null.
                return _tempsAttenteOcr; 
            }
            set { _tempsAttenteOcr = value; }
        }
        /// <summary>
        /// L'id du Worker qui a executé l'ocr
        /// </summary>
        public System.Nullable<int> IdWorker
        {
            get { return _idWorker; }
            set { _idWorker = value; }
        }
        /// <summary>
        /// Id du WFDocument
        /// </summary>
        public string IdWFDocument
        {
            get { return _idWFDocument; }
            set { _idWFDocument = value; }
        }
        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur simple
        /// </summary>
        public WFDocumentStats()
        {
        }
        #endregion

    }
}
