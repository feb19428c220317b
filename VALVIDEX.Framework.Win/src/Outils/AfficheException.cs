namespace VALVIDEX.Framework.Win.Outils
{
    using System;
    using System.Text;
    using VALVIDEX.Framework.Supervision.Diagnostics;

    /// <summary>
    /// Affichage des exceptions à l'utilisateur.
    /// </summary>
    public static class AfficheException
    {
        /// <summary>
        /// Journalise l'exception et l'affiche dans une boîte d'erreur, avec les messages des exceptions internes.
        /// </summary>
        /// <param name="pException">L'exception à afficher.</param>
        public static void Afficher(Exception pException)
        {
            StringBuilder lTexte = new StringBuilder(pException.Message);
            for (Exception lInterne = pException.InnerException; lInterne != null; lInterne = lInterne.InnerException)
            {
                lTexte.Append("\n").Append(lInterne.Message);
            }
            Loggers.Default.Error(lTexte.ToString(), pException);
            MessageOutil.VALVIDEXErreur(lTexte.ToString(), false);
        }
    }
}
