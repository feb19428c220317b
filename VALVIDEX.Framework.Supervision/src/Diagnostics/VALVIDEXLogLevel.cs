namespace VALVIDEX.Framework.Supervision.Diagnostics
{
    /// <summary>
    /// Niveaux de journal (-2 / 3) ; les noms d'un même niveau partagent une valeur.
    /// </summary>
    public enum VALVIDEXLogLevel
    {
        Debug = -2,
        Information = -1,
        Info = Information,
        INFO = Information,
        Warning = 0,
        Alerte = Warning,
        WARN = Warning,
        Error = 1,
        Erreur = Error,
        ERROR = Error,
        Alert = 2,
        Fatal = 3,
        FATAL = Fatal,
        OFF = 4
    }
}
