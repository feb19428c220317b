/*
 * Holds six lookup tables that convert between the JeDeclare enumerations and their string codes.
 * The first three turn a received return code, such as "05", into the matching enumeration value
 * for a list request, an acknowledgement request or a deposit. The last three turn a chosen
 * procedure type, list type or piece status into the string sent in a list request, and
 * RequeteListeParam uses them that way. Each public property builds its backing static field on
 * its first read and returns that same dictionary instance on every later read, so all callers
 * share the tables.
 */
using System.Collections.Generic;

namespace VALVIDEX.Global.Metier.Modeles.JeDeclare
{
    /// <summary>
    /// Outil de conversion de l'enum en code string
    /// </summary>
    public static class JeDeclareOutils
    {
        #region Variables privées

        /// <summary>
        /// Codes obtenus pour une requête liste
        /// </summary>
        private static Dictionary<string, CodeRetour_ReponseListe> _dictionnaireCodeRetourReponseListe;

        /// <summary>
        /// Codes obtenus pour la demande de l'accusé de réception
        /// </summary>
        private static Dictionary<string, CodeRetour_DemandeAccuseResponse> _dictionnaireCodeRetourAccuseDeReception;

        /// <summary>
        /// Codes obtenus pour une confirmation de dépôt
        /// </summary>
        private static Dictionary<string, CodeRetour_ReponseDepot> _dictionnaireCodeRetourReponseDepot;

        /// <summary>
        /// Type de procédures demandées
        /// </summary>
        private static Dictionary<RequeteListe_TypeProcedure, string> _dictionnaireRequeteListe_TypeProcedure;

        /// <summary>
        /// Types de listes
        /// </summary>
        private static Dictionary<RequeteListe_TypeDeListe, string> _dictionnaireRequeteListe_TypeDeListe;

        /// <summary>
        /// Types de statuts des pièces
        /// </summary>
        private static Dictionary<RequeteListe_StatutPiece, string> _dictionnaireRequeteListe_StatutPiece;

        #endregion

        /// <summary>
        /// Codes obtenus pour une requête liste
        /// </summary>
        public static Dictionary<string, CodeRetour_ReponseListe> DictionnaireCodeRetourReponseListe	
        {
            // Decodes the return code of a list request, from the code string to the enumeration
            // value.
            get
            {
				// The null check means the initializer runs only on the first read. Later reads
				// return the instance already stored in the static field, so a key that any caller
				// adds or removes stays visible to every later caller.
				if (_dictionnaireCodeRetourReponseListe == null)
				{
					// Keys are compared with the default ordinal, case-sensitive string comparer,
					// so a code must match exactly: "06" gives PAS_AUTHENTIFIE_06, while "6" or "
					// 06" finds no entry. A code absent from this table, such as "01", makes the
					// indexer throw KeyNotFoundException, whereas TryGetValue returns false.
					_dictionnaireCodeRetourReponseListe = new Dictionary<string, CodeRetour_ReponseListe>
						                                      {
							                                      { "00", CodeRetour_ReponseListe.REQUETE_EXECUTEE_CORRECTEMENT_00 },
							                                      { "05", CodeRetour_ReponseListe.REQUETE_MAL_FORMEE_05 },
							                                      { "06", CodeRetour_ReponseListe.PAS_AUTHENTIFIE_06 },
							                                      { "11", CodeRetour_ReponseListe.TELEPROCEDURE_INCORRECTE_11 },
							                                      { "99", CodeRetour_ReponseListe.PROBLEME_TECHNIQUE_99 }
						                                      };
				}
		            	return _dictionnaireCodeRetourReponseListe;
            }
        }

        /// <summary>
        /// Codes obtenus pour la demande de l'accusé de réception
        /// </summary>
        public static Dictionary<string, CodeRetour_DemandeAccuseResponse> DictionnaireCodeRetourAccuseDeReception
        {
            // Decodes the return code of an acknowledgement request, built with the same
            // first-read pattern as the list codes.
            get
            {
				if (_dictionnaireCodeRetourAccuseDeReception == null)
				{
					// Holds six codes, 00, 04, 05, 06, 07 and 08. Unlike the list and deposit
					// tables it has no entry for "99", so looking up that code here finds nothing.
					_dictionnaireCodeRetourAccuseDeReception = new Dictionary<string, CodeRetour_DemandeAccuseResponse>
						                                           {
							                                           { "00", CodeRetour_DemandeAccuseResponse.OK_00 },
							                                           { "04", CodeRetour_DemandeAccuseResponse.COMPRESSION_NON_SUPPORTE_04 },
							                                           { "05", CodeRetour_DemandeAccuseResponse.REQUETE_MAL_FORME_05 },
							                                           { "06", CodeRetour_DemandeAccuseResponse.NON_AUTHENTIFIE_06 },
							                                           { "07", CodeRetour_DemandeAccuseResponse.DOCUMENT_NON_DISPONIBLE_07 },
							                                           { "08", CodeRetour_DemandeAccuseResponse.NUMERO_APPARTIENT_PAS_AU_COMPTE_08 }
						                                           };
				}
            	
            	return _dictionnaireCodeRetourAccuseDeReception;
            }
        }

