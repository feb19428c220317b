using System;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Métier ged : Définit la classe métier LotGed.
    /// </summary>
    [Serializable]
    public class LotGed
    {
        #region Variables

        private DateTime _date;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        internal LotGed()
            : this(DateTime.Now)
        {
        } 

        /// <summary>
        /// Constructeur fixant les variables de classe à partir des paramètres passés.
        /// </summary>
        /// <param name="pDate"></param>
        internal LotGed(DateTime pDate)
        {
            this.Date = pDate;
        }

        #endregion

        #region Accesseurs

        /// <summary>
        /// Date du lot
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        #endregion
    }
}
