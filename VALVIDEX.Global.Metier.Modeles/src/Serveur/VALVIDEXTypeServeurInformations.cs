/*
 * Lists which roles a server holds as independent flags, all false by default; nothing prevents
 * several being true at once.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.Serveur
{
    [Serializable]
    public class VALVIDEXTypeServeurInformations
    {
        public bool EstServeurApplications { get; set; }
        public bool EstServeurBDD { get; set; }
        public bool EstServeurWEB { get; set; }
        public bool EstServeurWEBMutualise { get; set; }
        public bool EstServeurOCR { get; set; }
        public bool EstServeurEBICS { get; set; }
    }
}
