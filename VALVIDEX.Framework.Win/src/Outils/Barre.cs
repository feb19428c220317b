using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VALVIDEX.Framework.Win.Outils
{
    /// <summary>
    /// Classe permettant de gérer les barres de progression, elle contient
    /// une liste de fonctions à lancer pour remplir la barre.
    /// </summary>
    [Serializable]
    public class Barre
    {
        private List<ObjetBarre> _listeFonctions;
        private string _titre;
        private int _max;
        private int _position;
        public Barre(string pTitre)
        {
            _titre = pTitre;
            _listeFonctions = new List<ObjetBarre>();
        }
        /// <summary>
        /// Récupére le titre de la barre.
        /// </summary>
        public string Titre
        {
            get { return _titre; }
        }
        /// <summary>
        /// Récupére la liste des fonctions.
        /// </summary>
        public List<ObjetBarre> ListeFonctions
        {
            get { return _listeFonctions; }
        }
        /// <summary>
        /// Défini le maximum de la barre de progession.
        /// </summary>
        public int Max
        {
            get
            {
                return _max;
            }
            set
            {
                // Clamp the position first so the window never shows more than the new maximum.
                // For example, with position 8 and Max set to 5, the window shows 5 of 5.
                if (_position > value)
                {
                    _position = value;
                }
                _max = value;
                // Only Lancer sets FenetreCourante. Max must therefore be assigned once the window
                // exists; before that, this call dereferences null.
                ObjetBarre.FenetreCourante.ActualiserMax(_max);
                ObjetBarre.FenetreCourante.ActualiserPosition(_position,_max);
            }
        }
        /// <summary>
        /// Permet de définir la position de la barre de progression.
        /// </summary>
        public int Position
        {
            get { return _position; }
            set
            {
                // Values above Max are ignored, not clamped. With Max 10, setting 12 keeps the
                // previous position.
                if (value <= Max)//On vérifie que la valeur ne dépasse pas le max
                {
                    _position = value;
                    ObjetBarre.FenetreCourante.ActualiserPosition(_position,_max);
                }
            }
        }
        /// <summary>
        /// Permet d'ajouter une fonction à une barre de progression.
        /// </summary>
        /// <param name="pTexte">Texte qui sera affiché en indiquant la fonction en cours d'exécution.</param>
        /// <param name="pFonction">Fonction que la barre va exécuter.</param>
        public void Ajouter(string pTexte, FonctionBarre pFonction)
        {
            Ajouter(pTexte, pFonction, null);
        }
        /// <summary>
        /// Permet d'associer un objet à la fonction de la barre.
        /// </summary>
        /// <param name="pObjet">Objet relatif à la fonction.</param>
        public void Ajouter(string pTexte, FonctionBarre pFonction, object pObjet)
        {
            // Tasks are kept in insertion order, and the same delegate may be added more than
            // once.
            _listeFonctions.Add(new ObjetBarre(pTexte, pFonction,pObjet));
        }
        /// <summary>
        /// Permet de lancer la boîte de dialogue de progression.
        /// </summary>
        public void Lancer()
        {
            // Same as Lancer(ProgressBarStyle) with Blocks. The window is registered before
            // ShowDialog so code running while it is shown can reach it through FenetreCourante.
            FenetreBarre f = new FenetreBarre(this, ProgressBarStyle.Blocks);
            ObjetBarre.FenetreCourante = f;

            // ShowDialog blocks until the window closes. The window is then disposed, but
            // FenetreCourante still refers to it.
            using (f)
            {
                ObjetBarre.FenetreCourante.ShowDialog();
            }
        }
        /// <summary>
        /// Permet de lancer la boîte de dialogue de progression.
        /// </summary>
        public void Lancer(ProgressBarStyle pStyle)
        {
            FenetreBarre f = new FenetreBarre(this, pStyle);
            ObjetBarre.FenetreCourante = f;

            using (f)
            {
                ObjetBarre.FenetreCourante.ShowDialog();
            }
        }
        /// <summary>
        /// Méthode affectée à l'opérateur ++
        /// </summary>
        /// <param name="pBarre"></param>
        /// <returns></returns>
        public static Barre operator ++(Barre pBarre)
        {
            // Changes the instance in place and returns it, so b++ and ++b both advance the same
            // bar by one, subject to the Max check.
            pBarre.Position++;
            return pBarre;
        }
        /// <summary>
        /// Définition d'un objet de barre de progression.
        /// </summary>
        [Serializable]
        public class ObjetBarre
        {
            /// <summary>
            /// Static, so every Barre shares one current window. Lancer sets it, and Max and
            /// Position always write to the window opened last.
            /// </summary>
            private static FenetreBarre _fenetreBarre;
            /// <summary>
            /// Récupére ou définit la fenêtre de progression actuellement affichée.
            /// </summary>
            public static FenetreBarre FenetreCourante
            {
                set { _fenetreBarre = value; }
                get { return _fenetreBarre; }
            }
            private string _texte;
            private FonctionBarre _fonction;
            private object _objet;
            private EtatValeur _etat;
            /// <summary>
            /// Défini la fonction a exécuté.
            /// </summary>
            public string Texte
            {
                get { return _texte; }
                private set { _texte = value; }
            }
            /// <summary>
            /// Défini la fonction associé à la barre de progression.
            /// </summary>
            public FonctionBarre Fonction
            {
                get { return _fonction; }
                private set { _fonction = value; }
            }
            /// <summary>
            /// Récupére ou défini l'objet associé à la fonction.
            /// </summary>
            public object Objet
            {
                get { return _objet; }
                private set { _objet = value; }
            }
            public EtatValeur Etat 
            {
                get { return _etat; }
                set { _etat = value; }
            }
            /// <summary>
            /// Défini si la fonction a été exécutée.
            /// </summary>
            public enum EtatValeur
            {
                /// <summary>
                /// La fonction n'a pas encore été exécutée.
                /// </summary>
                NonExecute,
                /// <summary>
                /// La fonction est en train d'être exécutée.
                /// </summary>
                EnCoursExecution,
                /// <summary>
                /// La fonction a été exécutée.
                /// </summary>
                Termine,
            }
            /// <summary>
            /// Défini un objet de la barre de progression.
            /// </summary>
            /// <param name="pTexte"></param>
            /// <param name="pFonction"></param>
            public ObjetBarre(string pTexte, FonctionBarre pFonction, object pObjet)
            {
                Texte = pTexte;
                Fonction = pFonction;
                Objet = pObjet;
                Etat = EtatValeur.NonExecute;
            }
        }
        /// <summary>
        /// Défini une fonction de la barre de progression.
        /// </summary>
        /// <param name="pBarre"></param>
        /// <param name="pObjet"></param>
        public delegate void FonctionBarre(Barre pBarre,object pObjet);
    }
}