        /// <summary>
        /// Codes obtenus pour une confirmation de dépôt
        /// </summary>
        public static Dictionary<string, CodeRetour_ReponseDepot> DictionnaireCodeRetourReponseDepot
        {
            // Decodes the return code of a deposit confirmation, built with the same first-read
            // pattern.
            get
            {
				if (_dictionnaireCodeRetourReponseDepot == null)
				{
					// A deposit reply is decoded through the string key on the left of each pair,
					// not through the digits at the end of the enumeration name. For example, "10"
					// yields PIECE_JOINTE_INCORRECTE_10 and "11" yields
					// TELEPROCEDURE_INCORRECTE_11.
					_dictionnaireCodeRetourReponseDepot = new Dictionary<string, CodeRetour_ReponseDepot>
						                                      {
							                                      { "00", CodeRetour_ReponseDepot.OK_00 },
							                                      { "01", CodeRetour_ReponseDepot.NON_ABONNE_A_LA_PROCEDURE_01 },
							                                      { "02", CodeRetour_ReponseDepot.PIECE_JOINTE_MANQUANTE_02 },
							                                      { "03", CodeRetour_ReponseDepot.COMPRESSION_NON_SUPPORTE_04 },
							                                      { "05", CodeRetour_ReponseDepot.REQUETE_MAL_FORMEE_05 },
							                                      { "06", CodeRetour_ReponseDepot.PAS_AUTHENTIFIE_06 },
							                                      { "10", CodeRetour_ReponseDepot.PIECE_JOINTE_INCORRECTE_10 },
							                                      { "11", CodeRetour_ReponseDepot.TELEPROCEDURE_INCORRECTE_11 },
							                                      { "99", CodeRetour_ReponseDepot.PROBLEME_TECHNIQUE_99 }
						                                      };
				}
            	return _dictionnaireCodeRetourReponseDepot;
            }
        }

        /// <summary>
        /// Type de procédures demandées
        /// </summary>
        public static Dictionary<RequeteListe_TypeProcedure, string> DictionnaireRequeteListe_TypeProcedure
        {
            // Maps in the opposite direction, from the procedure enumeration to the procedure name
            // sent in a list request.
            get
            {
				if (_dictionnaireRequeteListe_TypeProcedure == null)
				{
					// Each name is spelled out per entry rather than derived from the enum
					// identifier. EDI_TVA becomes "EDI-TVA" with a hyphen, DUCS_URSSAF becomes
					// "DUCS.URSSAF" with a dot, DSIJ_FLUX keeps its underscore, and EDI_DSI_OLD is
					// sent as "EDI-DSI". A new enumeration member therefore needs its own entry
					// with its exact spelling; without one, the RequeteListeParam constructors
					// throw KeyNotFoundException when they look it up.
					_dictionnaireRequeteListe_TypeProcedure = new Dictionary<RequeteListe_TypeProcedure, string>
						                                         {
							                                         { RequeteListe_TypeProcedure.EDI_TVA, "EDI-TVA" },
							                                         { RequeteListe_TypeProcedure.EDI_TDFC, "EDI-TDFC" },
							                                         { RequeteListe_TypeProcedure.DUCS, "DUCS" },
							                                         { RequeteListe_TypeProcedure.DUCS_URSSAF, "DUCS.URSSAF" },
							                                         { RequeteListe_TypeProcedure.DUCS_ASSEDIC, "DUCS.ASSEDIC" },
							                                         { RequeteListe_TypeProcedure.DUCS_CRC, "DUCS.CRC" },
							                                         { RequeteListe_TypeProcedure.EDI_DUCS, "EDI-DUCS" },
							                                         { RequeteListe_TypeProcedure.DADSU, "DADSU" },
							                                         { RequeteListe_TypeProcedure.DNA, "DNA" },
							                                         { RequeteListe_TypeProcedure.DUE, "DUE" },
							                                         { RequeteListe_TypeProcedure.EDI_DRP, "EDI-DRP" },
							                                         { RequeteListe_TypeProcedure.E_FACTURE, "E-FACTURE" },
							                                         { RequeteListe_TypeProcedure.EDI_CC, "EDI-CC" },
							                                         { RequeteListe_TypeProcedure.RELEVE, "RELEVE" },
							                                         { RequeteListe_TypeProcedure.ARCHIVAGE, "ARCHIVAGE" },
							                                         { RequeteListe_TypeProcedure.DEB, "DEB" },
							                                         { RequeteListe_TypeProcedure.INFO, "INFO" },
							                                         { RequeteListe_TypeProcedure.DSIJ_FLUX, "DSIJ_FLUX" },
							                                         { RequeteListe_TypeProcedure.DSIJ_INSCRIPTION, "DSIJ_INSCRIPTION" },
							                                         { RequeteListe_TypeProcedure.EDI_PAIE, "EDI-PAIE" },
							                                         { RequeteListe_TypeProcedure.EDI_MUTUELLE, "EDI-MUTUELLE" },
							                                         { RequeteListe_TypeProcedure.ECRITURE, "ECRITURE" },
							                                         { RequeteListe_TypeProcedure.DEP, "DEP" },
							                                         { RequeteListe_TypeProcedure.BIS, "BIS" },
							                                         { RequeteListe_TypeProcedure.DN_AC_AE, "DN_AC_AE" },
							                                         { RequeteListe_TypeProcedure.COFFRE_FORT, "COFFRE_FORT" },
							                                         { RequeteListe_TypeProcedure.BPIJ, "BPIJ" },
							                                         { RequeteListe_TypeProcedure.ALERTE_RELEVE, "ALERTE_RELEVE" },
							                                         { RequeteListe_TypeProcedure.ALERTE_FACTURE, "ALERTE_FACTURE" },
							                                         { RequeteListe_TypeProcedure.FICHE_PARAMETRAGE, "FICHE_PARAMETRAGE" },
							                                         { RequeteListe_TypeProcedure.INFO_DUE, "INFO_DUE" },
							                                         { RequeteListe_TypeProcedure.EDI_DSI_OLD, "EDI-DSI" },
							                                         { RequeteListe_TypeProcedure.EDI_REQUETE, "EDI-REQUETE" },
							                                         { RequeteListe_TypeProcedure.EDI_IR, "EDI-IR" },
							                                         { RequeteListe_TypeProcedure.INSCRIPTION_FEA, "INSCRIPTION_FEA" },
							                                         { RequeteListe_TypeProcedure.INSCRIPTION_FEA_REPONSE, "INSCRIPTION_FEA_REPONSE" },
							                                         { RequeteListe_TypeProcedure.FACTURE_ACHAT, "FACTURE_ACHAT" },
							                                         { RequeteListe_TypeProcedure.FACTURE_VENTE, "FACTURE_VENTE" },
							                                         { RequeteListe_TypeProcedure.BIS_DPAE, "BIS-DPAE" },
							                                         { RequeteListe_TypeProcedure.DSN, "DSN" },
							                                         { RequeteListe_TypeProcedure.DTS, "DTS" },
							                                         { RequeteListe_TypeProcedure.DPAE_MSA, "DPAE_MSA" },
							                                         { RequeteListe_TypeProcedure.EDI_OGA, "EDI-OGA" },
							                                         { RequeteListe_TypeProcedure.EDI_PART, "EDI-PART" },
							                                         { RequeteListe_TypeProcedure.DSN_PAS, "DSN_PAS" }
						                                         };
				}
            	// Returns the shared cached instance, the same object on every call.
            	return _dictionnaireRequeteListe_TypeProcedure;
            }
        }

