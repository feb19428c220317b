namespace VALVIDEX.Framework.Data.Modeles
{
    /// <summary>
    /// Type des objets de la base de données à initialiser.
    /// </summary>
    public enum DataInitialisationValeur
    {
        /// <summary>
        /// Tous les objets.
        /// </summary>
        Tous,
        /// <summary>
        /// Test de la connexion seul.
        /// </summary>
        Connexion,
        /// <summary>
        /// Domaines.
        /// </summary>
        Domaines,
        /// <summary>
        /// Exceptions.
        /// </summary>
        Exceptions,
        /// <summary>
        /// Générateurs.
        /// </summary>
        Générateurs,
        /// <summary>
        /// Tables.
        /// </summary>
        Tables,
        /// <summary>
        /// Déclencheurs.
        /// </summary>
        Déclencheurs,
        /// <summary>
        /// Procédures stockées.
        /// </summary>
        Procédures_stockées
    }
}
