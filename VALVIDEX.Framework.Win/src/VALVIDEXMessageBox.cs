/*
 * Shows a modal box with a message and two buttons whose labels come from the caller, then reports
 * which button was pressed. The constructor is private, so the static Affiche is the only way to
 * build the box, and it maps the dialog result to a BoutonValeur.
 */
namespace VALVIDEX.Framework.Win
{
    using System.Drawing;
    using System.Windows.Forms;
    using VALVIDEX.Framework.Win.Composants;

    /// <summary>
    /// Boîte de message à deux boutons dont les libellés sont donnés par l'appelant.
    /// </summary>
    public class VALVIDEXMessageBox : VALVIDEXForm
    {
        /// <summary>
        /// Le bouton choisi par l'utilisateur.
        /// </summary>
        public enum BoutonValeur
        {
            Bouton1,
            Bouton2,
            /// <summary>
            /// Shares Bouton1's value, so comparing against either name matches the left button.
            /// </summary>
            Gauche = Bouton1
        }

        private VALVIDEXLabel lblMessage;
        private VALVIDEXButton btnBouton1;
        private VALVIDEXButton btnBouton2;

        private VALVIDEXMessageBox(string pTitre, string pMessage, string pTexteBouton1, string pTexteBouton2)
        {
            InitializeComponent();
            Text = pTitre;
            lblMessage.Text = pMessage;
            btnBouton1.Text = pTexteBouton1;
            btnBouton2.Text = pTexteBouton2;
            // The label wraps at 400 pixels, so the height follows its bottom edge. A label ending
            // at y=51 gives a client height of 101, and the bottom-anchored buttons move with it.
            ClientSize = new Size(ClientSize.Width, lblMessage.Bottom + 50);
        }

        /// <summary>
        /// Affiche la boîte et rend le bouton choisi (Bouton2 si la boîte est fermée autrement).
        /// </summary>
        public static BoutonValeur Affiche(string pTitre, string pMessage, string pTexteBouton1, string pTexteBouton2)
        {
            using (VALVIDEXMessageBox fenetre = new VALVIDEXMessageBox(pTitre, pMessage, pTexteBouton1, pTexteBouton2))
            {
                // Only Yes maps to Bouton1. No, from the second button or Escape, and Cancel, from
                // the close box, both give Bouton2.
                return (fenetre.ShowDialog() == DialogResult.Yes) ? BoutonValeur.Bouton1 : BoutonValeur.Bouton2;
            }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new VALVIDEXLabel();
            this.btnBouton1 = new VALVIDEXButton();
            this.btnBouton2 = new VALVIDEXButton();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new Point(12, 12);
            this.lblMessage.MaximumSize = new Size(400, 0);
            this.lblMessage.Name = "lblMessage";
            // 
            // btnBouton1
            // 
            this.btnBouton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnBouton1.AutoSize = true;
            this.btnBouton1.DialogResult = DialogResult.Yes;
            this.btnBouton1.Location = new Point(176, 65);
            this.btnBouton1.Name = "btnBouton1";
            this.btnBouton1.Size = new Size(120, 23);
            this.btnBouton1.TabIndex = 0;
            // 
            // btnBouton2
            // 
            this.btnBouton2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnBouton2.AutoSize = true;
            this.btnBouton2.DialogResult = DialogResult.No;
            this.btnBouton2.Location = new Point(302, 65);
            this.btnBouton2.Name = "btnBouton2";
            this.btnBouton2.Size = new Size(120, 23);
            this.btnBouton2.TabIndex = 1;
            // 
            // VALVIDEXMessageBox
            // 
            this.AcceptButton = this.btnBouton1;
            this.CancelButton = this.btnBouton2;
            this.ClientSize = new Size(434, 100);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnBouton1);
            this.Controls.Add(this.btnBouton2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VALVIDEXMessageBox";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