        /// <summary>
        /// Types de listes
        /// </summary>
        public static Dictionary<RequeteListe_TypeDeListe, string> DictionnaireRequeteListe_TypeDeListe
        {
            // Maps the list type chosen for a list request to its two-digit code.
            get
            {
				if (_dictionnaireRequeteListe_TypeDeListe == null)
				{
					// Each entry sends the two digits that end its enumeration name; for example,
					// ACS_ARS_98 gives "98" and RCP_03 gives "03". These strings overlap with the
					// return-code keys above, so which dictionary a caller uses is what tells a
					// sent code from a received one.
					_dictionnaireRequeteListe_TypeDeListe = new Dictionary<RequeteListe_TypeDeListe, string>
						                                       {
							                                       { RequeteListe_TypeDeListe.ADS_00, "00" },
							                                       { RequeteListe_TypeDeListe.ACS_01, "01" },
							                                       { RequeteListe_TypeDeListe.ARS_02, "02" },
							                                       { RequeteListe_TypeDeListe.RCP_03, "03" },
							                                       { RequeteListe_TypeDeListe.ACS_ARS_RCP_97, "97" },
							                                       { RequeteListe_TypeDeListe.ACS_ARS_98, "98" },
							                                       { RequeteListe_TypeDeListe.ADS_ACS_ARS_RCP_99, "99" }
						                                       };
				}
            	return _dictionnaireRequeteListe_TypeDeListe;
            }
        }

        /// <summary>
        /// Types de statuts des pièces
        /// </summary>
        public static Dictionary<RequeteListe_StatutPiece, string> DictionnaireRequeteListe_StatutPiece
        {
            // Maps the piece status filter of a list request to its two-digit code.
            get
            {
				if (_dictionnaireRequeteListe_StatutPiece == null)
				{
					// With only two entries, any other RequeteListe_StatutPiece value, including
					// an integer cast to the enum, finds no entry, and the lookup in
					// RequeteListeParam throws KeyNotFoundException.
					_dictionnaireRequeteListe_StatutPiece = new Dictionary<RequeteListe_StatutPiece, string>
						                                       {
							                                       { RequeteListe_StatutPiece.PIECES_NON_RECUPEREES_00, "00" },
							                                       { RequeteListe_StatutPiece.TOUTES_LES_PIECES_01, "01" }
						                                       };
				}
            	return _dictionnaireRequeteListe_StatutPiece;
            }
        }
    }
}
