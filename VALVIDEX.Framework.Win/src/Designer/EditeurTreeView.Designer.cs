namespace VALVIDEX.Framework.Win.Designer
{
    partial class EditeurTreeView
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnAjouter = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnAjouterEnfant = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.trv = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.btnMonter = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnDescendre = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnSupprimer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.valvidexButton6 = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.valvidexButton7 = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.SuspendLayout();
            // 
            // btnAjouter
            // 
            this.btnAjouter.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Ajouter;
            this.btnAjouter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAjouter.ImageIndex = 7;
            this.btnAjouter.Location = new System.Drawing.Point(26, 391);
            this.btnAjouter.Name = "btnAjouter";
            this.btnAjouter.Size = new System.Drawing.Size(109, 23);
            this.btnAjouter.TabIndex = 0;
            this.btnAjouter.Text = "Ajouter racine";
            this.btnAjouter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAjouter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAjouter.UseVisualStyleBackColor = true;
            this.btnAjouter.Click += new System.EventHandler(this.btnAjouter_Click);
            // 
            // btnAjouterEnfant
            // 
            this.btnAjouterEnfant.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Ajouter;
            this.btnAjouterEnfant.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAjouterEnfant.ImageIndex = 7;
            this.btnAjouterEnfant.Location = new System.Drawing.Point(141, 391);
            this.btnAjouterEnfant.Name = "btnAjouterEnfant";
            this.btnAjouterEnfant.Size = new System.Drawing.Size(114, 23);
            this.btnAjouterEnfant.TabIndex = 1;
            this.btnAjouterEnfant.Text = "&Ajouter enfant";
            this.btnAjouterEnfant.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAjouterEnfant.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAjouterEnfant.UseVisualStyleBackColor = true;
            this.btnAjouterEnfant.Click += new System.EventHandler(this.btnAjouterEnfant_Click);
            // 
            // trv
            // 
            this.trv.HideSelection = false;
            this.trv.Location = new System.Drawing.Point(12, 30);
            this.trv.Name = "trv";
            this.trv.Size = new System.Drawing.Size(263, 343);
            this.trv.TabIndex = 2;
            this.trv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trv_AfterSelect);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(162, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Sélectionner un noeud à modifier";
            // 
            // btnMonter
            // 
            this.btnMonter.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Remonter;
            this.btnMonter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMonter.ImageIndex = 39;
            this.btnMonter.Location = new System.Drawing.Point(293, 60);
            this.btnMonter.Name = "btnMonter";
            this.btnMonter.Size = new System.Drawing.Size(26, 23);
            this.btnMonter.TabIndex = 4;
            this.btnMonter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMonter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMonter.UseVisualStyleBackColor = true;
            this.btnMonter.Click += new System.EventHandler(this.btnMonter_Click);
            // 
            // btnDescendre
            // 
            this.btnDescendre.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Abaisser;
            this.btnDescendre.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDescendre.ImageIndex = 5;
            this.btnDescendre.Location = new System.Drawing.Point(293, 89);
            this.btnDescendre.Name = "btnDescendre";
            this.btnDescendre.Size = new System.Drawing.Size(26, 23);
            this.btnDescendre.TabIndex = 5;
            this.btnDescendre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDescendre.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDescendre.UseVisualStyleBackColor = true;
            this.btnDescendre.Click += new System.EventHandler(this.btnDescendre_Click);
            // 
            // btnSupprimer
            // 
            this.btnSupprimer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Supprimer;
            this.btnSupprimer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSupprimer.ImageIndex = 44;
            this.btnSupprimer.Location = new System.Drawing.Point(293, 129);
            this.btnSupprimer.Name = "btnSupprimer";
            this.btnSupprimer.Size = new System.Drawing.Size(26, 23);
            this.btnSupprimer.TabIndex = 6;
            this.btnSupprimer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSupprimer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSupprimer.UseVisualStyleBackColor = true;
            this.btnSupprimer.Click += new System.EventHandler(this.btnSupprimer_Click);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Location = new System.Drawing.Point(335, 30);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(385, 343);
            this.propertyGrid1.TabIndex = 7;
            // 
            // valvidexButton6
            // 
            this.valvidexButton6.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
            this.valvidexButton6.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.valvidexButton6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.valvidexButton6.ImageIndex = 1;
            this.valvidexButton6.Location = new System.Drawing.Point(645, 391);
            this.valvidexButton6.Name = "valvidexButton6";
            this.valvidexButton6.Size = new System.Drawing.Size(75, 23);
            this.valvidexButton6.TabIndex = 8;
            this.valvidexButton6.Text = "&Annuler";
            this.valvidexButton6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.valvidexButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.valvidexButton6.UseVisualStyleBackColor = true;
            // 
            // valvidexButton7
            // 
            this.valvidexButton7.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.OK;
            this.valvidexButton7.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.valvidexButton7.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.valvidexButton7.ImageIndex = 3;
            this.valvidexButton7.Location = new System.Drawing.Point(564, 391);
            this.valvidexButton7.Name = "valvidexButton7";
            this.valvidexButton7.Size = new System.Drawing.Size(75, 23);
            this.valvidexButton7.TabIndex = 9;
            this.valvidexButton7.Text = "&Ok";
            this.valvidexButton7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.valvidexButton7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.valvidexButton7.UseVisualStyleBackColor = true;
            this.valvidexButton7.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // EditeurTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(735, 425);
            this.Controls.Add(this.valvidexButton7);
            this.Controls.Add(this.valvidexButton6);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.btnSupprimer);
            this.Controls.Add(this.btnDescendre);
            this.Controls.Add(this.btnMonter);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.trv);
            this.Controls.Add(this.btnAjouterEnfant);
            this.Controls.Add(this.btnAjouter);
            this.Name = "EditeurTreeView";
            this.Text = "EditeurTreeView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Composants.VALVIDEXButton btnAjouter;
        private Composants.VALVIDEXButton btnAjouterEnfant;
        private System.Windows.Forms.TreeView trv;
        private System.Windows.Forms.Label label1;
        private Composants.VALVIDEXButton btnMonter;
        private Composants.VALVIDEXButton btnDescendre;
        private Composants.VALVIDEXButton btnSupprimer;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private Composants.VALVIDEXButton valvidexButton6;
        private Composants.VALVIDEXButton valvidexButton7;
    }
}
