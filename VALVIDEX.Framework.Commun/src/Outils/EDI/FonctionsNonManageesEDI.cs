namespace VALVIDEX.Framework.Commun.Outils.EDI
{
    #region USING

    using System.Runtime.InteropServices;

    #endregion

    ///<summary>
    ///Classe        : FonctionsNonManageesEDI
    ///Date          : 26/08/2010
    ///Etat          : Recette
    ///Description   : Ensemble des fonctions EDIs en non managées
    ///</summary>
    public class FonctionsNonManageesEDI
    {
        #region Fonctions API

        /// <summary>
        /// Traitement des fichiers d'échanges EDI
        /// </summary>
        [DllImport("edi.dll", EntryPoint = "TraitementFichiersEdi")]
        public static extern void TraitementFichiersEdi(string pszRepServeur, string pszRepDepotFichierCR, string pszRepEchanges, string pszNomFichierALire, string pCompteJedeclare);

        #endregion
    }
}
