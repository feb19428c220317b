/*
 * Describes a file attached to a message, plus a mail recipient record compared by user id. NomGed
 * builds a storage path "<reference name>/Messages/<message id>/<short name>" once and caches it.
 * ReferenceTechnique and NomCourt must therefore be set before the first read, and IdMessage
 * should be too. The first constructor leaves IdMessage at 0 and derives NomCourt from the full
 * path. The second constructor takes stored ids and a short name.
 */
using System;
using System.IO;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.Collaboratif
{/// <summary>
    /// <b>Description&nbsp;:</b><br />
    /// Modèle de pièces jointes liées à un message.<br />
    /// </summary>
    [Serializable]
    public class ClbPieceJointe
    {
        #region Variables

        string _nomGed;
        #endregion

        #region Proprietes

        public string NomGed
        {
            get
            {
                // The path is built only when no value is cached. Later changes to IdMessage or
                // NomCourt are ignored unless NomGed is reset to null or empty. Example: Nom
                // "REF1", IdMessage 42 and NomCourt "a.pdf" give REF1/Messages/42/a.pdf with the
                // platform separator.
                if (string.IsNullOrEmpty(_nomGed))
                {
                    _nomGed = Path.Combine(Path.Combine(ReferenceTechnique.Nom, "Messages"),
                                           Path.Combine(IdMessage.ToString(), NomCourt));
                }
                return _nomGed;
            }
            set { _nomGed = value; }
        }

        public int Id { get; set; }

        public int IdMessage { get; set; }

        public ReferenceTechnique ReferenceTechnique { get; set; }

        public string NomComplet { get; set; }

        public string NomCourt { get; set; }

        public RemotingStream FluxPieceJointe { get; set; }
        
        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="pNomComplet">Nom complet du fichier.</param>
        public ClbPieceJointe(ReferenceTechnique pReferenceTechnique, string pNomComplet)
        {
            this.NomComplet = pNomComplet;
            // Keeps only the file name part, e.g. "C:\\tmp\\a.pdf" gives "a.pdf" on Windows.
            this.NomCourt = Path.GetFileName(pNomComplet);
            this.ReferenceTechnique = pReferenceTechnique;
        }

        /// <summary>
        /// Leaves NomComplet null, so this form carries no local path.
        /// </summary>
        public ClbPieceJointe(int pId, int pIdMessage, ReferenceTechnique pReferenceTechnique, string pNomCourt)
        {
            Id = pId;
            IdMessage = pIdMessage;
            ReferenceTechnique = pReferenceTechnique;
            NomCourt = pNomCourt;
        }
        #endregion

    }

    /// <summary>
    /// <b>Description&nbsp;:</b><br />
    /// Classe regroupant les informations d'un destinataire de mail.<br />
    /// </summary>
    [Serializable]
    public class ClbMailInfos_Utilisateur : ClbMailInfos, IEquatable<ClbMailInfos_Utilisateur>
    {
        #region Proprietes

        public int ID_Utilisateur { get; set; }

        public string Login { get; set; }

        public string EMail { get; set; }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Name parts are handed to the ClbMailInfos base constructor.
        /// </summary>
        public ClbMailInfos_Utilisateur(int pID_Utilisateur, string pLogin, string pNom, string pPrenom, string pEMail)
            : base(pNom, pPrenom)
        {
            this.ID_Utilisateur = pID_Utilisateur;
            this.Login = pLogin;
            this.EMail = pEMail;
        }
        #endregion

        #region IEquatable<ClbMailInfos_Utilisateur> Membres

        /// <summary>
        /// Permet de comparer l'ID Utilisateur des infos mail.
        /// </summary>
        public bool Equals(ClbMailInfos_Utilisateur other)
        {
            // Only the user id is compared, so two records with the same ID_Utilisateur but
            // different e-mails count as equal.
            if (other == null) return false;
            return this.ID_Utilisateur.Equals(other.ID_Utilisateur);
        }

        #endregion
    }
}
