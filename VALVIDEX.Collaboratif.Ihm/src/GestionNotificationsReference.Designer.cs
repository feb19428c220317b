namespace VALVIDEX.Collaboratif.Ihm
{
  partial class GestionNotificationsReference
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle styleEntetes = new System.Windows.Forms.DataGridViewCellStyle();
      this.gpxUtilisateur = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
      this.dgvUtilisateurs = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
      this.col_selection = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.col_ReferenceMetier = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.col_nomREF = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.col_prenomREF = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.col_EMail = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.lblTexteInfo = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
      this.btnAnnuler = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
      this.btnValider = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
      this.btnGestionUtilisateurs = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
      this.tbxRechercheEMail = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
      this.tbxRecherchePrenom = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
      this.tbxRechercheNom = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
      this.tbxRechercheLogin = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
      this.gpxUtilisateur.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvUtilisateurs)).BeginInit();
      this.SuspendLayout();
      // 
      // gpxUtilisateur
      // 
      this.gpxUtilisateur.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.gpxUtilisateur.Controls.Add(this.dgvUtilisateurs);
      this.gpxUtilisateur.Location = new System.Drawing.Point(12, 49);
      this.gpxUtilisateur.Name = "gpxUtilisateur";
      this.gpxUtilisateur.Size = new System.Drawing.Size(579, 372);
      this.gpxUtilisateur.TabIndex = 5;
      this.gpxUtilisateur.TabStop = false;
      this.gpxUtilisateur.Text = "Liste des utilisateurs internes";
      // 
      // dgvUtilisateurs
      // 
      this.dgvUtilisateurs.AllowUserToAddRows = false;
      styleEntetes.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      styleEntetes.BackColor = System.Drawing.SystemColors.Control;
      styleEntetes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      styleEntetes.ForeColor = System.Drawing.SystemColors.WindowText;
      styleEntetes.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      styleEntetes.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      styleEntetes.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvUtilisateurs.ColumnHeadersDefaultCellStyle = styleEntetes;
      this.dgvUtilisateurs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvUtilisateurs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_selection,
            this.col_ReferenceMetier,
            this.col_nomREF,
            this.col_prenomREF,
            this.col_EMail});
      this.dgvUtilisateurs.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvUtilisateurs.Location = new System.Drawing.Point(3, 16);
      this.dgvUtilisateurs.Name = "dgvUtilisateurs";
      this.dgvUtilisateurs.RowHeadersVisible = false;
      this.dgvUtilisateurs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvUtilisateurs.Size = new System.Drawing.Size(573, 353);
      this.dgvUtilisateurs.TabIndex = 2;
      this.dgvUtilisateurs.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvUtilisateurs_ColumnWidthChanged);
      // 
      // col_selection
      // 
      this.col_selection.DataPropertyName = "Selectionne";
      this.col_selection.FalseValue = "false";
      this.col_selection.FillWeight = 50F;
      this.col_selection.HeaderText = "";
      this.col_selection.IndeterminateValue = "false";
      this.col_selection.MinimumWidth = 50;
      this.col_selection.Name = "col_selection";
      this.col_selection.TrueValue = "true";
      this.col_selection.Width = 50;
      // 
      // col_ReferenceMetier
      // 
      this.col_ReferenceMetier.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.col_ReferenceMetier.DataPropertyName = "Login";
      this.col_ReferenceMetier.HeaderText = "Login";
      this.col_ReferenceMetier.Name = "col_ReferenceMetier";
      this.col_ReferenceMetier.ReadOnly = true;
      // 
      // col_nomREF
      // 
      this.col_nomREF.DataPropertyName = "Nom";
      this.col_nomREF.FillWeight = 150F;
      this.col_nomREF.HeaderText = "Nom";
      this.col_nomREF.MinimumWidth = 100;
      this.col_nomREF.Name = "col_nomREF";
      this.col_nomREF.ReadOnly = true;
      this.col_nomREF.Width = 150;
      // 
      // col_prenomREF
      // 
      this.col_prenomREF.DataPropertyName = "Prenom";
      this.col_prenomREF.FillWeight = 150F;
      this.col_prenomREF.HeaderText = "Prénom";
      this.col_prenomREF.MinimumWidth = 100;
      this.col_prenomREF.Name = "col_prenomREF";
      this.col_prenomREF.ReadOnly = true;
      this.col_prenomREF.Width = 150;
      // 
      // col_EMail
      // 
      this.col_EMail.DataPropertyName = "EMail";
      this.col_EMail.HeaderText = "EMail";
      this.col_EMail.Name = "col_EMail";
      this.col_EMail.ReadOnly = true;
      // 
      // lblTexteInfo
      // 
      this.lblTexteInfo.AutoSize = true;
      this.lblTexteInfo.Location = new System.Drawing.Point(9, 9);
      this.lblTexteInfo.Name = "lblTexteInfo";
      this.lblTexteInfo.Size = new System.Drawing.Size(403, 26);
      this.lblTexteInfo.TabIndex = 6;
      this.lblTexteInfo.Text = "Vous pouvez sélectionner les utilisateurs internes que vous souhaitez avertir par mail\r\nlorsqu'une acquisition est réalisée pour la référence {0}.";
      // 
      // btnAnnuler
      // 
      this.btnAnnuler.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
      this.btnAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAnnuler.ImageIndex = 1;
      this.btnAnnuler.Location = new System.Drawing.Point(516, 465);
      this.btnAnnuler.Name = "btnAnnuler";
      this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
      this.btnAnnuler.TabIndex = 8;
      this.btnAnnuler.Text = "Annuler";
      this.btnAnnuler.UseVisualStyleBackColor = true;
      // 
      // btnValider
      // 
      this.btnValider.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.OK;
      this.btnValider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnValider.DialogResult = System.Windows.Forms.DialogResult.Yes;
      this.btnValider.ImageIndex = 4;
      this.btnValider.Location = new System.Drawing.Point(435, 465);
      this.btnValider.Name = "btnValider";
      this.btnValider.Size = new System.Drawing.Size(75, 23);
      this.btnValider.TabIndex = 7;
      this.btnValider.Text = "Valider";
      this.btnValider.UseVisualStyleBackColor = true;
      this.btnValider.Click += new System.EventHandler(this.btnValider_Click);
      // 
      // btnGestionUtilisateurs
      // 
      this.btnGestionUtilisateurs.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Detail;
      this.btnGestionUtilisateurs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnGestionUtilisateurs.ImageIndex = 14;
      this.btnGestionUtilisateurs.Location = new System.Drawing.Point(15, 465);
      this.btnGestionUtilisateurs.Name = "btnGestionUtilisateurs";
      this.btnGestionUtilisateurs.Size = new System.Drawing.Size(206, 23);
      this.btnGestionUtilisateurs.TabIndex = 9;
      this.btnGestionUtilisateurs.Text = "Gestion des utilisateurs internes";
      this.btnGestionUtilisateurs.UseVisualStyleBackColor = true;
      this.btnGestionUtilisateurs.Click += new System.EventHandler(this.btnGestionUtilisateurs_Click);
      // 
      // tbxRechercheEMail
      // 
      this.tbxRechercheEMail.BackColor = System.Drawing.SystemColors.Window;
      this.tbxRechercheEMail.ForeColor = System.Drawing.SystemColors.WindowText;
      this.tbxRechercheEMail.Location = new System.Drawing.Point(400, 427);
      this.tbxRechercheEMail.Name = "tbxRechercheEMail";
      this.tbxRechercheEMail.Size = new System.Drawing.Size(119, 20);
      this.tbxRechercheEMail.TabIndex = 18;
      this.tbxRechercheEMail.TextChanged += new System.EventHandler(this.tbxRechercheEMail_TextChanged);
      // 
      // tbxRecherchePrenom
      // 
      this.tbxRecherchePrenom.BackColor = System.Drawing.SystemColors.Window;
      this.tbxRecherchePrenom.ForeColor = System.Drawing.SystemColors.WindowText;
      this.tbxRecherchePrenom.Location = new System.Drawing.Point(279, 427);
      this.tbxRecherchePrenom.Name = "tbxRecherchePrenom";
      this.tbxRecherchePrenom.Size = new System.Drawing.Size(111, 20);
      this.tbxRecherchePrenom.TabIndex = 17;
      this.tbxRecherchePrenom.TextChanged += new System.EventHandler(this.tbxRecherchePrenom_TextChanged);
      // 
      // tbxRechercheNom
      // 
      this.tbxRechercheNom.BackColor = System.Drawing.SystemColors.Window;
      this.tbxRechercheNom.ForeColor = System.Drawing.SystemColors.WindowText;
      this.tbxRechercheNom.Location = new System.Drawing.Point(162, 427);
      this.tbxRechercheNom.Name = "tbxRechercheNom";
      this.tbxRechercheNom.Size = new System.Drawing.Size(111, 20);
      this.tbxRechercheNom.TabIndex = 16;
      this.tbxRechercheNom.TextChanged += new System.EventHandler(this.tbxRechercheNom_TextChanged);
      // 
      // tbxRechercheLogin
      // 
      this.tbxRechercheLogin.BackColor = System.Drawing.SystemColors.Window;
      this.tbxRechercheLogin.ForeColor = System.Drawing.SystemColors.WindowText;
      this.tbxRechercheLogin.Location = new System.Drawing.Point(38, 427);
      this.tbxRechercheLogin.Name = "tbxRechercheLogin";
      this.tbxRechercheLogin.Size = new System.Drawing.Size(115, 20);
      this.tbxRechercheLogin.TabIndex = 15;
      this.tbxRechercheLogin.TextChanged += new System.EventHandler(this.tbxRechercheLogin_TextChanged);
      // 
      // GestionNotificationsReference
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(603, 500);
      this.Controls.Add(this.tbxRechercheEMail);
      this.Controls.Add(this.tbxRecherchePrenom);
      this.Controls.Add(this.tbxRechercheNom);
      this.Controls.Add(this.tbxRechercheLogin);
      this.Controls.Add(this.btnGestionUtilisateurs);
      this.Controls.Add(this.btnAnnuler);
      this.Controls.Add(this.btnValider);
      this.Controls.Add(this.lblTexteInfo);
      this.Controls.Add(this.gpxUtilisateur);
      this.MinimumSize = new System.Drawing.Size(619, 538);
      this.Name = "GestionNotificationsReference";
      this.Text = "Gestion de l'envoi de mails suite à l'acquisition";
      this.Resize += new System.EventHandler(this.GestionNotificationsReference_Resize);
      this.gpxUtilisateur.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvUtilisateurs)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox gpxUtilisateur;
    private VALVIDEX.Framework.Win.Composants.VALVIDEXLabel lblTexteInfo;
    private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnAnnuler;
    private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnValider;
    private VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView dgvUtilisateurs;
    private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnGestionUtilisateurs;
    private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxRechercheEMail;
    private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxRecherchePrenom;
    private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxRechercheNom;
    private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxRechercheLogin;
    private System.Windows.Forms.DataGridViewCheckBoxColumn col_selection;
    private System.Windows.Forms.DataGridViewTextBoxColumn col_ReferenceMetier;
    private System.Windows.Forms.DataGridViewTextBoxColumn col_nomREF;
    private System.Windows.Forms.DataGridViewTextBoxColumn col_prenomREF;
    private System.Windows.Forms.DataGridViewTextBoxColumn col_EMail;
  }
}
