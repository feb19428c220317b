using System;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Serveur;

namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    /// <summary>
    /// Gére les traces des actions réalisé sur le pipeline (Topic Kafka).
    /// Envoyé sur une queue a chaque actions.
    /// </summary>
    public class WFTrace : System.MarshalByRefObject
    {
        /// <summary>
        /// Attribut en lecture seule
        /// </summary>
        public String ID { get; private set; }

        /// <summary>
        /// Indique quel type de source c'est.
        /// </summary>
        public Nullable<TypeSourceValeur> TypeTrace { get; set; }
        /// <summary>
        /// Date départ.
        /// </summary>
        public Nullable<DateTime> Date_Depart { get; set; }
        /// <summary>
        /// Date arrivée.
        /// </summary>
        public Nullable<DateTime> Date_Arrivee { get; set; }
        /// <summary>
        /// Identifiant du prestataire.
        /// </summary>
        public String IdPrestataire { get; set; }
        /// <summary>
        /// Reférence technique.
        /// </summary>
        public Nullable<ReferenceTechnique> ReferenceTechnique { get; set; }
        /// <summary>
        /// Référence métier.
        /// </summary>
        public Nullable<ReferenceMetier> ReferenceMetier { get; set; }
        /// <summary>
        /// Id de l'utilisateur.
        /// </summary>
        public Nullable<Int32> Utilisateur_Id { get; set; }
        /// <summary>
        /// Login de l'utilisateur.
        /// </summary>
        public String Utilisateur_Login { get; set; }

        /// <summary>
        /// Identifiant de la boîte DematBox.
        /// </summary>
        public String DematBox_ID { get; set; }

        /// <summary>
        /// Identifiant du service de la boîte DematBox.
        /// </summary>
        public String DematBox_ServiceID { get; set; }

        /// <summary>
        /// Identifiant du document de la boîte DematBox.
        /// </summary>
        public String DematBox_DocID { get; set; }
        /// <summary>
        /// Longueur du flux (longueur du string)
        /// </summary>
        public Nullable<Int64> LongueurFlux { get; set; }
        /// <summary>
        /// Identifiant du document GED ou SGGD.
        /// </summary>
        public String Ged_Id_Document { get; set; }
        /// <summary>
        /// Nature du document traité.
        /// </summary>
        public NatureDocumentGedValeur Ged_Nature { get; set; }
        /// <summary>
        /// Contenu du type de flux de sortie
        /// </summary>
        public String Ged_TypeFlux { get; set; }
        /// <summary>
        /// Annotation rajouté par un composant quelquonque (plus tard on pourra gérer des lists de string)
        /// </summary>
        public String Ged_Annotation { get; set; }
        /// <summary>
        /// Resultat du traitement(Objet tel que GEDResult ou OcrResult).
        /// </summary>
        public object Resultat { get; set; }
        /// <summary>
        /// Nombre de pages total.
        /// </summary>
        public int Nb_Page_Total { get; set; }
        /// <summary>
        /// Nombre de pages de conditions générale de ventes supprimées.
        /// </summary>
        public int Nb_Page_CGV_Supprime { get; set; }
        
        /// <summary>
        /// Constructeur standard du workflow.
        /// </summary>
        /// <param name="pGenereID">Boolean pour générer un ID sinon du coup c'Est un objet vide qu'on rempli ensuite.</param>
        public WFTrace(bool pGenereID)
        {
            // With false, the ID stays null, and since its setter is private only the string
            // constructor can set it afterwards.
            if (pGenereID)
            {
                this.ID = Guid.NewGuid().ToString();
            }
        }

        /// <summary>
        /// Constructeur avec ID.
        /// </summary>
        /// <param name="pID">Chaîne de caractère pour l'ID</param>
        public WFTrace(string pID)
        {
            // The ID is taken as given, with no format check, so null or an empty string is kept.
            this.ID = pID;
        }
    }
}
