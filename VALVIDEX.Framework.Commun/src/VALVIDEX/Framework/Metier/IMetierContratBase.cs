namespace VALVIDEX.Framework.Metier
{
    /// <summary>
    /// Contrat de base de tous les contrats métier
    /// </summary>
    public interface IMetierContratBase
    {
        /// <summary>
        /// Teste que l'assembly du contrat répond (aller-retour vers le service)
        /// </summary>
        /// <returns>true si le service répond</returns>
        bool TesterAssembly();
    }
}
