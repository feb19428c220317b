/*
 * Maps server type names to VALVIDEXServeurType values and those values to display labels through
 * two static RecupererTypeServeur overloads, and holds four server name constants.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.Serveur
{
    public class VALVIDEXServeur
    {
        #region Les Serveurs
        public static readonly String ServeurDemat = "ServeurDemat";
        public static readonly String ServeurWeb = "ServeurWeb";
        public static readonly String ServeurOcr = "ServeurOcr";
        public static readonly String ServeurEbics = "ServeurEbics";
        #endregion

        #region Méthodes
        public static VALVIDEXServeurType RecupererTypeServeur(String pNomTypeServeur)
        {
            VALVIDEXServeurType lRetour = VALVIDEXServeurType.INCONNU;
            // Matching is exact and case-sensitive, so null or any unlisted name, even one that
            // differs only in case, leaves INCONNU.
            switch (pNomTypeServeur)
            {
                // The case labels are literals, separate from the constants above, so renaming a
                // constant does not change what this method accepts.
                case "ServeurApplications":
                    lRetour = VALVIDEXServeurType.APPLICATIONS;
                    break;
                case "ServeurWeb":
                    lRetour = VALVIDEXServeurType.WEB;
                    break;
                case "ServeurOcr":
                    lRetour = VALVIDEXServeurType.OCR;
                    break;
                case "ServeurEbics":
                    lRetour = VALVIDEXServeurType.EBICS;
                    break;
                default:
                    break;
            }
            return lRetour;
        }

        public static String RecupererTypeServeur(VALVIDEXServeurType pTypeServeur)
        {
            // The labels differ from the names the first overload accepts, so passing a label such
            // as "Serveur WEB" back in yields INCONNU.
            String lRetour = null;
            switch (pTypeServeur)
            {
                case VALVIDEXServeurType.APPLICATIONS:
                    lRetour = "Serveur d'applications";
                    break;
                case VALVIDEXServeurType.OCR:
                    lRetour = "Serveur OCR";
                    break;
                case VALVIDEXServeurType.WEB:
                    lRetour = "Serveur WEB";
                    break;
                case VALVIDEXServeurType.EBICS:
                    lRetour = "Serveur EBICS";
                    break;
                // INCONNU and any value outside the enum return null.
                case VALVIDEXServeurType.INCONNU:
                    break;
                default:
                    break;
            }
            return lRetour;
        }
        #endregion
    }
}
