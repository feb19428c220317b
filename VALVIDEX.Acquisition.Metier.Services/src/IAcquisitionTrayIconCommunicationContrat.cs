/*
 * Lets a caller subscribe a GestionEvenement for messages, resend unsent documents and read
 * pending and failed document counts.
 */
namespace VALVIDEX.Acquisition.Metier.Services
{
    public interface IAcquisitionTrayIconCommunicationContrat
    {
        void EnregistrementSurEvenement(GestionEvenement gv);
        void DeEnregistrementSurEvenement();

        void RenvoyerDocumentsNonEnvoyes();
        int RecupererNbDocumentAEnvoyer();
        int RecupererNbDocumentErreur(); 
    }
}
