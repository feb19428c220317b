using System;
using System.Drawing;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Enregistre la position d'un index dans un document
    /// </summary>
    [Serializable]
    public class PositionIndex
    {
        private int _page;
        private Rectangle _zoneDonnee;

        /// <summary>
        /// Définit la position d'un index
        /// </summary>
        /// <param name="pPage"></param>
        /// <param name="pZoneDonnee"></param>
        public PositionIndex(int pPage, Rectangle pZoneDonnee)
        {
            Page = pPage;
            ZoneDonnee = pZoneDonnee;
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public PositionIndex()
        {
            // -1 for the page and for every rectangle field marks a position that was never set,
            // since a real page or zone would not be negative.
            Page = -1;
            ZoneDonnee = new Rectangle(-1, -1, -1, -1);
        }

        /// <summary>
        /// La page où est l'index
        /// </summary>
        public int Page
        {
            get { return _page; }
            set { _page = value; }
        }

        /// <summary>
        /// Zone où se situe la donnée
        /// </summary>
        public Rectangle ZoneDonnee
        {
            get { return _zoneDonnee; }
            set { _zoneDonnee = value; }
        }
    }
}
