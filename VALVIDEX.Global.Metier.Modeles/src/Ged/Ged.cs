/*
 * Defines the document-management enumerations. They cover the document source, two separate index
 * numberings (one for SQL columns, one for index fields), text comparison operators with display
 * labels, issued or received status, and export field types. The two index enums use different
 * numbers for the same concept. Values must therefore be mapped by name, not cast.
 */
using VALVIDEX.Framework.Metier;
using System.Xml.Serialization;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    public enum TypeSourceValeur
    {
        /// <summary>
        /// ERREUR is -1 and INCONNU is 0, so an unset field reads as INCONNU rather than ERREUR.
        /// </summary>
        ERREUR = -1,
        INCONNU = 0,
        COMEXPERT = 1,
        COMEXPERT_WEB = 2,
        COMEXPERT_WEB_PROXY = 3, 

        /// <summary>Source pour la gestion par Workflow</summary>
        DEMATBOX = 4
    }

    /// <summary>
    /// Référentiel des Indexs d'un document.
    /// </summary>
    public enum IndexGedSqlDocValeur
    {
        /// <summary>
        /// Numbering differs from IndexGedValeur: MONTANT_TTC is 14 here but MontantTTC is 12
        /// there, and several entries exist in only one enum.
        /// </summary>
        ID=0,
        ID_DOSSIER = 1,
        ID_DOCUMENT = 2,
        VERSION = 3,
        NATURE_DOCUMENT = 4,
        ID_TIERS = 5,
        DATE_ARRIVEE = 6,
        DATE_DERN_MODIFICATION = 7,
        DATE_RECEPTION = 8,
        DATE_DOCUMENT = 9,
        DATE_ECHEANCE = 10,
        DATE_DEBUT_RELEVE = 11,
        DATE_FIN_RELEVE = 12,
        PERIODE = 13,
        MONTANT_TTC = 14,
        MONTANT_HT = 15,
        MONTANT_TVA = 16,
        SOLDE_DEBUT_RELEVE = 17,
        SOLDE_FIN_RELEVE = 18,
        FACTURE_AVOIR = 19,
        PIECE_INTERNE = 20,
        PIECE_EXTERNE = 21,
        DEVISE = 22,
        EMIS_RECU = 23,
        ID_UTILISATEUR_CREATION = 24,
        ID_UTILISATEUR_MODIFICATION = 25,
        DUREE_MIN_CONSERVATION = 26,
        VERSION_FICHIER = 27,
        TYPE_FICHIER = 28,
        EN_COURS_DE_MODIFICATION = 29,
        ANNOTATION = 30,
        DATE_DERNIERE_MODIF_FICHIER=31,
        COMPTEUR_ACCES = 32,
        REFERENCE_METIER = 33      
    }

    /// <summary>
    /// Référentiel des Indexs d'un document.
    /// </summary>
    public enum IndexGedValeur
    {
        /// <summary>
        /// ReferenceTechnique is 0 and therefore the default value, while NONDEFINI is declared
        /// last with the value -1.
        /// </summary>
        ReferenceTechnique = 0,
        IdentifiantDocument = 1,
        NatureDocument = 2,
        IdentifiantTiers = 3,
        DateHeureArrivee = 4,
        DateHeureDerniereModification = 5,
        DateReception = 6,
        Periode = 7,
        DateDocument = 8,
        DateEcheance = 9,
        DateDebutReleve = 10,
        DateFinReleve = 11,
        MontantTTC = 12,
        MontantTVA = 13,
        MontantHT = 14,
        SoldeDebutReleve = 15,
        SoldeFinReleve = 16,
        FactureOuAvoir = 17,
        PieceExterne = 18,
        PieceInterne = 19,
        Devise = 20,
        EmisOuRecu = 21,
        CreePar = 22,
        ModifiePar = 23,
        DureeMinimumDeConservation = 24,
        EnCoursDeModification = 25,
        Annotation = 26,
        ReferenceMetier = 27,
        DateExercice = 28,
        DateDeValidite = 29,
        DateEnvoiValidation = 30,
        DateExpedition = 31,
        Debit = 32,
        Credit = 33,
        Interets = 34,
        PropositionListeNatures = 35,
        RecordActif = 36,
        Realise = 37,
        /// <summary>
        /// Index non défini.
        /// </summary>
        NONDEFINI = -1
    }

    public enum ComparaisonValeur
    {
        /// <summary>
        /// Inconnu carries an empty label, so it shows as blank text.
        /// </summary>
        [ChaineEnum("")]
        Inconnu = -1,

        [ChaineEnum("Est égale à")]
        EstEgaleA = 0,

        [ChaineEnum("Est différente de")]
        EstDifferenteDe = 1,

        [ChaineEnum("Commence par")]
        CommencePar = 2,

        [ChaineEnum("Ne commence pas par")]
        NeCommencePasPar = 3,

        [ChaineEnum("Se termine par")]
        SeTerminePar = 4,

        [ChaineEnum("Ne se termine pas par")]
        NeSeTerminePasPar = 5,

        [ChaineEnum("Contient")]
        Contient = 6,

        [ChaineEnum("Ne contient pas")]
        NeContientPas = 7
    }

    public enum EmisRecuValeur
    {
        /// <summary>
        /// No member has the value 0, so default(EmisRecuValeur) is not a named value.
        /// </summary>
        Inconnu = -1,

        Emis = 1,
        
        Recu = 2
    }

    public enum TypeChampsExport
    {
        /// <summary>
        /// INCONNU is 0, the default for an unset field.
        /// </summary>
        INCONNU = 0,
        DESTINATION = 1,
        REF_METIER = 2,
        ID = 3
    }
}
