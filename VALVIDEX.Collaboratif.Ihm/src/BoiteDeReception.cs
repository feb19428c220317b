/*
 * Afficher builds the modal dialog, shows it, then disposes it, logging and displaying any
 * exception raised on the way. The constructor fills the reference header and calls
 * ChargerMessages, which fetches the reference's messages from the lazily created service, calls
 * SynchroniserEmitionReception on each with the cabinet flag, binds them to the grid and reselects
 * a message by id. A selection change refreshes the text pane, the attachment grid and the enabled
 * state of both action buttons. A reply reloads the list only when the reply dialog reports
 * success. Saving attachments remembers the chosen folder in user settings before fetching the
 * files.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VALVIDEX.Collaboratif.Ihm.Properties;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Collaboratif;

namespace VALVIDEX.Collaboratif.Ihm
{
    /// <summary>
    /// Boîte de réception des messages d'une référence : lecture, réponse et enregistrement des pièces jointes.
    /// </summary>
    public class BoiteDeReception : Form
    {
        private Dossier ReferenceCourante
        {
            get;
            set;
        }
        private Boolean EstCabinet
        {
            get;
            set;
        }
        private VALVIDEXBindingList<ClbMessage> ListeMessages
        {
            get;
            set;
        }

        #region service

        /// <summary>
        /// Stored as the base contract type and cast back in ServiceCollaboratif, so that cast
        /// relies on CreerContrat returning an ICollaboratifMetierContrat.
        /// </summary>
        private IMetierContratBase _serviceCollabortif;
        /// <summary>
        /// Service collaboratif, créé au premier usage.
        /// </summary>
        private ICollaboratifMetierContrat ServiceCollaboratif
        {
            get
            {
                // Created on the first read only; later reads within the same form reuse this
                // instance.
                if (_serviceCollabortif == null)
                {
                    _serviceCollabortif = MetierFabrique.CreerContrat<ICollaboratifMetierContrat>();
                }
                return (ICollaboratifMetierContrat)_serviceCollabortif;
            }
        }
        #endregion

        /// <summary>
        /// Affiche la boîte de réception des messages d'une référence.
        /// </summary>
        /// <param name="pReference">Référence dont on affiche les messages</param>
        /// <param name="pMessage">Message à sélectionner à l'ouverture (peut être null)</param>
        /// <param name="pEstCabinet">Vrai si la boîte est ouverte côté cabinet</param>
        public static void Afficher(Dossier pReference, ClbMessage pMessage, Boolean pEstCabinet)
        {
            try
            {
                // A form shown with ShowDialog is hidden rather than disposed on close, so the
                // using block releases it once the dialog returns.
                using (BoiteDeReception lBoite = new BoiteDeReception(pReference, pMessage, pEstCabinet))
                {
                    lBoite.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Errors raised while building the form, including the first ChargerMessages call,
                // are logged and shown here instead of reaching the caller.
                Loggers.Default.Error(ex, "BoiteDeReception.Afficher()");
                AfficheException.Afficher(ex);
            }
        }

        private BoiteDeReception(Dossier pReference, ClbMessage pMessage, Boolean pEstCabinet)
        {
            InitializeComponent();

            tbxReference.Text = String.Format("{0} - {1}", pReference.ReferenceMetier, pReference.Nom);
            ReferenceCourante = pReference;
            EstCabinet = pEstCabinet;

            // Columns are defined in the designer through DataPropertyName; turning generation off
            // stops binding from adding a column per property, and this must happen before
            // ChargerMessages sets the data source.
            dgvMessages.AutoGenerateColumns = false;
            dgvPiecesJointes.AutoGenerateColumns = false;
            // Without a message to preselect, 0 is passed, and only rows whose IdMessage equals it
            // get selected.
            ChargerMessages(pMessage != null ? pMessage.IdMessage : 0);
        }

        /// <summary>
        /// Recharge les messages de la référence et resélectionne le message demandé.
        /// </summary>
        /// <param name="pIdMessage">Identifiant du message à sélectionner</param>
        private void ChargerMessages(int pIdMessage)
        {
            // The list is fetched again on every call, so a reply just sent appears after the
            // reload.
            List<ClbMessage> lMessages = ServiceCollaboratif.RecupererMessages(Environnement.InfoCabinet, ReferenceCourante.ReferenceTechnique, null);
            foreach (ClbMessage lMessage in lMessages)
            {
                // Runs before binding, so the grid columns read each message after this call for
                // the current side.
                lMessage.SynchroniserEmitionReception(EstCabinet);
            }
            ListeMessages = new VALVIDEXBindingList<ClbMessage>(lMessages);
            dgvMessages.DataSource = ListeMessages;

            // The loop does not stop at a match: SelectRow is called for each row whose IdMessage
            // equals pIdMessage.
            for (int i = 0; i < dgvMessages.RowCount; i++)
            {
                if (((ClbMessage)dgvMessages.Rows[i].DataBoundItem).IdMessage == pIdMessage)
                {
                    dgvMessages.SelectRow(i);
                }
            }
            // Called directly so the text and attachments refresh even when binding raised no
            // SelectionChanged; the handler never reads its arguments, so passing null is
            // harmless.
            dgvMessages_SelectionChanged(null, null);
        }

        /// <summary>
        /// Message sélectionné dans la liste, ou null.
        /// </summary>
        private ClbMessage MessageSelectionne
        {
            get
            {
                // Null unless exactly one row is selected, so the handlers below treat no
                // selection as no message.
                return dgvMessages.SelectedRows.Count == 1 ? dgvMessages.SelectedRows[0].DataBoundItem as ClbMessage : null;
            }
        }

        private void dgvMessages_SelectionChanged(object sender, EventArgs e)
        {
            ClbMessage lMessage = MessageSelectionne;

            // Both panes are cleared first, so a previous message's text and attachments never
            // stay visible once the selection empties.
            rtbxMessage.Clear();
            dgvPiecesJointes.DataSource = null;
            btnRepondre.Enabled = lMessage != null;
            // Enabled only for a message that has at least one attachment, which is why
            // btnEnregistrerPieces_Click can read MessageSelectionne without a null check.
            btnEnregistrerPieces.Enabled = lMessage != null && lMessage.pListePiecesJointes.Count > 0;
            if (lMessage == null)
            {
                return;
            }

            // Texte is loaded as RTF; the RichTextBox throws when the string is not valid RTF.
            rtbxMessage.Rtf = lMessage.Texte;
            dgvPiecesJointes.DataSource = new VALVIDEXBindingList<ClbPieceJointe>(lMessage.pListePiecesJointes);
        }

        private void btnRepondre_Click(object sender, EventArgs e)
        {
            ClbMessage lMessage = MessageSelectionne;
            // The button is enabled only while a message is selected, so lMessage is set here; the
            // list reloads only when the reply dialog returns true.
            if (EnvoyerMessage.Afficher(ReferenceCourante, Environnement.UtilisateurCourant, lMessage, EstCabinet))
            {
                // Reselects the message that was answered, not the newly sent reply.
                ChargerMessages(lMessage.IdMessage);
            }
        }

        /// <summary>
        /// Enregistre les pièces jointes du message dans le dossier choisi, retenu pour la fois suivante.
        /// </summary>
        private void btnEnregistrerPieces_Click(object sender, EventArgs e)
        {
            // The picker opens on the last saved destination.
            fbdDestination.SelectedPath = Settings.Default.DestinationPiecesJointes;
            if (fbdDestination.ShowDialog() == DialogResult.OK)
            {
                Settings.Default.DestinationPiecesJointes = fbdDestination.SelectedPath;
                // The folder is saved before the download, so it is kept even if fetching the
                // attachments fails.
                Settings.Default.Save();

                // MessageSelectionne is read again after the folder dialog closes, and its whole
                // attachment list goes to the chosen folder.
                ServiceCollaboratif.RecupererListeFluxPieceJointe(Environnement.InfoCabinet, fbdDestination.SelectedPath, MessageSelectionne.pListePiecesJointes);
            }
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbxReference = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.dgvMessages = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
            this.ColSens = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColObjet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbxMessage = new System.Windows.Forms.GroupBox();
            this.rtbxMessage = new System.Windows.Forms.RichTextBox();
            this.gbxPiecesJointes = new System.Windows.Forms.GroupBox();
            this.dgvPiecesJointes = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
            this.ColNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnEnregistrerPieces = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnRepondre = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnFermer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.fbdDestination = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMessages)).BeginInit();
            this.gbxMessage.SuspendLayout();
            this.gbxPiecesJointes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPiecesJointes)).BeginInit();
            this.SuspendLayout();
            // 
            // tbxReference
            // 
            this.tbxReference.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxReference.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbxReference.Name = "tbxReference";
            this.tbxReference.ReadOnly = true;
            this.tbxReference.TabStop = false;
            // 
            // dgvMessages
            // 
            this.dgvMessages.AllowUserToAddRows = false;
            this.dgvMessages.AllowUserToDeleteRows = false;
            this.dgvMessages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMessages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSens,
            this.ColDate,
            this.ColDe,
            this.ColObjet});
            this.dgvMessages.Location = new System.Drawing.Point(1, 24);
            this.dgvMessages.MultiSelect = false;
            this.dgvMessages.Name = "dgvMessages";
            this.dgvMessages.ReadOnly = true;
            this.dgvMessages.RowHeadersVisible = false;
            this.dgvMessages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMessages.Size = new System.Drawing.Size(793, 180);
            this.dgvMessages.TabIndex = 0;
            this.dgvMessages.SelectionChanged += new System.EventHandler(this.dgvMessages_SelectionChanged);
            // 
            // ColSens
            // 
            this.ColSens.DataPropertyName = "EmisOuRecus";
            this.ColSens.HeaderText = "";
            this.ColSens.Name = "ColSens";
            this.ColSens.Width = 60;
            // 
            // ColDate
            // 
            this.ColDate.DataPropertyName = "DateEnvoiValeur";
            this.ColDate.HeaderText = "Date";
            this.ColDate.Name = "ColDate";
            this.ColDate.Width = 120;
            // 
            // ColDe
            // 
            this.ColDe.DataPropertyName = "LoginUtilisateur";
            this.ColDe.HeaderText = "De";
            this.ColDe.Name = "ColDe";
            // 
            // ColObjet
            // 
            this.ColObjet.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColObjet.DataPropertyName = "Objet";
            this.ColObjet.HeaderText = "Objet";
            this.ColObjet.Name = "ColObjet";
            // 
            // gbxMessage
            // 
            this.gbxMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxMessage.Controls.Add(this.rtbxMessage);
            this.gbxMessage.Location = new System.Drawing.Point(1, 210);
            this.gbxMessage.Name = "gbxMessage";
            this.gbxMessage.Padding = new System.Windows.Forms.Padding(1);
            this.gbxMessage.Size = new System.Drawing.Size(793, 180);
            this.gbxMessage.TabIndex = 1;
            this.gbxMessage.TabStop = false;
            this.gbxMessage.Text = "Texte du message";
            // 
            // rtbxMessage
            // 
            this.rtbxMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbxMessage.Name = "rtbxMessage";
            this.rtbxMessage.ReadOnly = true;
            this.rtbxMessage.TabIndex = 0;
            // 
            // gbxPiecesJointes
            // 
            this.gbxPiecesJointes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxPiecesJointes.Controls.Add(this.dgvPiecesJointes);
            this.gbxPiecesJointes.Location = new System.Drawing.Point(1, 396);
            this.gbxPiecesJointes.Name = "gbxPiecesJointes";
            this.gbxPiecesJointes.Padding = new System.Windows.Forms.Padding(1);
            this.gbxPiecesJointes.Size = new System.Drawing.Size(793, 100);
            this.gbxPiecesJointes.TabIndex = 2;
            this.gbxPiecesJointes.TabStop = false;
            this.gbxPiecesJointes.Text = "Pièces jointes";
            // 
            // dgvPiecesJointes
            // 
            this.dgvPiecesJointes.AllowUserToAddRows = false;
            this.dgvPiecesJointes.AllowUserToDeleteRows = false;
            this.dgvPiecesJointes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNom});
            this.dgvPiecesJointes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPiecesJointes.Name = "dgvPiecesJointes";
            this.dgvPiecesJointes.ReadOnly = true;
            this.dgvPiecesJointes.RowHeadersVisible = false;
            this.dgvPiecesJointes.TabIndex = 0;
            // 
            // ColNom
            // 
            this.ColNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColNom.DataPropertyName = "NomCourt";
            this.ColNom.HeaderText = "Fichiers";
            this.ColNom.Name = "ColNom";
            // 
            // btnEnregistrerPieces
            // 
            this.btnEnregistrerPieces.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Enregistrer;
            this.btnEnregistrerPieces.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEnregistrerPieces.Location = new System.Drawing.Point(4, 505);
            this.btnEnregistrerPieces.Name = "btnEnregistrerPieces";
            this.btnEnregistrerPieces.Size = new System.Drawing.Size(180, 23);
            this.btnEnregistrerPieces.TabIndex = 3;
            this.btnEnregistrerPieces.Text = "&Enregistrer les pièces jointes";
            this.btnEnregistrerPieces.Click += new System.EventHandler(this.btnEnregistrerPieces_Click);
            // 
            // btnRepondre
            // 
            this.btnRepondre.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.eMail;
            this.btnRepondre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepondre.Location = new System.Drawing.Point(615, 505);
            this.btnRepondre.Name = "btnRepondre";
            this.btnRepondre.Size = new System.Drawing.Size(83, 23);
            this.btnRepondre.TabIndex = 4;
            this.btnRepondre.Text = "&Répondre";
            this.btnRepondre.Click += new System.EventHandler(this.btnRepondre_Click);
            // 
            // btnFermer
            // 
            this.btnFermer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Fermer;
            this.btnFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFermer.Location = new System.Drawing.Point(704, 505);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(83, 23);
            this.btnFermer.TabIndex = 5;
            this.btnFermer.Text = "&Fermer";
            // 
            // BoiteDeReception
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnFermer;
            this.ClientSize = new System.Drawing.Size(795, 537);
            this.Controls.Add(this.btnFermer);
            this.Controls.Add(this.btnRepondre);
            this.Controls.Add(this.btnEnregistrerPieces);
            this.Controls.Add(this.gbxPiecesJointes);
            this.Controls.Add(this.gbxMessage);
            this.Controls.Add(this.dgvMessages);
            this.Controls.Add(this.tbxReference);
            this.MinimumSize = new System.Drawing.Size(500, 500);
            this.Name = "BoiteDeReception";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Boîte de réception";
            ((System.ComponentModel.ISupportInitialize)(this.dgvMessages)).EndInit();
            this.gbxMessage.ResumeLayout(false);
            this.gbxPiecesJointes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPiecesJointes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Every control below is created and laid out in InitializeComponent, which the
        /// constructor calls before touching any of them.
        /// </summary>
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxReference;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView dgvMessages;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSens;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDe;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColObjet;
        private System.Windows.Forms.GroupBox gbxMessage;
        private System.Windows.Forms.RichTextBox rtbxMessage;
        private System.Windows.Forms.GroupBox gbxPiecesJointes;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView dgvPiecesJointes;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNom;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnEnregistrerPieces;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnRepondre;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnFermer;
        /// <summary>
        /// Reused for every save; SelectedPath is reset from the settings before each display.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog fbdDestination;

        #endregion
    }
}
