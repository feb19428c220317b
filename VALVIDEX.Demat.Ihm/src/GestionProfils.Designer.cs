namespace VALVIDEX.Demat.Ihm
{
  partial class GestionProfils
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
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      this.dgvTiers = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
      this.Col_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Col_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Col_Compte = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Col_Nom = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Col_Siren = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Col_TvaIntracom = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Col_Telephone = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Col_Iban = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Col_Reference = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dgvProfils = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
      this.Col_IdProfils = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Col_NomTiers = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.col_NomProfil = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Col_Supprimer = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.btnSupprimerProfils = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
      this.btnDecocher = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
      this.btnCocher = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
      this.btnSupprToutLesProfils = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
      this.dgvProfilAsupprimer = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
      this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.gpxlisteTiers = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
      this.gpxListeProfils = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
      this.gpxDetailProfils = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
      this.gpxCommande = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
      ((System.ComponentModel.ISupportInitialize)(this.dgvTiers)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvProfils)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvProfilAsupprimer)).BeginInit();
      this.gpxlisteTiers.SuspendLayout();
      this.gpxListeProfils.SuspendLayout();
      this.gpxDetailProfils.SuspendLayout();
      this.gpxCommande.SuspendLayout();
      this.SuspendLayout();
      // 
      // dgvTiers
      // 
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvTiers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dgvTiers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvTiers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_Id,
            this.Col_Type,
            this.Col_Compte,
            this.Col_Nom,
            this.Col_Siren,
            this.Col_TvaIntracom,
            this.Col_Telephone,
            this.Col_Iban,
            this.Col_Reference});
      this.dgvTiers.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.dgvTiers.Location = new System.Drawing.Point(3, 19);
      this.dgvTiers.MultiSelect = false;
      this.dgvTiers.Name = "dgvTiers";
      this.dgvTiers.ReadOnly = true;
      this.dgvTiers.RowHeadersVisible = false;
      this.dgvTiers.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvTiers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvTiers.Size = new System.Drawing.Size(549, 257);
      this.dgvTiers.TabIndex = 1;
      this.dgvTiers.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTiers_RowLeave);
      this.dgvTiers.SelectionChanged += new System.EventHandler(this.dgvTiers_SelectionChanged);
      // 
      // Col_Id
      // 
      this.Col_Id.DataPropertyName = "Id";
      this.Col_Id.HeaderText = "Id";
      this.Col_Id.Name = "Col_Id";
      this.Col_Id.ReadOnly = true;
      this.Col_Id.Visible = false;
      this.Col_Id.Width = 70;
      // 
      // Col_Type
      // 
      this.Col_Type.DataPropertyName = "Type";
      this.Col_Type.HeaderText = "Type";
      this.Col_Type.Name = "Col_Type";
      this.Col_Type.ReadOnly = true;
      this.Col_Type.Visible = false;
      // 
      // Col_Compte
      // 
      this.Col_Compte.DataPropertyName = "Compte";
      this.Col_Compte.HeaderText = "Compte";
      this.Col_Compte.Name = "Col_Compte";
      this.Col_Compte.ReadOnly = true;
      // 
      // Col_Nom
      // 
      this.Col_Nom.DataPropertyName = "Nom";
      this.Col_Nom.HeaderText = "Nom";
      this.Col_Nom.Name = "Col_Nom";
      this.Col_Nom.ReadOnly = true;
      // 
      // Col_Siren
      // 
      this.Col_Siren.DataPropertyName = "Siren";
      this.Col_Siren.HeaderText = "Siren";
      this.Col_Siren.Name = "Col_Siren";
      this.Col_Siren.ReadOnly = true;
      this.Col_Siren.Width = 80;
      // 
      // Col_TvaIntracom
      // 
      this.Col_TvaIntracom.DataPropertyName = "TvaIntracomm";
      this.Col_TvaIntracom.HeaderText = "TVA Intracom";
      this.Col_TvaIntracom.Name = "Col_TvaIntracom";
      this.Col_TvaIntracom.ReadOnly = true;
      this.Col_TvaIntracom.Width = 80;
      // 
      // Col_Telephone
      // 
      this.Col_Telephone.DataPropertyName = "Telephone";
      this.Col_Telephone.HeaderText = "Telephone";
      this.Col_Telephone.Name = "Col_Telephone";
      this.Col_Telephone.ReadOnly = true;
      this.Col_Telephone.Width = 80;
      // 
      // Col_Iban
      // 
      this.Col_Iban.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.Col_Iban.DataPropertyName = "Iban";
      this.Col_Iban.HeaderText = "Iban";
      this.Col_Iban.Name = "Col_Iban";
      this.Col_Iban.ReadOnly = true;
      // 
      // Col_Reference
      // 
      this.Col_Reference.DataPropertyName = "(aucun)ReferenceTechnique";
      this.Col_Reference.HeaderText = "ReferenceTechnique";
      this.Col_Reference.Name = "Col_Reference";
      this.Col_Reference.ReadOnly = true;
      this.Col_Reference.Visible = false;
      // 
      // dgvProfils
      // 
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvProfils.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
      this.dgvProfils.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvProfils.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_IdProfils,
            this.Col_NomTiers,
            this.col_NomProfil,
            this.Col_Supprimer});
      this.dgvProfils.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.dgvProfils.Location = new System.Drawing.Point(3, 19);
      this.dgvProfils.Name = "dgvProfils";
      this.dgvProfils.RowHeadersVisible = false;
      this.dgvProfils.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvProfils.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvProfils.Size = new System.Drawing.Size(312, 257);
      this.dgvProfils.TabIndex = 2;
      this.dgvProfils.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProfils_CellClick);
      this.dgvProfils.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProfils_RowEnter);
      // 
      // Col_IdProfils
      // 
      this.Col_IdProfils.DataPropertyName = "IdProfil";
      this.Col_IdProfils.HeaderText = "Id";
      this.Col_IdProfils.Name = "Col_IdProfils";
      this.Col_IdProfils.ReadOnly = true;
      this.Col_IdProfils.Width = 30;
      // 
      // Col_NomTiers
      // 
      this.Col_NomTiers.DataPropertyName = "NomTiers";
      this.Col_NomTiers.HeaderText = "Nom du Tiers";
      this.Col_NomTiers.Name = "Col_NomTiers";
      this.Col_NomTiers.ReadOnly = true;
      // 
      // col_NomProfil
      // 
      this.col_NomProfil.DataPropertyName = "NomProfil";
      this.col_NomProfil.HeaderText = "Profils";
      this.col_NomProfil.Name = "col_NomProfil";
      this.col_NomProfil.ReadOnly = true;
      this.col_NomProfil.Width = 80;
      // 
      // Col_Supprimer
      // 
      this.Col_Supprimer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.Col_Supprimer.DataPropertyName = "SeraSupprimer";
      this.Col_Supprimer.HeaderText = "Supprimer";
      this.Col_Supprimer.Name = "Col_Supprimer";
      this.Col_Supprimer.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.Col_Supprimer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // btnSupprimerProfils
      // 
      this.btnSupprimerProfils.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
      this.btnSupprimerProfils.ImageIndex = 44;
      this.btnSupprimerProfils.Location = new System.Drawing.Point(68, 85);
      this.btnSupprimerProfils.Name = "btnSupprimerProfils";
      this.btnSupprimerProfils.Size = new System.Drawing.Size(185, 35);
      this.btnSupprimerProfils.TabIndex = 3;
      this.btnSupprimerProfils.Text = "&Supprimer les profils cochés";
      this.btnSupprimerProfils.UseVisualStyleBackColor = true;
      this.btnSupprimerProfils.Click += new System.EventHandler(this.btnSupprimerProfils_Click);
      // 
      // btnDecocher
      // 
      this.btnDecocher.Location = new System.Drawing.Point(68, 44);
      this.btnDecocher.Name = "btnDecocher";
      this.btnDecocher.Size = new System.Drawing.Size(86, 35);
      this.btnDecocher.TabIndex = 4;
      this.btnDecocher.Text = "Tout decocher";
      this.btnDecocher.UseVisualStyleBackColor = true;
      this.btnDecocher.Click += new System.EventHandler(this.btnDecocher_Click);
      // 
      // btnCocher
      // 
      this.btnCocher.Location = new System.Drawing.Point(167, 44);
      this.btnCocher.Name = "btnCocher";
      this.btnCocher.Size = new System.Drawing.Size(86, 35);
      this.btnCocher.TabIndex = 5;
      this.btnCocher.Text = "Tout cocher";
      this.btnCocher.UseVisualStyleBackColor = true;
      this.btnCocher.Click += new System.EventHandler(this.btnCocher_Click);
      // 
      // btnSupprToutLesProfils
      // 
      this.btnSupprToutLesProfils.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
      this.btnSupprToutLesProfils.ImageIndex = 44;
      this.btnSupprToutLesProfils.Location = new System.Drawing.Point(68, 126);
      this.btnSupprToutLesProfils.Name = "btnSupprToutLesProfils";
      this.btnSupprToutLesProfils.Size = new System.Drawing.Size(185, 35);
      this.btnSupprToutLesProfils.TabIndex = 6;
      this.btnSupprToutLesProfils.Text = "&Supprimer tous les profils";
      this.btnSupprToutLesProfils.UseVisualStyleBackColor = true;
      this.btnSupprToutLesProfils.Click += new System.EventHandler(this.btnSupprToutLesProfils_Click);
      // 
      // dgvProfilAsupprimer
      // 
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvProfilAsupprimer.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
      this.dgvProfilAsupprimer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvProfilAsupprimer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewCheckBoxColumn1});
      this.dgvProfilAsupprimer.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.dgvProfilAsupprimer.Location = new System.Drawing.Point(3, 19);
      this.dgvProfilAsupprimer.MultiSelect = false;
      this.dgvProfilAsupprimer.Name = "dgvProfilAsupprimer";
      this.dgvProfilAsupprimer.ReadOnly = true;
      this.dgvProfilAsupprimer.RowHeadersVisible = false;
      this.dgvProfilAsupprimer.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvProfilAsupprimer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvProfilAsupprimer.Size = new System.Drawing.Size(549, 177);
      this.dgvProfilAsupprimer.TabIndex = 7;
      // 
      // dataGridViewTextBoxColumn1
      // 
      this.dataGridViewTextBoxColumn1.DataPropertyName = "IdProfil";
      this.dataGridViewTextBoxColumn1.HeaderText = "Id";
      this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
      this.dataGridViewTextBoxColumn1.ReadOnly = true;
      this.dataGridViewTextBoxColumn1.Width = 30;
      // 
      // dataGridViewTextBoxColumn2
      // 
      this.dataGridViewTextBoxColumn2.DataPropertyName = "NomTiers";
      this.dataGridViewTextBoxColumn2.HeaderText = "Nom du Tiers";
      this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
      this.dataGridViewTextBoxColumn2.ReadOnly = true;
      // 
      // dataGridViewTextBoxColumn3
      // 
      this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dataGridViewTextBoxColumn3.DataPropertyName = "NomProfil";
      this.dataGridViewTextBoxColumn3.HeaderText = "Profils";
      this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
      this.dataGridViewTextBoxColumn3.ReadOnly = true;
      // 
      // dataGridViewCheckBoxColumn1
      // 
      this.dataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dataGridViewCheckBoxColumn1.DataPropertyName = "SeraSupprimer";
      this.dataGridViewCheckBoxColumn1.HeaderText = "Supprimer";
      this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
      this.dataGridViewCheckBoxColumn1.ReadOnly = true;
      this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewCheckBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.dataGridViewCheckBoxColumn1.Visible = false;
      // 
      // gpxlisteTiers
      // 
      this.gpxlisteTiers.Controls.Add(this.dgvTiers);
      this.gpxlisteTiers.Location = new System.Drawing.Point(12, 12);
      this.gpxlisteTiers.Name = "gpxlisteTiers";
      this.gpxlisteTiers.Size = new System.Drawing.Size(555, 279);
      this.gpxlisteTiers.TabIndex = 8;
      this.gpxlisteTiers.TabStop = false;
      this.gpxlisteTiers.Text = "Liste des Tiers";
      // 
      // gpxListeProfils
      // 
      this.gpxListeProfils.Controls.Add(this.dgvProfilAsupprimer);
      this.gpxListeProfils.Location = new System.Drawing.Point(12, 297);
      this.gpxListeProfils.Name = "gpxListeProfils";
      this.gpxListeProfils.Size = new System.Drawing.Size(555, 199);
      this.gpxListeProfils.TabIndex = 9;
      this.gpxListeProfils.TabStop = false;
      this.gpxListeProfils.Text = "Liste des profils a supprimer";
      // 
      // gpxDetailProfils
      // 
      this.gpxDetailProfils.Controls.Add(this.dgvProfils);
      this.gpxDetailProfils.Location = new System.Drawing.Point(570, 12);
      this.gpxDetailProfils.Name = "gpxDetailProfils";
      this.gpxDetailProfils.Size = new System.Drawing.Size(318, 279);
      this.gpxDetailProfils.TabIndex = 10;
      this.gpxDetailProfils.TabStop = false;
      this.gpxDetailProfils.Text = "Détails des profils du tiers";
      // 
      // gpxCommande
      // 
      this.gpxCommande.Controls.Add(this.btnSupprimerProfils);
      this.gpxCommande.Controls.Add(this.btnDecocher);
      this.gpxCommande.Controls.Add(this.btnCocher);
      this.gpxCommande.Controls.Add(this.btnSupprToutLesProfils);
      this.gpxCommande.Location = new System.Drawing.Point(570, 297);
      this.gpxCommande.Name = "gpxCommande";
      this.gpxCommande.Size = new System.Drawing.Size(315, 199);
      this.gpxCommande.TabIndex = 11;
      this.gpxCommande.TabStop = false;
      // 
      // GestionProfils
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(900, 502);
      this.Controls.Add(this.gpxCommande);
      this.Controls.Add(this.gpxDetailProfils);
      this.Controls.Add(this.gpxListeProfils);
      this.Controls.Add(this.gpxlisteTiers);
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(916, 540);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(916, 540);
      this.Name = "GestionProfils";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Gestion des profils";
      ((System.ComponentModel.ISupportInitialize)(this.dgvTiers)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvProfils)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvProfilAsupprimer)).EndInit();
      this.gpxlisteTiers.ResumeLayout(false);
      this.gpxListeProfils.ResumeLayout(false);
      this.gpxDetailProfils.ResumeLayout(false);
      this.gpxCommande.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private Framework.Win.Composants.VALVIDEXDataGridView dgvTiers;
    private Framework.Win.Composants.VALVIDEXDataGridView dgvProfils;
    private Framework.Win.Composants.VALVIDEXButton btnSupprimerProfils;
    private Framework.Win.Composants.VALVIDEXButton btnDecocher;
    private Framework.Win.Composants.VALVIDEXButton btnCocher;
    private System.Windows.Forms.DataGridViewTextBoxColumn Col_Id;
    private System.Windows.Forms.DataGridViewTextBoxColumn Col_Type;
    private System.Windows.Forms.DataGridViewTextBoxColumn Col_Compte;
    private System.Windows.Forms.DataGridViewTextBoxColumn Col_Nom;
    private System.Windows.Forms.DataGridViewTextBoxColumn Col_Siren;
    private System.Windows.Forms.DataGridViewTextBoxColumn Col_TvaIntracom;
    private System.Windows.Forms.DataGridViewTextBoxColumn Col_Telephone;
    private System.Windows.Forms.DataGridViewTextBoxColumn Col_Iban;
    private System.Windows.Forms.DataGridViewTextBoxColumn Col_Reference;
    private Framework.Win.Composants.VALVIDEXButton btnSupprToutLesProfils;
    private Framework.Win.Composants.VALVIDEXDataGridView dgvProfilAsupprimer;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
    private Framework.Win.Composants.VALVIDEXGroupBox gpxlisteTiers;
    private Framework.Win.Composants.VALVIDEXGroupBox gpxListeProfils;
    private Framework.Win.Composants.VALVIDEXGroupBox gpxDetailProfils;
    private Framework.Win.Composants.VALVIDEXGroupBox gpxCommande;
    private System.Windows.Forms.DataGridViewTextBoxColumn Col_IdProfils;
    private System.Windows.Forms.DataGridViewTextBoxColumn Col_NomTiers;
    private System.Windows.Forms.DataGridViewTextBoxColumn col_NomProfil;
    private System.Windows.Forms.DataGridViewCheckBoxColumn Col_Supprimer;
  }
}
