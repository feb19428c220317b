using System;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Modeles.Serveur
{
    /// <summary>
    /// Type d'un serveur back-end.
    /// </summary>
    public enum VALVIDEXServeurType
    {
        /// <summary>
        /// Inconnu
        /// </summary>
        INCONNU = -1,

        /// <summary>
        /// Server pour Communication Expert Applications.Net
        /// </summary>
        APPLICATIONS = 0,

        /// <summary>
        /// Server pour Communication Expert OCR.Net
        /// </summary>
        OCR = 1,

        /// <summary>
        /// Server pour Communication Expert Web.Net
        /// </summary>
        WEB = 2,

        /// <summary>
        /// Server pour Communication Expert Ebics.Net
        /// </summary>
        EBICS = 3
    }
}
