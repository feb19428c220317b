/*
 * Shows a modal notice that the program is a demonstration version with restricted features, with
 * a checkbox to stop it from appearing again. Afficher is the only way in: it builds the form,
 * shows it, and disposes it afterwards. The only lasting state it touches is the
 * DematIhm.Default.MessageAcquisitionDemo setting, which the OK handler writes.
 */
#region Using
using System;
using System.ComponentModel;
using System.Windows.Forms;

using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using static VALVIDEX.Framework.Win.Composants.ImagesActions;

using VALVIDEX.Framework.Supervision.Diagnostics;
#endregion

namespace VALVIDEX.Demat.Ihm
{
    public class MessageVersionDemonstration : Form
    {
        private IContainer components;
        private VALVIDEXLabel valvidexLabel1;
        private VALVIDEXLabel valvidexLabel2;
        private VALVIDEXLabel valvidexLabel3;
        private VALVIDEXLabel valvidexLabel4;
        private VALVIDEXCheckBox chkAfficher;
        private VALVIDEXButton btnOk;

        /// <summary>
        /// Private, so instances exist only inside Afficher.
        /// </summary>
        private MessageVersionDemonstration()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The setting stores the opposite of the checkbox: a ticked "don't show again" writes
            // false. It only changes when OK is clicked, so closing the window another way leaves
            // it as it was.
            DematIhm.Default.MessageAcquisitionDemo = !chkAfficher.Checked;
        }

        #region Méthodes static

        public static void Afficher()
        {
            try
            {
                // A form shown with ShowDialog is not disposed on close, hence the using block.
                using (MessageVersionDemonstration fenetreMessageDemo = new MessageVersionDemonstration())
                {
                    fenetreMessageDemo.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user, never rethrown to the caller.
                Loggers.Default.Error(ex, "MessageVersionDemonstration.Afficher()");
                AfficheException.Afficher(ex);
            }
        }

        #endregion

        /// <summary>
        /// Releases the designer container when one exists, then the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout defers layout until every control is added. Because btnOk has a
        /// DialogResult of OK, clicking it both saves the setting and closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.valvidexLabel1 = new VALVIDEXLabel();
            this.valvidexLabel2 = new VALVIDEXLabel();
            this.valvidexLabel3 = new VALVIDEXLabel();
            this.valvidexLabel4 = new VALVIDEXLabel();
            this.chkAfficher = new VALVIDEXCheckBox();
            this.btnOk = new VALVIDEXButton();
            this.SuspendLayout();
            // 
            // valvidexLabel1
            // 
            this.valvidexLabel1.Location = new System.Drawing.Point(12, 9);
            this.valvidexLabel1.Name = "valvidexLabel1";
            this.valvidexLabel1.Size = new System.Drawing.Size(502, 34);
            this.valvidexLabel1.TabIndex = 0;
            this.valvidexLabel1.Text = "Vous êtes sur une version de démonstration de DEMAT'EXPERT. Cette version est restrictive par rapport à la version de production. Les fonctions suivantes ne seront donc pas accessibles :";
            // 
            // valvidexLabel2
            // 
            this.valvidexLabel2.AutoSize = true;
            this.valvidexLabel2.Location = new System.Drawing.Point(12, 41);
            this.valvidexLabel2.Name = "valvidexLabel2";
            this.valvidexLabel2.Size = new System.Drawing.Size(316, 13);
            this.valvidexLabel2.TabIndex = 1;
            this.valvidexLabel2.Text = "- \"Numériser\" (pilotage d'un scanner à partir de DEMAT'EXPERT)";
            // 
            // valvidexLabel3
            // 
            this.valvidexLabel3.AutoSize = true;
            this.valvidexLabel3.Location = new System.Drawing.Point(12, 58);
            this.valvidexLabel3.Name = "valvidexLabel3";
            this.valvidexLabel3.Size = new System.Drawing.Size(198, 13);
            this.valvidexLabel3.TabIndex = 2;
            this.valvidexLabel3.Text = "- \"Parcourir\" hors de l'écran d'acquisition";
            // 
            // valvidexLabel4
            // 
            this.valvidexLabel4.Location = new System.Drawing.Point(12, 81);
            this.valvidexLabel4.Name = "valvidexLabel4";
            this.valvidexLabel4.Size = new System.Drawing.Size(502, 45);
            this.valvidexLabel4.TabIndex = 3;
            this.valvidexLabel4.Text = "Par ailleurs, cette version est limitée en terme de nombre de passages à l'OCR (environ une centaine) et seuls les documents ayant une résolution comprise entre 300 et 400 dpi pourront être traités.";
            // 
            // chkAfficher
            // 
            this.chkAfficher.AutoSize = true;
            this.chkAfficher.Location = new System.Drawing.Point(12, 130);
            this.chkAfficher.Name = "chkAfficher";
            this.chkAfficher.Size = new System.Drawing.Size(160, 17);
            this.chkAfficher.TabIndex = 4;
            this.chkAfficher.Text = "Ne plus afficher ce message";
            this.chkAfficher.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Action = TypeActionValeur.OK;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.ImageIndex = 3;
            this.btnOk.Location = new System.Drawing.Point(430, 124);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // MessageVersionDemonstration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 159);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkAfficher);
            this.Controls.Add(this.valvidexLabel4);
            this.Controls.Add(this.valvidexLabel3);
            this.Controls.Add(this.valvidexLabel2);
            this.Controls.Add(this.valvidexLabel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "MessageVersionDemonstration";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
