/*
 * Enumerates EBICS payment operations with their message-format labels, certificate kinds, and the
 * policy for certificate generation.
 */
using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Modeles.Ebics
{
    public enum OperationEbicsValeur
    {
        Inconnu = -1,

        /// <summary>
        /// The three CFONB operations share one label, so the label cannot identify the operation
        /// on its own.
        /// </summary>
        [ChaineEnum("pain.xxx.cfonb160.")]
        Virement_CFONB = 0,

        [ChaineEnum("pain.xxx.cfonb160.")]
        Virement_Tresorerie_CFONB = 1,

        [ChaineEnum("pain.xxx.cfonb160.")]
        Prelevement_CFONB = 2,

        [ChaineEnum("pain.001.001.02.")]
        Virement_SEPA_V2 = 3,

        [ChaineEnum("pain.001.001.03.")]
        Virement_SEPA_V3 = 4,

        [ChaineEnum("pain.008.001.02.")]
        Prelevement_SEPA_V2 = 5,
        
        /// <summary>
        /// Has no label, unlike the other operations.
        /// </summary>
        Prelevement_SEPA_Modifiable = 6
    }

    public enum CertificatEBICSValeur
    {
        Inconnu = -1,
        /// <summary>
        /// The names pair each certificate role with its EBICS key version code.
        /// </summary>
        AuthentificationX00 = 0,
        SignatureA00 = 1,
        ChiffrementE00 = 2
    }

    public enum GenerationCertificatValeur
    {
        Inconnu = -1,
        /// <summary>
        /// Only reading the names, the policy picks between keeping an existing certificate,
        /// overwriting it, or creating a new one.
        /// </summary>
        CreerSiInexistant = 0,
        Ecraser = 1,
        CreerNouveau = 2,
    }
}
