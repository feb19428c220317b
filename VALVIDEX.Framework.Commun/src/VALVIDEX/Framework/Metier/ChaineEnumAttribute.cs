using System;

namespace VALVIDEX.Framework.Metier
{
    /// <summary>
    /// Classe associant une chaîne de caractère à une énumération
    /// Usage : [ChaineEnum("Ceci est une description")] Mavaleur = 1
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class ChaineEnumAttribute : Attribute
    {
        /// <summary>
        /// One per enum field. Chaine is set only through the constructor. ChaineCourte is optional
        /// and stays null unless it is assigned where the attribute is used.
        /// </summary>
        private string _chaine;
        private string _chaineCourte;
        /// <summary>
        /// Initialise une nouvelle instance de la classe ChaineEnumAttribute
        /// </summary>
        /// <param name="pChaine">Chaîne descriptive</param>
        public ChaineEnumAttribute( string pChaine )
        {
            _chaine = pChaine;
        }
        /// <summary>
        /// Obtient la chaîne descriptive de la valeur de l'énumération à laquelle l'attribut est associé.
        /// </summary>
        public string Chaine
        {
            get { return _chaine; }
        }
        /// <summary>
        /// Permet de définir une chaine courte pour des vues n'ayant pas écran large
        /// comme le PDA
        /// </summary>
        public string ChaineCourte
        {
            // Null when not given. The fallback is up to the caller.
            get
            {
                return _chaineCourte;
            }

            set
            {
                _chaineCourte = value;
            }
        }
    }

    /// <summary>
    /// Permet d'effectuer des filtres pour la sélection des valeurs d'un enum
    /// En cas d'utilisation d'un flag
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FiltreEnumAttribute : Attribute
    {
        #region Fields

        /// <summary>
        /// AllowMultiple lets one enum field carry several filters, each held in its own instance.
        /// </summary>
        private string _filtre;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Obtient le filtre
        /// </summary>
        public string Filtre
        {
            get { return _filtre; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="pFiltre">Filtre à appliquer</param>
        public FiltreEnumAttribute(string pFiltre)
        {
            _filtre = pFiltre;
        }

        #endregion Constructors
    }
}
