/*
 * Holds one index entry for display: an index name paired with its value, plus an optional anchor
 * string and two flags, all exposed as plain read-write properties with no validation.
 */
namespace VALVIDEX.Numerisation.Visionneuse
{
    class AffichageIndexGed
    {
        #region Variable de classe

        private string _indexGed;
        private string _valeur;
        private string _ancre;
        private bool _supprimerAncreActif;
        private bool _supprimerDonneActif;

        #endregion

        #region Propriété

        public string Valeur
        {
            get { return _valeur; }
            set { _valeur = value; }
        }
        public string IndexGed
        {
            get { return _indexGed; }
            set { _indexGed = value; }
        }
        public string Ancre
        {
            get { return _ancre; }
            set { _ancre = value; }
        }


        public bool SupprimerAncreActif
        {
            get { return _supprimerAncreActif; }
            set { _supprimerAncreActif = value; }
        }

        public bool SupprimerDonneActif
        {
            get { return _supprimerDonneActif; }
            set { _supprimerDonneActif = value; }
        }
        #endregion

        #region Constructeur-destructeur
        /// <summary>
        /// Two-argument form leaves the anchor as an empty string rather than null and turns the
        /// anchor flag off.
        /// </summary>
        public AffichageIndexGed(string pIndexGed, string pValeur)
        {
            IndexGed = pIndexGed;
            Valeur = pValeur;
            Ancre = string.Empty;
            SupprimerAncreActif = false;
            SupprimerAncreActif = false; 
        }
        /// <summary>
        /// Four-argument form takes the anchor and its flag from the caller but always starts with
        /// the data flag off; nothing checks the anchor, so it may be null.
        /// </summary>
        public AffichageIndexGed(string pIndexGed, string pValeur, string pAncre, bool pSupprimerAncreActif)
        {
            IndexGed= pIndexGed;
            Valeur = pValeur;
            Ancre = pAncre;
            SupprimerAncreActif = pSupprimerAncreActif;
            SupprimerDonneActif = false; 
        }
        #endregion




    }
}
