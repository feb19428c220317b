namespace VALVIDEX.Global.Metier.Contrats.Ralbenex
{
    /// <summary>
    /// Contrat du fournisseur de service web
    /// </summary>
    public interface IRalbenexWebServiceProviderContrat
    {
        /// <summary>
        /// Méthode de dépot de fichier EDI
        /// </summary>
        /// <param name="pNomFichier">Le nom du fichier</param>
        /// <param name="pNumCollab">Le numéro du collaborateur</param>
        /// <param name="pFichierAEnvoyer">Le fichier a envoyer (en base 64!)</param>
        /// <returns>Le numéro de chrono et le message a afficher</returns>
        /// <remarks>
        /// Le <paramref name="pFichierAEnvoyer"/> doit être en Base64 sinon le protocole SOAP va triquotter le fichier
        /// Utiliser la méthode FileToStringBase64
        /// </remarks>
        bool DeposerFichierEDI(string pNomFichier, string pNumCollab, string pFichierAEnvoyer, out string pMessage);
    }
}
