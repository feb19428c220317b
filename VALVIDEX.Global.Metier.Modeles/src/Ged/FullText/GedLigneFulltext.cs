using System;
using System.Text;

namespace VALVIDEX.Global.Metier.Modeles.Ged.FullText
{
    /// <summary>
    /// Pour appeler les méthodes du service de recherche full texte, il faut ajouter des lignes avec des rectangles pour
    /// chaque mot sur chaque ligne. On remplit une ligne dans la page avec la concaténation des mots dans cette ligne
    /// Une ligne représente tous les mots concaténés ayant le même numLigne.
    /// Elle a une largeur (et une hauteur), et la largeur doit représenter le texte, c'est à dire le premier et le dernier mot d'une ligne.
    /// Pas de rectangles dans les mots (on pourrait, mais non ici)
    /// </summary>
    [Serializable]
    public class GedLigneFulltext: GedRectangleFulltext
    {
        public GedLigneFulltext()
            :base()
        {
            Texte = new StringBuilder();
        }

        /// <summary>
        /// Défini une ligne
        /// </summary>
        /// <param name="pX"></param>
        /// <param name="pY"></param>
        /// <param name="pHauteur"></param>
        /// <param name="pLargeur"></param>
        /// <param name="pTexte"></param>
        public GedLigneFulltext(int pX, int pY, int pHauteur, int pLargeur, string pTexte)
            :base()
        {
            // This constructor leaves NumPage and NumLigne at 0.
            InitialiserLigne(pX, pY, pHauteur, pLargeur, pTexte);
        }

        /// <summary>
        /// Défini une ligne
        /// </summary>
        /// <param name="pNumPage"></param>
        /// <param name="pNumLigne"></param>
        /// <param name="pX"></param>
        /// <param name="pY"></param>
        /// <param name="pHauteur"></param>
        /// <param name="pLargeur"></param>
        /// <param name="pTexte"></param>
        public GedLigneFulltext(int pNumPage, int pNumLigne, int pX, int pY,
            int pHauteur,int pLargeur, string pTexte)
            : base()
        {
            NumPage = pNumPage;
            NumLigne = pNumLigne;
            InitialiserLigne(pX, pY, pHauteur, pLargeur, pTexte);
        }

        /// <summary>
        /// Initialise la position, les dimensions et le texte de la ligne
        /// </summary>
        /// <param name="pX"></param>
        /// <param name="pY"></param>
        /// <param name="pHauteur"></param>
        /// <param name="pLargeur"></param>
        /// <param name="pTexte"></param>
        private void InitialiserLigne(int pX, int pY, int pHauteur, int pLargeur, string pTexte)
        {
            X = pX;
            Y = pY;
            Hauteur = pHauteur;
            Largeur = pLargeur;
            Texte = new StringBuilder(pTexte);
        }

        public override string ToString()
        {
            return string.Format("{0}-{1}",NumLigne, Texte);
        }
    }
}
