/*
 * Defines OCR enums: validation kinds, the invoice/credit-note type, and the index fields OCR can
 * read. Each field carries a display label through ChaineEnum, and most carry a FiltreEnum listing
 * the document families it applies to. Numbering differs from the Ged lists, so map values between
 * them by name, never by cast.
 */
using System;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using System.Xml.Serialization;
namespace VALVIDEX.Global.Metier.Modeles.OCR
{
    /// <summary>
    /// INCONNU is 0 here, not -1 as in most lists; the real kinds start at IBAN = 10.
    /// </summary>
    [Serializable()]
    public enum OcrTypeValidationValeur
    {
        /// <summary>
        /// Values step by 10, leaving room between types.
        /// </summary>
        INCONNU = 0,
        IBAN = 10,
        SIREN = 20,
        TVA_INTRACOM = 30,
        TELEPHONE = 40,
        DATE = 50,
        MONTANT = 60,
        REFERENCE = 70,
        DEVISE = 80,
        ENTIER = 90,
        DECIMAL = 100,
    }

    /// <summary>
    /// Numbered from 0, unlike FactureAvoirValeur (Facture = 1, Avoir = 2), so casting between them
    /// is wrong: AVOIR (1) cast to FactureAvoirValeur gives Facture.
    /// </summary>
    public enum OcrTypeFacture
    {
        INCONNU = -1,

        FACTURE = 0,

        AVOIR = 1
    }

    /// <summary>
    /// Negative values are control or error signals, not fields: CLOSE_CONNECTION is -2 and ERREUR
    /// is -1.
    /// </summary>
    [Serializable]
    public enum OcrIndexDocumentValeur
    {
        CLOSE_CONNECTION = -2,

        ERREUR = -1,

        /// <summary>
        /// INCONNU sits between the negative signals and the first real field, SIREN_EMETTEUR = 1.
        /// </summary>
        INCONNU = 0,

        /// <summary>
        /// FiltreEnum lists the document families a field applies to, separated by "/".
        /// </summary>
        [ChaineEnum("N° SIREN émetteur"), FiltreEnum("Fournisseur")]
        SIREN_EMETTEUR = 1,

        [ChaineEnum("N° TVA intracommunautaire émetteur"), FiltreEnum("Fournisseur")]
        TVA_INTRACOM_EMETTEUR = 2,

        [ChaineEnum("N° Téléphone émetteur"), FiltreEnum("Fournisseur")]
        TELEPHONE_EMETTEUR = 3,

        /// <summary>
        /// The IBAN fields belong only to the Releve family, not to Fournisseur or Client.
        /// </summary>
        [ChaineEnum("IBAN de l'émetteur"), FiltreEnum("Releve")]
        IBAN_EMETTEUR = 4,

        /// <summary>
        /// N° TVA Intracommunautaire du client (Destinataire).
        /// </summary>
        [ChaineEnum("N° TVA intracommunautaire destinataire"), FiltreEnum("Client")]
        TVA_INTRACOM_DESTINATAIRE = 5,

        [ChaineEnum("Référence client destinataire"), FiltreEnum("Client")]
        REFERENCE_CLIENT = 6,

        [ChaineEnum("Nom du tiers destinataire"), FiltreEnum("Client")]
        NOM_TIERS = 7,

        [ChaineEnum("IBAN du destinataire"), FiltreEnum("Releve")]
        IBAN_DESTINATAIRE = 8,

        /// <summary>
        /// A FiltreEnum value can name several families; "Fournisseur/Client/Releve" covers all
        /// three, while "Releve" alone covers one.
        /// </summary>
        [ChaineEnum("Date du document"), FiltreEnum("Fournisseur/Client/Releve")]
        DATE_DOCUMENT = 9,

        [ChaineEnum("Date de l'échéance"), FiltreEnum("Fournisseur/Client")]
        DATE_ECHEANCE = 10,

        [ChaineEnum("Date de début de relevé"), FiltreEnum("Releve")]
        DATE_DEBUT_RELEVE = 11,

        [ChaineEnum("Date de fin de relevé"), FiltreEnum("Releve")]
        DATE_FIN_RELEVE = 12,

        /// <summary>
        /// The three amounts run TTC 13, TVA 14, HT 15, the same order as IndexGedValeur (12, 13,
        /// 14) but not IndexGedSqlDocValeur, where HT is 15 and TVA 16.
        /// </summary>
        [ChaineEnum("Montant TTC"), FiltreEnum("Fournisseur/Client")]
        TOTAL_TC = 13,

        [ChaineEnum("Montant TVA"), FiltreEnum("Fournisseur/Client")]
        TOTAL_TVA = 14,

        [ChaineEnum("Montant HT"), FiltreEnum("Fournisseur/Client")]
        TOTAL_HT = 15,

        [ChaineEnum("Solde début relevé"), FiltreEnum("Releve")]
        SOLDE_DEBUT = 16,

        [ChaineEnum("Solde fin relevé"), FiltreEnum("Releve")]
        SOLDE_FIN = 17,

        /// <summary>
        /// No FiltreEnum, unlike the other fields.
        /// </summary>
        [ChaineEnum("Type de document (Facture/Avoir)")]
        FACTURE_AVOIR = 18,

        [ChaineEnum("N° pièce interne"), FiltreEnum("Client")]
        NUM_PIECE_INTERNE = 19,

        [ChaineEnum("N° pièce externe"), FiltreEnum("Fournisseur")]
        NUM_PIECE_EXTERNE = 20,

        [ChaineEnum("Devise"), FiltreEnum("Fournisseur/Client/Releve")]
        DEVISE = 21,

        [ChaineEnum("Multi-taux"), FiltreEnum("Fournisseur/Client")]
        MULTI_TAUX = 22,
        /// <summary>
        /// From here on, members have only a ChaineEnum label and no FiltreEnum, and their names
        /// switch to mixed case.
        /// </summary>
        [ChaineEnum("Nom de l'émetteur")]
        ShortIndexEmetteur = 23,
        [ChaineEnum("Nom de la société")]
        NomSociete = 24,
        [ChaineEnum("Date et heure du document")]
        DateHeureDocument = 25,
        [ChaineEnum("N° de commande")]
        NumeroCommande = 26,
        [ChaineEnum("N° de tiers")]
        NumeroTiers = 27,
        [ChaineEnum("RIB")]
        RIB = 28,
        [ChaineEnum("RIB interbancaire")]
        RIBInterBancaire = 29,
        [ChaineEnum("BIC")]
        BIC = 30,
        [ChaineEnum("Vos références")]
        VosRef = 31,
        [ChaineEnum("Nos références")]
        NosRef = 32,
        [ChaineEnum("Adresse de l'employeur")]
        AdresseEmployeur = 33,
        [ChaineEnum("TVA")]
        Tva = 34,
        [ChaineEnum("Email du destinataire")]
        EmailDest = 35,
        /// <summary>
        /// The trailing comma is legal C#; a new member appended after this one would take 37.
        /// </summary>
        [ChaineEnum("N° SIRET de l'employeur")]
        SiretEmployeur = 36,
    }
}
