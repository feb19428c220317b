/*
 * Dialog that edits the JeDeclare accounts and the retrieval time of the current firm; every
 * service call passes Environnement.InfoCabinet. Each account action calls the service contract at
 * once and then Recharger, which rebinds the list to what the service returns, so nothing waits
 * for OK. The time is read once when the dialog opens and written only by OK. Annuler therefore
 * discards a changed time but not account changes already made.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.JeDeclare;
using VALVIDEX.Global.Metier.Modeles.JeDeclare;

namespace VALVIDEX.JeDeclare.Ihm
{
    /// <summary>
    /// Paramétrage du service web JeDeclare : comptes JeDeclare du cabinet et heure de récupération,
    /// enregistrés par le service JeDeclare.
    /// </summary>
    public class ParametrageJeDeclare : VALVIDEXForm
    {
        #region Variables

        /// <summary>
        /// Contract created once in the constructor; every read and write of this dialog goes
        /// through it.
        /// </summary>
        private IJeDeclareMetierContrat _serviceJeDeclare;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        private ParametrageJeDeclare()
        {
            this.InitializeComponent();
            _serviceJeDeclare = MetierFabrique.CreerContrat<IJeDeclareMetierContrat>();

            DateTime? vHeure;
            // The stored time is applied only when the call succeeds and returns a value;
            // otherwise the picker keeps the value it had after InitializeComponent.
            if (_serviceJeDeclare.DonnerHeureDeRecuperation(Environnement.InfoCabinet, out vHeure) && vHeure.HasValue)
                this.dtpHeure.Value = vHeure.Value;

            this.Recharger();
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Affiche le paramétrage JeDeclare.
        /// </summary>
        public static void Afficher()
        {
            // The constructor is private, so this is the only way to open the dialog; the using
            // block disposes it once ShowDialog returns.
            using (ParametrageJeDeclare vFenetre = new ParametrageJeDeclare())
            {
                vFenetre.ShowDialog();
            }
        }

        /// <summary>
        /// Relit les comptes depuis le service.
        /// </summary>
        private void Recharger()
        {
            List<AuthentificationJedeclare> vComptes;
            // The returned flag is not read; vComptes is bound as it is, replacing the previous
            // binding and its selection.
            _serviceJeDeclare.RecupererComptesJedeclare(Environnement.InfoCabinet, out vComptes);
            this.lstComptes.DataSource = vComptes;
        }

        #endregion

        #region Evenements

        private void lstComptes_SelectedIndexChanged(object sender, EventArgs e)
        {
            AuthentificationJedeclare vCompte = this.lstComptes.SelectedItem as AuthentificationJedeclare;
            // A selection that is not an account leaves both text boxes with their previous text.
            if (vCompte != null)
            {
                this.tbxLogin.Text = vCompte.Login;
                this.tbxMotDePasse.Text = vCompte.MotDePasse;
            }
        }

        private void btnAjouter_Click(object sender, EventArgs e)
        {
            try
            {
                int vIdCompte;
                // The new account is sent with id 0; the service reports success and hands back
                // the id it assigned through vIdCompte.
                if (!_serviceJeDeclare.InsererCompteJedeclare(Environnement.InfoCabinet, new AuthentificationJedeclare(0, this.tbxLogin.Text, this.tbxMotDePasse.Text), out vIdCompte))
                    MessageOutil.VALVIDEXAttention("Le compte n'a pas pu être ajouté.");
                this.Recharger();
            }
            catch (Exception vEx)
            {
                Loggers.Default.Error(vEx, "ParametrageJeDeclare.btnAjouter_Click()");
                AfficheException.Afficher(vEx);
            }
        }

        private void btnModifier_Click(object sender, EventArgs e)
        {
            try
            {
                AuthentificationJedeclare vCompte = this.lstComptes.SelectedItem as AuthentificationJedeclare;
                if (vCompte == null)
                    return;
                // The bound account object is edited in place and then sent whole. Recharger runs
                // after either a true or a false result, replacing the edited object with the
                // service's data.
                vCompte.Login = this.tbxLogin.Text;
                vCompte.MotDePasse = this.tbxMotDePasse.Text;
                if (!_serviceJeDeclare.ModifierCompteJedeclare(Environnement.InfoCabinet, vCompte))
                    MessageOutil.VALVIDEXAttention("Le compte n'a pas pu être modifié.");
                this.Recharger();
            }
            catch (Exception vEx)
            {
                Loggers.Default.Error(vEx, "ParametrageJeDeclare.btnModifier_Click()");
                AfficheException.Afficher(vEx);
            }
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            try
            {
                AuthentificationJedeclare vCompte = this.lstComptes.SelectedItem as AuthentificationJedeclare;
                if (vCompte == null)
                    return;
                if (!_serviceJeDeclare.SupprimerCompteJedeclare(Environnement.InfoCabinet, vCompte.Id))
                    MessageOutil.VALVIDEXAttention("Le compte n'a pas pu être supprimé.");
                this.Recharger();
            }
            catch (Exception vEx)
            {
                Loggers.Default.Error(vEx, "ParametrageJeDeclare.btnSupprimer_Click()");
                AfficheException.Afficher(vEx);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_serviceJeDeclare.EnregistrerParametrageHeureDeRecuperation(Environnement.InfoCabinet, this.dtpHeure.Value))
                {
                    MessageOutil.VALVIDEXAttention("L'heure de récupération n'a pas pu être enregistrée.");
                    // btnOK carries DialogResult.OK, which the button sets on the form before this
                    // handler runs; resetting it to None keeps the dialog open, both here and
                    // after an exception, so the user can retry or cancel.
                    DialogResult = DialogResult.None;
                }
            }
            catch (Exception vEx)
            {
                Loggers.Default.Error(vEx, "ParametrageJeDeclare.btnOK_Click()");
                AfficheException.Afficher(vEx);
                DialogResult = DialogResult.None;
            }
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private VALVIDEXListBox lstComptes;
        private VALVIDEXLabel lblLogin;
        private VALVIDEXLabel lblMotDePasse;
        private VALVIDEXLabel lblHeure;
        private VALVIDEXTextBox tbxLogin;
        private VALVIDEXTextBox tbxMotDePasse;
        private VALVIDEXDateTimePicker dtpHeure;
        private VALVIDEXButton btnAjouter;
        private VALVIDEXButton btnModifier;
        private VALVIDEXButton btnSupprimer;
        private VALVIDEXButton btnOK;
        private VALVIDEXButton btnAnnuler;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The two loops build rows from parallel arrays, so each entry belongs at the same index
        /// in every array. Rows sit 26 pixels apart, with 30 more before the third, which leaves
        /// the band at y 167 for the account buttons: the time label lands at 118 + 2*26 + 30 = 200
        /// and its picker at 197. Tab order runs list 0, fields 1 to 3, account buttons 4 to 6, OK
        /// 7, Annuler 8.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstComptes = new VALVIDEXListBox();
            this.lblLogin = new VALVIDEXLabel();
            this.lblMotDePasse = new VALVIDEXLabel();
            this.lblHeure = new VALVIDEXLabel();
            this.tbxLogin = new VALVIDEXTextBox();
            this.tbxMotDePasse = new VALVIDEXTextBox();
            this.dtpHeure = new VALVIDEXDateTimePicker();
            this.btnAjouter = new VALVIDEXButton();
            this.btnModifier = new VALVIDEXButton();
            this.btnSupprimer = new VALVIDEXButton();
            this.btnOK = new VALVIDEXButton();
            this.btnAnnuler = new VALVIDEXButton();
            this.SuspendLayout();
            // 
            // lstComptes
            // 
            this.lstComptes.Location = new Point(12, 12);
            this.lstComptes.Name = "lstComptes";
            this.lstComptes.Size = new Size(339, 95);
            this.lstComptes.TabIndex = 0;
            this.lstComptes.SelectedIndexChanged += new EventHandler(this.lstComptes_SelectedIndexChanged);
            // 
            // labels et champs
            // 
            VALVIDEXLabel[] vLabels = { this.lblLogin, this.lblMotDePasse, this.lblHeure };
            string[] vTextes = { "Login", "Mot de passe", "Heure de récupération" };
            Control[] vChamps = { this.tbxLogin, this.tbxMotDePasse, this.dtpHeure };
            for (int i = 0; i < vLabels.Length; i++)
            {
                vLabels[i].AutoSize = true;
                vLabels[i].Location = new Point(12, 118 + i * 26 + (i == 2 ? 30 : 0));
                vLabels[i].Text = vTextes[i];
                vChamps[i].Location = new Point(140, 115 + i * 26 + (i == 2 ? 30 : 0));
                vChamps[i].Size = new Size(211, 20);
                vChamps[i].TabIndex = i + 1;
                this.Controls.Add(vLabels[i]);
                this.Controls.Add(vChamps[i]);
            }
            this.tbxMotDePasse.UseSystemPasswordChar = true;
            this.dtpHeure.Format = DateTimePickerFormat.Time;
            this.dtpHeure.ShowUpDown = true;
            // 
            // btnAjouter, btnModifier, btnSupprimer
            // 
            VALVIDEXButton[] vBoutons = { this.btnAjouter, this.btnModifier, this.btnSupprimer };
            ImagesActions.TypeActionValeur[] vActions = { ImagesActions.TypeActionValeur.Ajouter, ImagesActions.TypeActionValeur.Modifier, ImagesActions.TypeActionValeur.Supprimer };
            string[] vNoms = { "btnAjouter", "btnModifier", "btnSupprimer" };
            string[] vLibelles = { "A&jouter", "&Modifier", "&Supprimer" };
            EventHandler[] vClics = { this.btnAjouter_Click, this.btnModifier_Click, this.btnSupprimer_Click };
            for (int i = 0; i < vBoutons.Length; i++)
            {
                vBoutons[i].Action = vActions[i];
                vBoutons[i].Location = new Point(114 + i * 81, 167);
                vBoutons[i].Name = vNoms[i];
                vBoutons[i].Size = new Size(75, 23);
                vBoutons[i].TabIndex = 4 + i;
                vBoutons[i].Text = vLibelles[i];
                vBoutons[i].UseVisualStyleBackColor = true;
                vBoutons[i].Click += vClics[i];
                this.Controls.Add(vBoutons[i]);
            }
            // 
            // btnOK
            // 
            this.btnOK.Action = ImagesActions.TypeActionValeur.OK;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(195, 235);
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
            this.btnAnnuler.Location = new Point(276, 235);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new Size(75, 23);
            this.btnAnnuler.TabIndex = 8;
            this.btnAnnuler.Text = "&Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // ParametrageJeDeclare
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new Size(364, 270);
            this.Controls.Add(this.lstComptes);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParametrageJeDeclare";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Paramétrage JeDeclare";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
