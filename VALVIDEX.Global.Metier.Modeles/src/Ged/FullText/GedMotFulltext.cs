using System;
using System.Text;
using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Global.Metier.Modeles.Ged.FullText
{
    /// <summary>
    /// Définie l'objet qui contient les informations d'un mot présent dans un document
    /// </summary>
    [Serializable]
    public class GedMotFulltext :GedRectangleFulltext
    {
        public string[] Tab { get; set; }

        public GedMotFulltext(string pFluxMot)
        {
            // Every field starts at 0 so that a malformed line leaves a word at page 0 and line 0.
            Hauteur = Largeur = Y = X = NumLigne = NumPage = 0;
            try
            {
                //On split sur le caractère espace pour gagenr du temps
                Tab = pFluxMot.Split(' ');
                this.NumLigne = Convert.ToInt32(Tab[1]);
                this.NumPage = Convert.ToInt32(Tab[7]);
                this.X = Convert.ToInt32(Tab[3]);
                // The file gives right and bottom edges, so the size is derived from them.
                // Example: left=120 and right=180 give a width of 60.
                this.Largeur = Convert.ToInt32(Tab[4]) - X;
                this.Y = Convert.ToInt32(Tab[5]);
                this.Hauteur = Convert.ToInt32(Tab[6]) - Y;
                // Texte is set last. If any number fails to parse, Texte stays null, and the later
                // Append or GetBytes on it fails.
                this.Texte = new StringBuilder(Tab[0]);
            }
            catch (Exception e)
            {
                Loggers.Default.Error("Gedmot.ctor", e);
            }
        }

        #region Override

        public override string ToString()
        {
            return string.Format("{0}-{1} [{2};{3}] {4}", NumPage, NumLigne, X, Y, Texte);
        }

        /// <summary>
        /// Retourne le tableau de byte du texte
        /// </summary>
        /// <returns></returns>
        public override byte[] GetBytes()
        {
            return base.GetBytes();
        }

        #endregion


    }
}
