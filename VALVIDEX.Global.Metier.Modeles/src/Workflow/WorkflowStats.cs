using System;

namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    /// <summary>
    /// Gère les statistiques de pipeline.
    /// </summary>
    [Serializable]
    public class WorkflowStats : IEquatable<WorkflowStats>, IComparable<WorkflowStats>
    {
        /// <summary>
        /// Le jour du mois
        /// </summary>
        int _numero;
        /// <summary>
        /// Le nb de documents passés a ce moment là.
        /// </summary>
        int _compteDocument;
        /// <summary>
        /// Le numero de la semaine
        /// </summary>
        int _numeroSemaine;
        /// <summary>
        /// L'année
        /// </summary>
        int _annee;
        /// <summary>
        /// L'id du wfdocument associé à ce stats
        /// </summary>
        string _idWFDocument;
        /// <summary>
        /// la date des statistiques
        /// </summary>
        DateTime _dateStats;
        /// <summary>
        /// Le temps d'attente avant d'attaquer l'Ocr
        /// </summary>
        System.Nullable<System.TimeSpan> _tempsAttenteOCR;
        /// <summary>
        /// Le temps de traitement de l'ocr
        /// </summary>
        System.Nullable<System.TimeSpan> _tempsPassageOCR;

        #region Accesseur
        /// <summary>
        /// Id du WFDocument associé aux WorkflowStats
        /// </summary>
        public string IdWFDocument
        {
            get { return _idWFDocument; }
            set { _idWFDocument = value; }
        }
        /// <summary>
        /// la date des statistiques
        /// </summary>
        public DateTime DateStats
        {
            get { return _dateStats; }
            set { _dateStats = value; }
        }
        /// <summary>
        /// Le nb de documents passés a ce moment là.
        /// </summary>
        public int CompteDocument
        {
            get { return _compteDocument; }
            set { _compteDocument = value; }
        }
        /// <summary>
        /// Le jour du mois
        /// </summary>
        public int Numero
        {
            get { return _numero; }
            set { _numero = value; }
        }
        /// <summary>
        /// Le temps d'attente avant d'attaquer l'Ocr
        /// </summary>
        public System.Nullable<System.TimeSpan> TempsAttenteOCR
        {
            get { return _tempsAttenteOCR; }
            set { _tempsAttenteOCR = value; }
        }
        /// <summary>
        /// Le temps de traitement de l'ocr
        /// </summary>
        public System.Nullable<System.TimeSpan> TempsPassageOCR
        {
            get { return _tempsPassageOCR; }
            set { _tempsPassageOCR = value; }
        }
        /// <summary>
        /// Le numero de la semaine
        /// </summary>
        public int NumeroSemaine
        {
            get { return _numeroSemaine; }
            set { _numeroSemaine = value; }
        }
        /// <summary>
        /// L'année
        /// </summary>
        public int Annee
        {
            get { return _annee; }
            set { _annee = value; }
        }

        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur prenant en parametres le jour et le nb de documents.
        /// </summary>
        /// <param name="pNumero"></param>
        /// <param name="pCompte"></param>
        public WorkflowStats(int pNumero, int pCompte)
        {
            _numero = pNumero;
            _compteDocument = pCompte;
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="pNumero">Le jour du mois</param>
        /// <param name="pCompte">Le nb de documents passés a ce moment là.</param>
        /// <param name="pTempsAttente">Le temps d'attente avant d'attaquer l'Ocr</param>
        /// <param name="pTempPassageOcr">Le temps de traitement de l'ocr</param>
        public WorkflowStats(int pNumero, int pCompte, System.Nullable<System.TimeSpan> pTempsAttente, System.Nullable<System.TimeSpan> pTempPassageOcr)
        {
            _numero = pNumero;
            _compteDocument = pCompte;
            _tempsAttenteOCR = pTempsAttente;
            _tempsPassageOCR = pTempPassageOcr;
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="pAnnee">L'annee</param>
        /// <param name="pSemaine">Le numero de la semaine</param>
        /// <param name="pTempsAttente">Le temps d'attente avant d'attaquer l'Ocr</param>
        /// <param name="pTempPassageOcr">Le temps de traitement de l'ocr</param>
        /// <param name="pCompte">Le nb de documents passés a ce moment là.</param>
        public WorkflowStats(int pAnnee, int pSemaine, System.Nullable<System.TimeSpan> pTempsAttente, System.Nullable<System.TimeSpan> pTempPassageOcr, int pCompte)
        {
            _numeroSemaine = pSemaine;
            _annee = pAnnee;
            _compteDocument = pCompte;
            _tempsAttenteOCR = pTempsAttente;
            _tempsPassageOCR = pTempPassageOcr;
        }
       /// <summary>
       /// Constructeur
       /// </summary>
       /// <param name="pDateStat">La date des stats. pour avoir l'heure</param>
       /// <param name="pTempsAttente">Le temps d'attente avant d'attaquer l'Ocr</param>
       /// <param name="pTempPassageOcr">Le temps de traitement de l'ocr</param>
       /// <param name="pCompte">Le nb de documents passés a ce moment là.</param>
        public WorkflowStats(DateTime pDateStat, System.Nullable<System.TimeSpan> pTempsAttente, System.Nullable<System.TimeSpan> pTempPassageOcr, int pCompte)
        {
            _dateStats = pDateStat;
            _compteDocument = pCompte;
            _tempsAttenteOCR = pTempsAttente;
            _tempsPassageOCR = pTempPassageOcr;
        }
        #endregion

        #region Methode

        /// <summary>
        /// Compare un objet stat avec un autre.
        /// </summary>
        /// <param name="pAutreStats">Le stat a comparer</param>
        /// <returns>Vrai si ils sont egaux, faux le cas échéant</returns>
        public bool Equals(WorkflowStats pAutreStats)
        {
            if (pAutreStats == null)
                return (false);
            // Week-based stats, whose date is left at default, are also compared by year and week.
            if (pAutreStats.DateStats.Year == 1)
                return (pAutreStats.DateStats.Equals(this.DateStats) && pAutreStats.Annee == this.Annee && pAutreStats.NumeroSemaine == this.NumeroSemaine);
            return (pAutreStats.DateStats.Equals(this.DateStats));
        }

        /// <summary>
        /// Compare un objet wfstat avec un autre.
        /// </summary>
        /// <param name="pAutreStats">Le wfstat a comparer</param>
        /// <returns>>egal a 0 égaux, <0 inférieure a; le cas contraire supérieur</returns>
        public int CompareTo(WorkflowStats pAutreStats)
        {
            int i = 0;
            if (pAutreStats == null)
                return (-1);
            // Year 1 means DateStats was never set (DateTime.MinValue), so the object is
            // week-based and is compared by year and then by week.
            if (pAutreStats.DateStats.Year == 1)
            {
                /*
                 * Si la date est 0 c'est que c'est un temps relatif donc on compare les semaines et les années.
                 */                
                if (this.Annee > pAutreStats.Annee)
                    i++;
                else if (this.Annee < pAutreStats.Annee)
                    i--;
                // The week is only compared when the years are equal. The result is always -1, 0
                // or 1.
                if (i == 0)
                {
                    if (this.NumeroSemaine > pAutreStats.NumeroSemaine)
                        i++;
                    else if (this.NumeroSemaine < pAutreStats.NumeroSemaine)
                        i--;
                }
                // The ordering is decided by pAutreStats alone. If this object is week-based but
                // the other has a date, the dates are compared instead.
                return (i);
            }
            else
            {
                // This is plain date comparison. A week-based object compared to a dated one comes
                // out earlier, because its date is MinValue.
                return (this.DateStats.CompareTo(pAutreStats.DateStats));
            }


        }

        /// <summary>
        /// Retourne un string avec la date des stats
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return (this.DateStats.ToString());
        }
        #endregion

    }
}
