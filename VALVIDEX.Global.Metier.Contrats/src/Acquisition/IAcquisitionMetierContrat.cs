using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Global.Metier.Modeles.Demat;
using System.IO;

namespace VALVIDEX.Global.Metier.Contrats.Acquisition
{
    /// <summary>
    /// Acquisition service contract: the start and stop pairs control the background acquisition
    /// and export processing.
    /// </summary>
    public interface IAcquisitionMetierContrat : IMetierContratBase
    {
        void LancerTraitementAcquisition();

        void LancerTraitementExport();

        void ArreterTraitementAcquisition();

        void ArreterTraitementExport();

        /// <summary>
        /// Envoie d'un document au service client
        /// </summary>
        /// <param name="pDocument">informations du document</param>
        /// <param name="pFlux">flux du document</param>
        /// <returns>vrai si cela a bien fonctionné, faux sinon</returns>
        bool EnvoyerDocument(DocumentAEnvoyer pDocument, Stream pFlux);

        /// <summary>
        /// Envoie un message.
        /// </summary>
        void EnvoyerMessage(string pSujet, string pMessage, string pUserNameSession, VALVIDEXLogLevel pNiveauNotification);

        /// <summary>
        /// Overload without a session user name.
        /// </summary>
        void EnvoyerMessage(string pSujet, string pMessage, VALVIDEXLogLevel pNiveauNotification);

    }
}
