using System;

namespace VALVIDEX.Global.Metier.Modeles.JeDeclare
{
    /// <summary>
    /// Permet de transmettre des informations provenant du serveur distant, à utiliser dans l'API PED.
    /// Représente les informations d'envois disposible pour les AutomateEdi
    /// </summary>
    public class AutomateEdiDonneesPedPourTraitement
    {
        public AutomateEdi_TypePed TypePED { get; set; }

        public String Login { get; set; }

        /// <summary>
        /// Date du derniere appel à la procedure TDFC
        /// Null si aucun appel
        /// </summary>
        public Nullable<DateTime> DateDernierAppelProcedureTDFC { get; set; }


        /// <summary>
        /// Date du derniere appel à la procedure TVA
        /// Null si aucun appel
        /// </summary>
        public Nullable<DateTime> DateDernierAppelProcedureTVA { get; set; }


        /// <summary>
        /// Date du derniere appel à la procedure PAIEMENT
        /// Null si aucun appel
        /// </summary>
        public Nullable<DateTime> DateDernierAppelProcedurePAIEMENT { get; set; }
       
        /// <summary>
        /// Date du derniere appel à la procedure REQUETE
        /// Null si aucun appel
        /// </summary>
        public Nullable<DateTime> DateDernierAppelProcedureREQUETE { get; set; }

        /// <summary>
        /// Parameterless constructor for serialization; all dates stay null, meaning no call yet.
        /// </summary>
        public AutomateEdiDonneesPedPourTraitement()
        {}

        public AutomateEdiDonneesPedPourTraitement(AutomateEdi_TypePed pTypePED,
                                                  String pLogin,
                                                  Nullable<DateTime> pDateDernierAppelProcedureTDFC, 
                                                  Nullable<DateTime> pDateDernierAppelProcedureTVA, 
                                                  Nullable<DateTime> pDateDernierAppelProcedurePAIEMENT,
                                                  Nullable<DateTime> pDateDernierAppelProcedureREQUETE)
        {
            this.TypePED = pTypePED;
            this.Login = pLogin;
            this.DateDernierAppelProcedureTDFC = pDateDernierAppelProcedureTDFC;
            this.DateDernierAppelProcedureTVA = pDateDernierAppelProcedureTVA;
            this.DateDernierAppelProcedurePAIEMENT = pDateDernierAppelProcedurePAIEMENT;
            this.DateDernierAppelProcedureREQUETE = pDateDernierAppelProcedureREQUETE;
        }
    }
}
