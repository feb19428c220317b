using System;
using System.Diagnostics;

namespace VALVIDEX.Framework.Supervision.Diagnostics
{
    /// <summary>
    /// Niveau auquel une fonction tracée est journalisée.
    /// </summary>
    public enum TraceFonctionValeur
    {
        Erreur,
        Debug
    }

    /// <summary>
    /// Trace l'entrée et la sortie de la fonction appelante dans le journal par défaut.
    /// </summary>
    public sealed class TraceFonction : IDisposable
    {
        private readonly string _fonction;
        private readonly TraceFonctionValeur _niveau;

        public TraceFonction(TraceFonctionValeur pNiveau)
        {
            _niveau = pNiveau;
            var methode = new StackFrame(1).GetMethod();
            _fonction = methode == null ? string.Empty : methode.DeclaringType + "." + methode.Name;
            if (_niveau == TraceFonctionValeur.Debug)
                Loggers.Default.Debug("Entrée " + _fonction);
        }

        public void Dispose()
        {
            if (_niveau == TraceFonctionValeur.Debug)
                Loggers.Default.Debug("Sortie " + _fonction);
        }
    }
}
