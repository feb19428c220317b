using VALVIDEX.Framework.Commun.Contrats;

namespace VALVIDEX.Framework.Commun.Fabrique
{
    /// <summary>
    /// Valeurs possibles pour la connexion entre un client et un serveur
    /// </summary>
    public enum LocalRemotingValeur
    {
        /// <summary>
        /// Local
        /// </summary>
        Local,
        /// <summary>
        /// Distant
        /// </summary>
        Remoting
    }

    /// <summary>
    /// Fabrique de singleton
    /// </summary>
    public abstract class FabriqueLocalRemoting : FabriqueBase
    {
        /// <summary>
        /// Connexion sélectionnée par le client
        /// </summary>
        public static LocalRemotingValeur TypeConnexion
        {
            get { return _typeConnexion; }
            set { _typeConnexion = value; }
        }

        /// <summary>
        /// This is a static field, so one choice is shared by every caller in the AppDomain. Until
        /// it is set, it is Local, the first enum value.
        /// </summary>
        private static LocalRemotingValeur _typeConnexion;
    }
}
