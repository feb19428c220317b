/*
 * Modal form that shows one Utilisateur's login, names, e-mail and phone. On OK it writes the
 * fields back into that same object and saves it through the rights service. The static Afficher
 * builds and shows the form, and returns true only when btnOK_Click has stored the user and set
 * DialogResult to OK; Annuler, Escape, an exception or closing after a failed save all return
 * false. An Identifiant of 0 leads to insertion, which writes the new identifier back into the
 * object; any other value leads to modification. In read-only mode the fields cannot be edited and
 * OK is hidden, so nothing can be saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Droits.Ihm
{
    /// <summary>
    /// Fiche d'un utilisateur : création ou modification, enregistrée par le service Droits.
    /// </summary>
    public class MaFiche : VALVIDEX.Framework.Win.Composants.VALVIDEXForm
    {
        #region Variables

        private Utilisateur _utilisateur;
        private IDroitsMetierContrat _serviceDroits;

        /// <summary>
        /// Created on first use, so a form opened read-only never builds the service.
        /// </summary>
        private IDroitsMetierContrat ServiceDroits
        {
            get
            {
                if (_serviceDroits == null)
                    _serviceDroits = MetierFabrique.CreerContrat<IDroitsMetierContrat>();

                return _serviceDroits;
            }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        private MaFiche(Utilisateur pUtilisateur, bool pLectureSeule)
        {
            _utilisateur = pUtilisateur;
            // InitializeComponent must run before the text boxes are filled, since it creates
            // them.
            this.InitializeComponent();

            this.tbxLogin.Text = pUtilisateur.Login;
            this.tbxNom.Text = pUtilisateur.Nom;
            this.tbxPrenom.Text = pUtilisateur.Prenom;
            this.tbxEMail.Text = pUtilisateur.EMail;
            this.tbxTelephone.Text = pUtilisateur.Telephone;

            // The password boxes start empty in every mode; only the other fields are loaded from
            // the user.
            this.tbxLogin.ReadOnly = this.tbxNom.ReadOnly = this.tbxPrenom.ReadOnly = this.tbxEMail.ReadOnly
                = this.tbxTelephone.ReadOnly = this.tbxMotDePasse.ReadOnly = this.tbxConfirmation.ReadOnly = pLectureSeule;
            this.btnOK.Visible = !pLectureSeule;
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Affiche la fiche de l'utilisateur ; l'utilisateur est créé (Identifiant à 0) ou modifié à la validation.
        /// </summary>
        /// <param name="pUtilisateur">Utilisateur affiché, mis à jour à la validation</param>
        /// <param name="pLectureSeule">Vrai pour une simple consultation</param>
        /// <returns>Vrai si la fiche a été enregistrée</returns>
        public static bool Afficher(Utilisateur pUtilisateur, bool pLectureSeule)
        {
            // Stays false if the constructor or the dialog throws, so callers such as
            // ListeUtilisateurs do not reload after an error.
            bool vOk = false;

            try
            {
                using (MaFiche vFiche = new MaFiche(pUtilisateur, pLectureSeule))
                {
                    vOk = vFiche.ShowDialog() == DialogResult.OK;
                }
            }
            catch (Exception vEx)
            {
                Loggers.Default.Error(vEx, "MaFiche.Afficher({0}, {1})", pUtilisateur, pLectureSeule);
                AfficheException.Afficher(vEx);
            }

            return vOk;
        }

        #endregion

        #region Evenements

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The checks run in order and stop at the first failure, leaving the form open for
                // correction: a login is required, the two password boxes must match, and a new
                // user needs a password. For example, a new user with both password boxes empty
                // passes the match check but is stopped by the third check; an existing user with
                // both empty passes all three.
                if (string.IsNullOrEmpty(this.tbxLogin.Text))
                {
                    MessageOutil.VALVIDEXAttention("Veuillez saisir un login.");
                    return;
                }

                if (this.tbxMotDePasse.Text != this.tbxConfirmation.Text)
                {
                    MessageOutil.VALVIDEXAttention("La confirmation ne correspond pas au mot de passe.");
                    return;
                }

                if (_utilisateur.Identifiant == 0 && string.IsNullOrEmpty(this.tbxMotDePasse.Text))
                {
                    MessageOutil.VALVIDEXAttention("Veuillez saisir un mot de passe.");
                    return;
                }

                // The fields are copied into the caller's object before the service call, so they
                // stay changed even if the save below fails.
                _utilisateur.Login = this.tbxLogin.Text;
                _utilisateur.Nom = this.tbxNom.Text;
                _utilisateur.Prenom = this.tbxPrenom.Text;
                _utilisateur.EMail = this.tbxEMail.Text;
                _utilisateur.Telephone = this.tbxTelephone.Text;

                // Un mot de passe vide laisse celui enregistré inchangé.
                string vMotDePasseMd5 = string.IsNullOrEmpty(this.tbxMotDePasse.Text) ? string.Empty : VALVIDEX.Framework.Commun.Outils.CryptageOutil.CalculerMd5(this.tbxMotDePasse.Text);

                // An Identifiant of 0 marks a user that is not yet stored.
                if (_utilisateur.Identifiant == 0)
                {
                    int vIdentifiant;
                    // Un utilisateur externe est rattaché au dossier courant.
                    ReferenceTechnique vReferenceTechnique = _utilisateur.Externe && Environnement.DossierCourant != null ? Environnement.DossierCourant.ReferenceTechnique : new ReferenceTechnique(string.Empty);
                    // If this fails, Identifiant stays 0, so pressing OK again retries an
                    // insertion.
                    if (!ServiceDroits.Inserer(Environnement.InfoCabinet, _utilisateur, vReferenceTechnique, vMotDePasseMd5, string.Empty, out vIdentifiant))
                    {
                        MessageOutil.VALVIDEXAttention("L'utilisateur n'a pas pu être créé.");
                        return;
                    }
                    // The caller's object gets the new identifier, so a later Afficher on that
                    // object takes the modification path.
                    _utilisateur.Identifiant = vIdentifiant;
                }
                else if (!ServiceDroits.Modifier(Environnement.InfoCabinet, _utilisateur, vMotDePasseMd5, string.Empty))
                {
                    MessageOutil.VALVIDEXAttention("L'utilisateur n'a pas pu être modifié.");
                    return;
                }

                // Posé seulement une fois enregistré : Mono ferme la fenêtre dès que son DialogResult est posé.
                DialogResult = DialogResult.OK;
            }
            catch (Exception vEx)
            {
                Loggers.Default.Error(vEx, "MaFiche.btnOK_Click()");
                AfficheException.Afficher(vEx);
            }
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private VALVIDEXButton btnOK;
        private VALVIDEXButton btnAnnuler;
        private VALVIDEXLabel lblLogin;
        private VALVIDEXLabel lblNom;
        private VALVIDEXLabel lblPrenom;
        private VALVIDEXLabel lblEMail;
        private VALVIDEXLabel lblTelephone;
        private VALVIDEXLabel lblMotDePasse;
        private VALVIDEXLabel lblConfirmation;
        private VALVIDEXTextBox tbxLogin;
        private VALVIDEXTextBox tbxNom;
        private VALVIDEXTextBox tbxPrenom;
        private VALVIDEXTextBox tbxEMail;
        private VALVIDEXTextBox tbxTelephone;
        private VALVIDEXTextBox tbxMotDePasse;
        private VALVIDEXTextBox tbxConfirmation;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The seven label and text-box pairs are laid out in a loop, 26 pixels apart. Pair i has
        /// its label at y 15+26i and its field at y 12+26i, so the last pair (i=6) sits at 171 and
        /// 168, and the buttons at 200 stay below it. The fields get tab indexes 0 to 6, OK gets 7
        /// and Annuler 8.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new VALVIDEXButton();
            this.btnAnnuler = new VALVIDEXButton();
            this.lblLogin = new VALVIDEXLabel();
            this.lblNom = new VALVIDEXLabel();
            this.lblPrenom = new VALVIDEXLabel();
            this.lblEMail = new VALVIDEXLabel();
            this.lblTelephone = new VALVIDEXLabel();
            this.lblMotDePasse = new VALVIDEXLabel();
            this.lblConfirmation = new VALVIDEXLabel();
            this.tbxLogin = new VALVIDEXTextBox();
            this.tbxNom = new VALVIDEXTextBox();
            this.tbxPrenom = new VALVIDEXTextBox();
            this.tbxEMail = new VALVIDEXTextBox();
            this.tbxTelephone = new VALVIDEXTextBox();
            this.tbxMotDePasse = new VALVIDEXTextBox();
            this.tbxConfirmation = new VALVIDEXTextBox();
            this.SuspendLayout();
            // 
            // labels
            // 
            VALVIDEXLabel[] vLabels = { this.lblLogin, this.lblNom, this.lblPrenom, this.lblEMail, this.lblTelephone, this.lblMotDePasse, this.lblConfirmation };
            string[] vTextes = { "Login", "Nom", "Prénom", "E-mail", "Téléphone", "Mot de passe", "Confirmation" };
            VALVIDEXTextBox[] vChamps = { this.tbxLogin, this.tbxNom, this.tbxPrenom, this.tbxEMail, this.tbxTelephone, this.tbxMotDePasse, this.tbxConfirmation };
            for (int i = 0; i < vLabels.Length; i++)
            {
                vLabels[i].AutoSize = true;
                vLabels[i].Location = new Point(12, 15 + i * 26);
                vLabels[i].Text = vTextes[i];
                vChamps[i].Location = new Point(100, 12 + i * 26);
                vChamps[i].Size = new Size(251, 20);
                vChamps[i].TabIndex = i;
                this.Controls.Add(vLabels[i]);
                this.Controls.Add(vChamps[i]);
            }
            this.tbxMotDePasse.UseSystemPasswordChar = true;
            this.tbxConfirmation.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            this.btnOK.Action = ImagesActions.TypeActionValeur.OK;
            this.btnOK.ImageIndex = 3;
            this.btnOK.Location = new Point(195, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Action = ImagesActions.TypeActionValeur.Annuler;
            this.btnAnnuler.DialogResult = DialogResult.Cancel;
            this.btnAnnuler.ImageIndex = 1;
            this.btnAnnuler.Location = new Point(276, 200);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new Size(75, 23);
            this.btnAnnuler.TabIndex = 8;
            this.btnAnnuler.Text = "&Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // MaFiche
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new Size(364, 235);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MaFiche";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Fiche utilisateur";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
