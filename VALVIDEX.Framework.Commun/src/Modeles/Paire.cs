namespace VALVIDEX.Framework.Commun.Modeles
{
    /// <summary>
    /// Class permettant de stocker deux objets de même type.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Paire<T>
    {
        #region Variables de classe
        T _membre1;
        T _membre2;
        #endregion

        #region Constructeurs

        /// <summary>
        /// Créer une nouvelle instance de la classe Paire
        /// </summary>
        public Paire()
        {
            // For a reference type T both members start as null, and for a value type they start
            // at zero.
            _membre1 = default(T);
            _membre2 = default(T);
        }

        /// <summary>
        /// Créer une nouvelle instance de la classe Paire
        /// </summary>
        /// <param name="pMembre1">Première valeur</param>
        /// <param name="pMembre2">Deuxième valeur</param>
        public Paire(T pMembre1, T pMembre2)
        {
            // Values are stored as given. A reference type T shares the instances with the caller.
            _membre1 = pMembre1;
            _membre2 = pMembre2;
        }
        #endregion

        #region Proriétés

        /// <summary>
        /// Accède au premier membre de la paire
        /// </summary>
        public T Membre1
        {
            get
            {
                return _membre1;
            }
            set
            {
                _membre1 = value;
            }
        }

        /// <summary>
        /// Accède au deuxième membre de la paire
        /// </summary>
        public T Membre2
        {
            get
            {
                return _membre2;
            }
            set
            {
                _membre2 = value;
            }
        } 
        #endregion
    }
}
