/*
 * Gathers the criteria of a JeDeclare list request and, while being constructed, resolves the
 * procedure type, list type and piece status into their string codes through the JeDeclareOutils
 * tables, so each enum value and its code are stored side by side.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.JeDeclare
{
    public class RequeteListeParam
    {
        public DateTime? Debut { get; set; }
        
        public DateTime? Fin { get; set; }

        public RequeteListe_TypeProcedure Procedure { get; set; }
        
        public RequeteListe_TypeDeListe Liste { get; set; }

        public RequeteListe_StatutPiece StatutPiece { get; set; }

        public string ProcedureValeur { get; set; }
        
        public string ListeValeur { get; set; }
        
        public string StatutPieceValeur { get; set; }



        public RequeteListeParam(
            DateTime? pDebut,
            DateTime? pFin,
            RequeteListe_TypeProcedure PTypeProcedure,
            RequeteListe_TypeDeListe pTypeDeListe, 
            RequeteListe_StatutPiece pStatutPiece)
        {
            Debut = pDebut;
            Fin = pFin;
            Procedure = PTypeProcedure;
            Liste = pTypeDeListe;
            StatutPiece = pStatutPiece;

            // Each lookup uses the dictionary indexer, so an enum value without an entry throws
            // KeyNotFoundException and no instance is created; for example, DUCS_URSSAF yields
            // "DUCS.URSSAF".
            ProcedureValeur = JeDeclareOutils.DictionnaireRequeteListe_TypeProcedure[Procedure];
            ListeValeur = JeDeclareOutils.DictionnaireRequeteListe_TypeDeListe[Liste];
            StatutPieceValeur = JeDeclareOutils.DictionnaireRequeteListe_StatutPiece[StatutPiece];
        }


        /// <summary>
        /// Sets no date bounds, so Debut and Fin stay null.
        /// </summary>
        public RequeteListeParam(
            RequeteListe_TypeProcedure PTypeProcedure,
            RequeteListe_TypeDeListe pTypeDeListe,
            RequeteListe_StatutPiece pStatutPiece)
        {
            Procedure = PTypeProcedure;
            Liste = pTypeDeListe;
            StatutPiece = pStatutPiece;

			ProcedureValeur = JeDeclareOutils.DictionnaireRequeteListe_TypeProcedure[Procedure];
			ListeValeur = JeDeclareOutils.DictionnaireRequeteListe_TypeDeListe[Liste];
			StatutPieceValeur = JeDeclareOutils.DictionnaireRequeteListe_StatutPiece[StatutPiece];
        }
    }
}
