using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Dispatching;

namespace VALVIDEX.Global.Metier.Contrats.Collaboratif
{
    /// <summary>
    /// Proxy variant of the collaborative contract: attachments come from a chunked upload,
    /// identified by the key that UploadOutil.Uploader returned and by the expected length.
    /// </summary>
    public interface ICollaboratifMetierProxyContrat : ICollaboratifMetierContratClient
    {
        /// <summary>
        /// Ajoute une pièce jointe.
        /// </summary>
        /// <param name="pInfoCabinet">informations de connexions</param>
        /// <param name="pPieceJointe">la pièce jointe a inséré</param>
        /// <param name="pCleFlux">la clé du flux uploadé</param>
        /// <param name="plongueurFlux">la longueur du flux uploadé</param>
        bool InsererPieceJointe(InfoCabinet pInfoCabinet, ClbPieceJointe pPieceJointe, string pCleFlux, long plongueurFlux);
    }
}
