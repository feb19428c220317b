/*
 * Models a message exchanged between the firm and the company, with its sender side, transfer
 * type, text, send and processing dates and a lazily created attachment list. The stored sender
 * (TypeEmetteur) is absolute, while EmisOuRecus and EstEmetteur are relative to whoever views the
 * message. Those two values are only filled when SynchroniserEmitionReception is called with the
 * viewer's side. The date text properties reformat their nullable dates on each read, and the
 * enums below attach a label string to most values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.Collaboratif
{/// <summary>
    /// <b>Description&nbsp;:</b><br />
    /// Modèle de messages échangés entre le cabinet et l'entreprise.<br />
    /// </summary>
    [Serializable]
    public class ClbMessage : ModeleBase
    {
        #region Variables

        /// <summary>
        /// Stays null until pListePiecesJointes is first read.
        /// </summary>
        List<ClbPieceJointe> _listePiecesJointes;

        /// <summary>
        /// Holds "Emis" or "Reçu" after SynchroniserEmitionReception has run; null before that, or
        /// when the sender is INCONNU.
        /// </summary>
        string _emisOuRecus;

        /// <summary>
        /// Cached text of DateTraitement; keeps its last value when the date becomes null.
        /// </summary>
        string _dateTraitementValeur;
        /// <summary>
        /// Cached text of DateEnvoi, with the same caching rule as the processing date.
        /// </summary>
        string _dateEnvoiValeur;

        #endregion

        #region Proprietes

        /// <summary>
        /// Written by SynchroniserEmitionReception, but the public setter lets callers override it
        /// afterwards.
        /// </summary>
        public bool EstEmetteur { get; set; }

        public string EmisOuRecus
        {
            get { return _emisOuRecus; }
            private set { _emisOuRecus = value; }
        }

        /// <summary>
        /// Only constructors can set this; the parameterless constructor leaves it null.
        /// </summary>
        public ReferenceTechnique ReferenceTechnique { get; private set; }

        public int IdMessage { get; set; }

        public int IdUtilisateur { get; set; }

        public string Objet { get; set; }

        public CLbEmetteurValeur TypeEmetteur { get; set; }

        public ClbTransfertValeur TypeTransfert { get; set; }
        
        public Image ImageTypeTransfert { get; set; }

        public string Texte { get; set; }

        public DateTime? DateEnvoi { get; set; }

        public string DateEnvoiValeur
        {
            get
            {
                if (DateEnvoi.HasValue)
                {
                    // Uses DateTime.ToString() in the current culture, so the text depends on the
                    // thread's culture settings.
                    _dateEnvoiValeur = this.DateEnvoi.Value.ToString();
                }
                // With DateEnvoi null, this returns the last formatted text or null, not an empty
                // string.
                return _dateEnvoiValeur;
            }
            private set { _dateEnvoiValeur = value; }
        }

        public DateTime? DateTraitement { get; set; }

        public string DateTraitementValeur
        {
            get
            {
                if (DateTraitement.HasValue)
                {
                    // Formatted with the current culture, like DateEnvoiValeur.
                    _dateTraitementValeur = this.DateTraitement.Value.ToString();
                }
                return _dateTraitementValeur;
            }
            private set { _dateTraitementValeur = value; }
        }

        public List<ClbPieceJointe> pListePiecesJointes
        {
            get
            {
                if (_listePiecesJointes == null) _listePiecesJointes = new List<ClbPieceJointe>();
                // Every read calls OnPropertyChanged, even when the list already existed and
                // nothing changed.
                OnPropertyChanged("pListePiecesJointes");
                return _listePiecesJointes;
            }
        }

        /// <summary>
        /// Référence métier.
        /// </summary>
        public ReferenceMetier ReferenceMetier { get; set; }

        /// <summary>
        /// Login de l'utilisateur.
        /// </summary>
        public string LoginUtilisateur { get; set; }

        public bool EstUtilisateurEmetteur { get; set; }

        public string Param { get; set; }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur.
        /// </summary>
        public ClbMessage(ReferenceTechnique pReferenceTechnique, int pIdMessage, CLbEmetteurValeur pTypeEmetteur, string pTexte)
        {
            ReferenceTechnique = pReferenceTechnique;
            IdMessage = pIdMessage;
            TypeEmetteur = pTypeEmetteur;
            Texte = pTexte;
        }
        /// <summary>
        /// Constructeur.
        /// </summary>
        public ClbMessage(ReferenceTechnique pReferenceTechnique)
        {
            this.ReferenceTechnique = pReferenceTechnique;
        }
        /// <summary>
        /// Constructeur.
        /// </summary>
        public ClbMessage()
        {
        }
        #endregion

        /// <summary>
        /// Turns the absolute sender into the viewer's point of view. For example, TypeEmetteur
        /// ENTREPRISE with pEstCabinet true gives "Reçu" and EstEmetteur false. INCONNU leaves both
        /// values untouched.
        /// </summary>
        public void SynchroniserEmitionReception(bool pEstCabinet)
        {
            switch (this.TypeEmetteur)
            {
                case CLbEmetteurValeur.CABINET:
                    EmisOuRecus = pEstCabinet ? "Emis" : "Reçu";
                    EstEmetteur = pEstCabinet;
                    break;
                case CLbEmetteurValeur.ENTREPRISE:
                    EmisOuRecus = pEstCabinet ? "Reçu" : "Emis";
                    EstEmetteur = !pEstCabinet;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// INCONNU has no label attribute, unlike the two real senders.
    /// </summary>
    public enum CLbEmetteurValeur
    {
        INCONNU = -1,

        [ChaineEnum("Cabinet")]
        CABINET = 0,

        [ChaineEnum("Entreprise")]
        ENTREPRISE = 1,
    }

    /// <summary>
    /// INCONNU and TRANSFERT_SIMPLE carry no label, so only the three directed transfers have
    /// display text.
    /// </summary>
    public enum ClbTransfertValeur
    {
        INCONNU = -1,
        
        TRANSFERT_SIMPLE = 0,

        [ChaineEnum("Transfert entreprise vers le cabinet")]
        TRANSFERT_ENT_CAB = 1,

        [ChaineEnum("Transfert cabinet vers l'entreprise")]
        TRANSFERT_CAB_ENT = 2,

        [ChaineEnum("Transfert des écritures")]
        TRANSFERT_ECRITURES = 3
    }
}
