using System.Diagnostics;
using System.Reflection;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Outil spécifique pour le débogage
    /// </summary>
    public static class DebugOutil
    {
        #region Methods

        /// <summary>
        /// Indique si le mode débogage est actif pour l'assembly où est exécutée la méthode
        /// </summary>
        /// <returns>Si le mode débogage est actif pour l'assembly où est exécutée la méthode true, sinon false</returns>
        public static bool ModeDebugActive()
        {
            // GetExecutingAssembly here returns the assembly holding DebugOutil, not the caller's
            // assembly.
            return ModeDebugActive(System.Reflection.Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Indique si le mode débogage est actif pour pAssembly
        /// </summary>
        /// <param name="pAssembly">Assembly à tester pour le mode débogage</param>
        /// <returns>Si le mode débogage est actif pour pAssembly true, sinon false</returns>
        public static bool ModeDebugActive(Assembly pAssembly)
        {
            bool vDebug = false;

            // Without a DebuggableAttribute the result is false. Otherwise the first one found
            // decides, through IsJITTrackingEnabled.
            foreach (var vAttribut in pAssembly.GetCustomAttributes(false))
            {
                if (vAttribut is DebuggableAttribute)
                {
                    vDebug = ((DebuggableAttribute)vAttribut).IsJITTrackingEnabled;
                    break;
                }
            }

            return vDebug;
        }

        #endregion Methods
    }
}
