using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Contrats.Ralbenex
{
    /// <summary>
    /// Contrat du serveur métier base
    /// </summary>
    public interface IRalbenexMetierContratBase : IMetierContratBase
    {
        /// <summary>
        /// Méthode de dépot de fichier EDI
        /// </summary>
        /// <param name="pNomFichier">Le nom du fichier</param>
        /// <param name="pNumCollab">Le numéro du collaborateur</param>
        /// <param name="pRepertoire">Le répertoire de sauvegarde</param>
        /// <param name="pNumChrono">Le numéro d'archive</param>
        /// <returns>True si déposé</returns>
        bool DeposerFichierEDI(string pNomFichier, string pNumCollab, string pRepertoire, out int pNumChrono);
    }
}
