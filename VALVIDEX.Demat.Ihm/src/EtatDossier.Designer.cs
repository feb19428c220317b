namespace VALVIDEX.Demat.Ihm
{
	partial class EtatDossier
	{
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        #region Code généré par le Concepteur Windows Form

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
		private void InitializeComponent()
		{
			this.lblNomDossier = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
			this.txbNomDossier = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
			this.gpbDemat = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
			this.lblMo = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
			this.txbVolumeTotal = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
			this.mntDontATraiter = new VALVIDEX.Framework.Win.Composants.VALVIDEXMontant();
			this.lblDontATraiter = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
			this.btnDetail = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.mntNombreTotal = new VALVIDEX.Framework.Win.Composants.VALVIDEXMontant();
			this.lblVolumeTotal = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
			this.lblNombreTotal = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
			this.btnFermer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
			this.txbReference = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
			this.lblReference = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
			this.gpbDemat.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblNomDossier
			// 
			this.lblNomDossier.AutoSize = true;
			this.lblNomDossier.Location = new System.Drawing.Point(12, 9);
			this.lblNomDossier.Name = "lblNomDossier";
			this.lblNomDossier.Size = new System.Drawing.Size(42, 13);
			this.lblNomDossier.TabIndex = 0;
			this.lblNomDossier.Text = "Dossier";
			// 
			// txbNomDossier
			// 
			this.txbNomDossier.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.txbNomDossier.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txbNomDossier.Location = new System.Drawing.Point(81, 6);
			this.txbNomDossier.Name = "txbNomDossier";
			this.txbNomDossier.ReadOnly = true;
			this.txbNomDossier.Size = new System.Drawing.Size(249, 20);
			this.txbNomDossier.TabIndex = 2;
			this.txbNomDossier.TabStop = false;
			// 
			// gpbDemat
			// 
			this.gpbDemat.Controls.Add(this.lblMo);
			this.gpbDemat.Controls.Add(this.txbVolumeTotal);
			this.gpbDemat.Controls.Add(this.mntDontATraiter);
			this.gpbDemat.Controls.Add(this.lblDontATraiter);
			this.gpbDemat.Controls.Add(this.btnDetail);
			this.gpbDemat.Controls.Add(this.mntNombreTotal);
			this.gpbDemat.Controls.Add(this.lblVolumeTotal);
			this.gpbDemat.Controls.Add(this.lblNombreTotal);
			this.gpbDemat.Location = new System.Drawing.Point(12, 84);
			this.gpbDemat.Name = "gpbDemat";
			this.gpbDemat.Size = new System.Drawing.Size(407, 73);
			this.gpbDemat.TabIndex = 8;
			this.gpbDemat.TabStop = false;
			this.gpbDemat.Text = "Documents dématérialisés";
			// 
			// lblMo
			// 
			this.lblMo.AutoSize = true;
			this.lblMo.Location = new System.Drawing.Point(185, 48);
			this.lblMo.Name = "lblMo";
			this.lblMo.Size = new System.Drawing.Size(22, 13);
			this.lblMo.TabIndex = 20;
			this.lblMo.Text = "Mo";
			// 
			// txbVolumeTotal
			// 
			this.txbVolumeTotal.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.txbVolumeTotal.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txbVolumeTotal.Location = new System.Drawing.Point(79, 45);
			this.txbVolumeTotal.Name = "txbVolumeTotal";
			this.txbVolumeTotal.ReadOnly = true;
			this.txbVolumeTotal.Size = new System.Drawing.Size(100, 20);
			this.txbVolumeTotal.TabIndex = 19;
			this.txbVolumeTotal.TabStop = false;
			this.txbVolumeTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// mntDontATraiter
			// 
			this.mntDontATraiter.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.mntDontATraiter.ForeColor = System.Drawing.SystemColors.WindowText;
			this.mntDontATraiter.Location = new System.Drawing.Point(259, 19);
			this.mntDontATraiter.Max = null;
			this.mntDontATraiter.Min = null;
			this.mntDontATraiter.Name = "mntDontATraiter";
			this.mntDontATraiter.Precision = 6;
			this.mntDontATraiter.ReadOnly = true;
			this.mntDontATraiter.Size = new System.Drawing.Size(100, 20);
			this.mntDontATraiter.TabIndex = 18;
			this.mntDontATraiter.TabStop = false;
			this.mntDontATraiter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.mntDontATraiter.TypeMontant = VALVIDEX.Framework.Win.Composants.VALVIDEXMontant.TypeMontantValeur.SansDecimal;
			this.mntDontATraiter.Valeur = null;
			// 
			// lblDontATraiter
			// 
			this.lblDontATraiter.AutoSize = true;
			this.lblDontATraiter.Location = new System.Drawing.Point(185, 22);
			this.lblDontATraiter.Name = "lblDontATraiter";
			this.lblDontATraiter.Size = new System.Drawing.Size(68, 13);
			this.lblDontATraiter.TabIndex = 17;
			this.lblDontATraiter.Text = "Dont à traiter";
			// 
			// btnDetail
			// 
			this.btnDetail.Action = Framework.Win.Composants.ImagesActions.TypeActionValeur.Detail;
			this.btnDetail.ImageIndex = 14;
			this.btnDetail.Location = new System.Drawing.Point(365, 17);
			this.btnDetail.Name = "btnDetail";
			this.btnDetail.Size = new System.Drawing.Size(23, 23);
			this.btnDetail.TabIndex = 16;
			this.btnDetail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnDetail.UseVisualStyleBackColor = true;
			this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
			// 
			// mntNombreTotal
			// 
			this.mntNombreTotal.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.mntNombreTotal.ForeColor = System.Drawing.SystemColors.WindowText;
			this.mntNombreTotal.Location = new System.Drawing.Point(79, 19);
			this.mntNombreTotal.Max = null;
			this.mntNombreTotal.Min = null;
			this.mntNombreTotal.Name = "mntNombreTotal";
			this.mntNombreTotal.Precision = 6;
			this.mntNombreTotal.ReadOnly = true;
			this.mntNombreTotal.Size = new System.Drawing.Size(100, 20);
			this.mntNombreTotal.TabIndex = 14;
			this.mntNombreTotal.TabStop = false;
			this.mntNombreTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.mntNombreTotal.TypeMontant = VALVIDEX.Framework.Win.Composants.VALVIDEXMontant.TypeMontantValeur.SansDecimal;
			this.mntNombreTotal.Valeur = null;
			// 
			// lblVolumeTotal
			// 
			this.lblVolumeTotal.AutoSize = true;
			this.lblVolumeTotal.Location = new System.Drawing.Point(6, 48);
			this.lblVolumeTotal.Name = "lblVolumeTotal";
			this.lblVolumeTotal.Size = new System.Drawing.Size(65, 13);
			this.lblVolumeTotal.TabIndex = 11;
			this.lblVolumeTotal.Text = "Volume total";
			// 
			// lblNombreTotal
			// 
			this.lblNombreTotal.AutoSize = true;
			this.lblNombreTotal.Location = new System.Drawing.Point(6, 22);
			this.lblNombreTotal.Name = "lblNombreTotal";
			this.lblNombreTotal.Size = new System.Drawing.Size(67, 13);
			this.lblNombreTotal.TabIndex = 10;
			this.lblNombreTotal.Text = "Nombre total";
			// 
			// btnFermer
			// 
			this.btnFermer.Action = Framework.Win.Composants.ImagesActions.TypeActionValeur.Fermer;
			this.btnFermer.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnFermer.ImageIndex = 21;
			this.btnFermer.Location = new System.Drawing.Point(344, 163);
			this.btnFermer.Name = "btnFermer";
			this.btnFermer.Size = new System.Drawing.Size(75, 23);
			this.btnFermer.TabIndex = 9;
			this.btnFermer.Text = "&Fermer";
			this.btnFermer.UseVisualStyleBackColor = true;
			// 
			// txbReference
			// 
			this.txbReference.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.txbReference.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txbReference.Location = new System.Drawing.Point(81, 32);
			this.txbReference.Name = "txbReference";
			this.txbReference.ReadOnly = true;
			this.txbReference.Size = new System.Drawing.Size(149, 20);
			this.txbReference.TabIndex = 11;
			this.txbReference.TabStop = false;
			// 
			// lblReference
			// 
			this.lblReference.AutoSize = true;
			this.lblReference.Location = new System.Drawing.Point(12, 35);
			this.lblReference.Name = "lblReference";
			this.lblReference.Size = new System.Drawing.Size(57, 13);
			this.lblReference.TabIndex = 10;
			this.lblReference.Text = "Référence";
			// 
			// EtatDossier
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(431, 190);
			this.Controls.Add(this.txbReference);
			this.Controls.Add(this.lblReference);
			this.Controls.Add(this.btnFermer);
			this.Controls.Add(this.gpbDemat);
			this.Controls.Add(this.txbNomDossier);
			this.Controls.Add(this.lblNomDossier);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EtatDossier";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Informations du dossier";
			this.gpbDemat.ResumeLayout(false);
			this.gpbDemat.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion

        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Variables privees

		private Framework.Win.Composants.VALVIDEXLabel lblNomDossier;
		private Framework.Win.Composants.VALVIDEXTextBox txbNomDossier;
		private Framework.Win.Composants.VALVIDEXGroupBox gpbDemat;
		private Framework.Win.Composants.VALVIDEXLabel lblVolumeTotal;
		private Framework.Win.Composants.VALVIDEXLabel lblNombreTotal;
		private Framework.Win.Composants.VALVIDEXButton btnFermer;
		private Framework.Win.Composants.VALVIDEXButton btnDetail;
		private Framework.Win.Composants.VALVIDEXMontant mntNombreTotal;
		private Framework.Win.Composants.VALVIDEXMontant mntDontATraiter;
		private Framework.Win.Composants.VALVIDEXLabel lblDontATraiter;
		private Framework.Win.Composants.VALVIDEXTextBox txbReference;
		private Framework.Win.Composants.VALVIDEXLabel lblReference;
		private Framework.Win.Composants.VALVIDEXTextBox txbVolumeTotal;
		private Framework.Win.Composants.VALVIDEXLabel lblMo;

		#endregion
	}
}
