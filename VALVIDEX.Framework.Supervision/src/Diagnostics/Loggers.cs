/*
 * Keeps a fixed set of named journals whose files sit under a settable folder and are named from a
 * shared configuration prefix plus the journal name. Each Logger builds a line with timestamp and
 * level and appends it to its file, swallowing any failure. InitialiserConfiguration should run
 * before logging, because the file path is computed at each write from the current prefix.
 */
using System;
using System.IO;

namespace VALVIDEX.Framework.Supervision.Diagnostics
{
    /// <summary>
    /// Journaux de l'application : un fichier par journal, dans le dossier Logs de l'exécutable.
    /// </summary>
    public static class Loggers
    {
        /// <summary>
        /// Prefix used when InitialiserConfiguration is never called; the Default journal then
        /// writes to VALVIDEX.Default.log.
        /// </summary>
        private static string _nomConfiguration = "VALVIDEX";

        /// <summary>
        /// Dossier des fichiers de journal.
        /// </summary>
        public static string Dossier { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");

        public static Logger Default { get; } = new Logger("Default");
        public static Logger ValvidexConfig { get; } = new Logger("ValvidexConfig");
        public static Logger Acquisition { get; } = new Logger("Acquisition");
        public static Logger Ebics { get; } = new Logger("Ebics");

        /// <summary>
        /// Nomme la configuration de journalisation du programme (préfixe des fichiers).
        /// </summary>
        public static void InitialiserConfiguration(string pNomConfiguration)
        {
            _nomConfiguration = pNomConfiguration;
        }

        internal static string NomConfiguration
        {
            get { return _nomConfiguration; }
        }
    }

    /// <summary>
    /// Un journal : chaque ligne porte sa date et son niveau. N'échoue jamais.
    /// </summary>
    public class Logger
    {
        private readonly object _verrou = new object();

        public Logger(string pNom)
        {
            Nom = pNom;
        }

        public string Nom { get; private set; }

        /// <summary>
        /// Chemin du fichier de ce journal.
        /// </summary>
        public string Fichier
        {
            // Recomputed on every access, so changing Dossier or the configuration name redirects
            // later writes without recreating the loggers.
            get { return Path.Combine(Loggers.Dossier, string.Format("{0}.{1}.log", Loggers.NomConfiguration, Nom)); }
        }

        public void Debug(string pMessage) { Ecrire(VALVIDEXLogLevel.Debug, pMessage, null); }
        public void Debug(string pFormat, params object[] pArgs) { Ecrire(VALVIDEXLogLevel.Debug, Formater(pFormat, pArgs), null); }
        public void Info(string pMessage) { Ecrire(VALVIDEXLogLevel.Information, pMessage, null); }
        public void Info(string pFormat, params object[] pArgs) { Ecrire(VALVIDEXLogLevel.Information, Formater(pFormat, pArgs), null); }
        public void Warning(string pMessage) { Ecrire(VALVIDEXLogLevel.Warning, pMessage, null); }
        public void Warning(string pFormat, params object[] pArgs) { Ecrire(VALVIDEXLogLevel.Warning, Formater(pFormat, pArgs), null); }
        public void Error(string pMessage) { Ecrire(VALVIDEXLogLevel.Error, pMessage, null); }
        public void Error(string pMessage, Exception pException) { Ecrire(VALVIDEXLogLevel.Error, pMessage, pException); }
        public void Error(Exception pException, string pFormat, params object[] pArgs) { Ecrire(VALVIDEXLogLevel.Error, Formater(pFormat, pArgs), pException); }

        private static string Formater(string pFormat, object[] pArgs)
        {
            // Without arguments the text is returned untouched, so a message containing braces is
            // not parsed as a format string.
            if (pArgs == null || pArgs.Length == 0)
                return pFormat;
            try
            {
                return string.Format(pFormat, pArgs);
            }
            catch (FormatException)
            {
                // A format mismatch, such as "{1}" with a single argument, yields the raw format
                // followed by the space-separated arguments instead of throwing.
                return pFormat + " " + string.Join(" ", pArgs);
            }
        }

        private void Ecrire(VALVIDEXLogLevel pNiveau, string pMessage, Exception pException)
        {
            try
            {
                // When an exception is given, its ToString text goes on the following lines.
                string ligne = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, pNiveau, pMessage,
                    pException == null ? string.Empty : Environment.NewLine + pException);
                // The lock is per Logger instance, so writes to one journal from several threads
                // do not interleave.
                lock (_verrou)
                {
                    // Runs before each append, so a deleted or changed folder is recreated first.
                    Directory.CreateDirectory(Loggers.Dossier);
                    File.AppendAllText(Fichier, ligne + Environment.NewLine);
                }
            }
            catch
            {
                // Journaliser ne doit jamais faire échouer l'appelant.
            }
        }
    }
}
