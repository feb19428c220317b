namespace VALVIDEX.Framework.Win.Composants {
    partial class VALVIDEXSelection {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent () {
            this.components = new System.ComponentModel.Container();
            this.btnDetail = new VALVIDEXButton();
            this.tbxLibelle = new VALVIDEXTextBox();
            this.lblSelection = new VALVIDEXLabel();
            this.SuspendLayout();
            this.btnDetail.Action = ImagesActions.TypeActionValeur.TroisPoints;
            this.btnDetail.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnDetail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDetail.ImageIndex = 49;
            this.btnDetail.Location = new System.Drawing.Point(173, 0);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(23, 23);
            this.btnDetail.TabIndex = 0;
			this.btnDetail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnDetail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDetail.UseVisualStyleBackColor = true;
            this.btnDetail.Click += new System.EventHandler (this.btnDetail_Click);
			this.tbxLibelle.Anchor = ( (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)) );
            this.tbxLibelle.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxLibelle.Location = new System.Drawing.Point(26, 2);
            this.tbxLibelle.Name = "tbxLibelle";
            this.tbxLibelle.ReadOnly = true;
            this.tbxLibelle.Size = new System.Drawing.Size(141, 20);
            this.tbxLibelle.TabIndex = 1;
            this.tbxLibelle.TabStop = false;
			this.lblSelection.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSelection.AutoSize = true;
            this.lblSelection.Location = new System.Drawing.Point(0, 5);
            this.lblSelection.Name = "lblSelection";
            this.lblSelection.Size = new System.Drawing.Size(17, 13);
            this.lblSelection.TabIndex = 2;
            this.lblSelection.Text = "lbl";
            this.Controls.Add(this.lblSelection);
            this.Controls.Add(this.tbxLibelle);
            this.Controls.Add(this.btnDetail);
            this.Name = "VALVIDEXSelection";
            this.Size = new System.Drawing.Size (195, 22);
            this.ResumeLayout (false);
            this.PerformLayout ();

        }

        #endregion

        private VALVIDEXButton btnDetail;
        private VALVIDEXTextBox tbxLibelle;
        private VALVIDEXLabel lblSelection;
    }
}
