using System;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.JeDeclare
{
    /// <summary>
    /// No explicit values, so reordering changes the stored integers.
    /// </summary>
    public enum ConfigurationProxy
    {
        PasDeProxy,
        ProxySysteme,
        ProxyManuel
    }

    /// <summary>
    /// Type d'un automate pour le dépôt.
    /// </summary>
    public enum AutomateEdi_TypePed
    {
        /// <summary>
        /// Pour utiliser l'automate de JeDeclare
        /// </summary>
        PED_JEDECLARE = 0,
        /// <summary>
        /// Pour utiliser l'automate d'ASP One
        /// </summary>
        PED_ASPOne = 1
    }

    /// <summary>
    /// types de listes fournies par les codes de retour de de requêtes.
    /// </summary>
    public enum RequeteListe_TypeDeListe
    { 
        /// <summary>
        /// The suffix in each name is the list code; the enum value is only an ordinal. For example
        /// ACS_ARS_98 is 5, not 98.
        /// </summary>
        ADS_00 = 0, 
        ACS_01 = 1, 
        ARS_02 = 2, 
        RCP_03 = 3, 
        ACS_ARS_RCP_97 = 4, 
        ACS_ARS_98 = 5, 
        ADS_ACS_ARS_RCP_99 = 6
    }

    public enum RequeteListe_TypeProcedure
    {
        /// <summary>
        /// Ordinal values; add new procedures only at the end to keep existing numbers.
        /// </summary>
        EDI_TVA = 0,
        EDI_TDFC = 1,
        DUCS = 2,
        DUCS_URSSAF = 3,
        DUCS_ASSEDIC = 4,
        DUCS_CRC = 5,
        EDI_DUCS = 6,
        DADSU = 7,
        DNA = 8,
        DUE = 9,
        EDI_DRP = 10,
        E_FACTURE = 11,
        EDI_CC = 12,
        RELEVE = 13,
        ARCHIVAGE = 14,
        DEB = 15,
        INFO = 16,
        DSIJ_FLUX = 17,
        DSIJ_INSCRIPTION = 18,
        EDI_PAIE = 19,
        EDI_MUTUELLE = 20,
        ECRITURE = 21,
        DEP = 22,
        BIS = 23,
        DN_AC_AE = 24,
        COFFRE_FORT = 25,
        BPIJ = 26,
        ALERTE_RELEVE = 27,
        ALERTE_FACTURE = 28,
        FICHE_PARAMETRAGE = 29,
        INFO_DUE = 30,
        EDI_DSI_OLD = 31,
        EDI_REQUETE = 32,
        EDI_IR = 33,
        INSCRIPTION_FEA = 34,
        INSCRIPTION_FEA_REPONSE = 35,
        FACTURE_ACHAT = 36,
        FACTURE_VENTE = 37,
        BIS_DPAE = 38,
        DSN = 39,
        DTS = 40,
        DPAE_MSA = 41,
        EDI_OGA = 42,
        EDI_PART = 43,
        DSN_PAS = 44
    }

    public enum RequeteListe_StatutPiece
    { 
        /// <summary>
        /// The suffix is the status code sent; the values match it here.
        /// </summary>
        PIECES_NON_RECUPEREES_00 = 0, 
        TOUTES_LES_PIECES_01 = 1
    }

    /// <summary>
    /// Code que informe le résultat de la transaction de dépôt de fichier.
    /// </summary>
    public enum CodeRetour_ReponseDepot
    {
        /// <summary>
        /// The numeric suffix is the return code, but the enum values are implicit ordinals. For
        /// example PIECE_JOINTE_MANQUANTE_02 is 2, but PROBLEME_TECHNIQUE_99 is 8, so map codes by
        /// name, not by a cast.
        /// </summary>
        OK_00,
        NON_ABONNE_A_LA_PROCEDURE_01,
        PIECE_JOINTE_MANQUANTE_02,
        COMPRESSION_NON_SUPPORTE_04,
        REQUETE_MAL_FORMEE_05,
        PAS_AUTHENTIFIE_06,
        PIECE_JOINTE_INCORRECTE_10,
        TELEPROCEDURE_INCORRECTE_11,
        PROBLEME_TECHNIQUE_99
    }

    /// <summary>
    /// Code que informe le résultat de la transaction d'accusé de réception et ou récupération de fichier.
    /// </summary>
    public enum CodeRetour_ReponseListe
    {
        /// <summary>
        /// Implicit ordinals: PROBLEME_TECHNIQUE_99 is 4.
        /// </summary>
        REQUETE_EXECUTEE_CORRECTEMENT_00,
        REQUETE_MAL_FORMEE_05,
        PAS_AUTHENTIFIE_06,
        TELEPROCEDURE_INCORRECTE_11,
        PROBLEME_TECHNIQUE_99
    }

    /// <summary>
    /// Code que informe le résultat de la transaction de d'accusé de réception d'un fichier particulier.
    /// </summary>
    public enum CodeRetour_DemandeAccuseResponse
    {
        /// <summary>
        /// Implicit ordinals: NUMERO_APPARTIENT_PAS_AU_COMPTE_08 is 5.
        /// </summary>
        OK_00,
        COMPRESSION_NON_SUPPORTE_04,
        REQUETE_MAL_FORME_05,
        NON_AUTHENTIFIE_06,
        DOCUMENT_NON_DISPONIBLE_07,
        NUMERO_APPARTIENT_PAS_AU_COMPTE_08
    }
}
