/*
 * Lets a user pick a window type, meaning any exported class deriving from Form, from an assembly
 * chosen by path, and returns the choice as text. Each change of the path box reloads the window
 * list; an empty path lists the assembly given at construction instead. The static Afficher shows
 * the form modally and returns Resultat only when the user confirms with OK, otherwise null. An
 * exception is reported through AfficheException and also yields null. Resultat produces the same
 * "type,path" text that the constructor splits to preselect values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using System.Reflection;

namespace VALVIDEX.Framework.Win.Designer 
{
    /// <summary>
    /// Fenetre permettant la sélection d'une fenêtre dans une assembly
    /// </summary>
    public class FenetreSelectionForm:System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        private VALVIDEXButton btnParcourir;
        private VALVIDEXTextBox txbNomDll;
        private VALVIDEXLabel lblNomDll;
        private VALVIDEXLabel lblFenetre;
        private VALVIDEXComboBox cbxFenetre;
        private VALVIDEXButton btnAnnuler;
        private VALVIDEXButton btnOK;
        private VALVIDEXLabel lblCommentaire1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private VALVIDEXLabel lblCommentaire2;
        /// <summary>
        /// Assembly listed when the path box is empty; Resultat also falls back on it.
        /// </summary>
        private Assembly _assemblyCourante;

        public static string Afficher(System.Reflection.Assembly pAssemblyCourante)
        {
            return Afficher(pAssemblyCourante, false);
        }


        public static string Afficher(System.Reflection.Assembly pAssemblyCourante, bool pResultatNoeudAssistant)
        {
            string res = null;
            try
            {

                // Passing null for pForm means the dialog opens with nothing preselected.
                using (FenetreSelectionForm oFenetre = new FenetreSelectionForm(null, pAssemblyCourante))
                {
                    if (oFenetre.ShowDialog() == DialogResult.OK)
                    {
                        res = oFenetre.Resultat;
                    }
                }
            }
            catch (Exception ex)
            {
                AfficheException.Afficher(ex);
            }
            return res;

        }


        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="pForm">Nom de la fenetre sélectionnée</param>
        /// <param name="pAssemblyCourante">Assembly courante</param>
        public FenetreSelectionForm(string pForm, Assembly pAssemblyCourante)
        {
            InitializeComponent();

            _assemblyCourante = pAssemblyCourante;

            // Fills the list from the current assembly before any preselection, since the path box
            // may stay empty and then never raise TextChanged.
            txbNomDll_TextChanged(
               this.txbNomDll,
               new EventArgs());
            
            
            if (String.IsNullOrEmpty(pForm)==false)
            {
                string[] parametres;

                //On extrait les paramètres
                parametres = pForm.Split(',');

                // Example: "MonProjet.MaForm,C:\x\a.dll" gives two parts. Setting the path raises
                // TextChanged, which clears and reloads the list, so the window name must be set
                // afterwards. Text holding two or more commas matches neither branch and
                // preselects nothing.
                if (parametres.GetLength(0) == 2)
                {
                    this.txbNomDll.Text          = (string) parametres.GetValue(1);
                    this.cbxFenetre.Text = (string) parametres.GetValue(0);
                }
                else if (parametres.GetLength(0) == 1)
                {
                    this.cbxFenetre.Text = (string)parametres.GetValue(0);
                }
            }

        }

        #region Custom Code

        private void txbNomDll_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Clearing first means a failure below leaves an empty list rather than the
                // previous assembly's windows.
                cbxFenetre.Items.Clear();

                Assembly oAssembly;

                if (String.IsNullOrEmpty(txbNomDll.Text) == true)
                {
                    oAssembly = _assemblyCourante;
                }
                else
                {
                    oAssembly = Assembly.LoadFrom(txbNomDll.Text);
                }

                // A bad path, an unloadable file or a type load failure throws here and is
                // silently swallowed by the empty catch.
                Type[] types = oAssembly.GetExportedTypes();

                foreach (Type t in types)
                {
                    // IsSubclassOf excludes Form itself; ToString gives the namespace-qualified
                    // name that Resultat later returns.
                    if (t.IsSubclassOf(typeof(Form)))
                    {
                        cbxFenetre.Items.Add(t.ToString());
                    }
                }
            }
            catch
            {
            }
        }

             
        private void btnParcourir_Click(object sender, System.EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Assigning the path raises TextChanged, which reloads the window list.
                txbNomDll.Text = openFileDialog1.FileName;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Retourne le résultat de la form (en fonction des données saisies)
        /// </summary>
        public string Resultat
        {
            get
            {
                string _folderHelpToLoad = txbNomDll.Text ;

                // Empty path returns only the window name, otherwise "name,path", e.g.
                // "MonProjet.MaForm,C:\x\a.dll".
                if (string.IsNullOrEmpty(_folderHelpToLoad))
                {
                    _folderHelpToLoad = Path.Combine(_assemblyCourante.Location, _assemblyCourante.GetName().Name);

                    return this.cbxFenetre.Text ;
                }
                else
                {
                    return String.Format("{0},{1}", this.cbxFenetre.Text, _folderHelpToLoad);
                }
            }
        }
        #endregion

        #region Form Overrides
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal, not from the finalizer
			// path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.lblCommentaire2 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.lblCommentaire1 = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.btnOK = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnAnnuler = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.cbxFenetre = new VALVIDEX.Framework.Win.Composants.VALVIDEXComboBox();
            this.lblFenetre = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.lblNomDll = new VALVIDEX.Framework.Win.Composants.VALVIDEXLabel();
            this.txbNomDll = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.btnParcourir = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.AddExtension = false;
            this.openFileDialog1.DefaultExt = "Dll";
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Fichiers .Net|*.dll;*.exe";
            this.openFileDialog1.InitialDirectory = "x:\\";
            this.openFileDialog1.Title = "Sélection de la Dll";
            // 
            // lblCommentaire2
            // 
            this.lblCommentaire2.Location = new System.Drawing.Point(12, 81);
            this.lblCommentaire2.Name = "lblCommentaire2";
            this.lblCommentaire2.Size = new System.Drawing.Size(473, 32);
            this.lblCommentaire2.TabIndex = 9;
            this.lblCommentaire2.Text = "(Si toutes les fenêtres du projet sélectionné ne sont pas dans la liste, il faut r" +
                "etourner dans ce projet, appuyer sur F6 et recommencer)";
            // 
            // lblCommentaire1
            // 
            this.lblCommentaire1.AutoSize = true;
            this.lblCommentaire1.Location = new System.Drawing.Point(12, 30);
            this.lblCommentaire1.Name = "lblCommentaire1";
            this.lblCommentaire1.Size = new System.Drawing.Size(259, 13);
            this.lblCommentaire1.TabIndex = 8;
            this.lblCommentaire1.Text = "(Laisser vide pour avoir les fenêtres du projet courant)";
            // 
            // btnOK
            // 
            this.btnOK.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.OK;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.ImageIndex = 3;
            this.btnOK.Location = new System.Drawing.Point(320, 116);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&Ok";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAnnuler.ImageIndex = 1;
            this.btnAnnuler.Location = new System.Drawing.Point(401, 116);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 6;
            this.btnAnnuler.Text = "&Annuler";
            this.btnAnnuler.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnnuler.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // cbxFenetre
            // 
            this.cbxFenetre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFenetre.FormattingEnabled = true;
            this.cbxFenetre.Location = new System.Drawing.Point(135, 55);
            this.cbxFenetre.Name = "cbxFenetre";
            this.cbxFenetre.Size = new System.Drawing.Size(311, 21);
            this.cbxFenetre.TabIndex = 5;
            // 
            // lblFenetre
            // 
            this.lblFenetre.AutoSize = true;
            this.lblFenetre.Location = new System.Drawing.Point(12, 58);
            this.lblFenetre.Name = "lblFenetre";
            this.lblFenetre.Size = new System.Drawing.Size(113, 13);
            this.lblFenetre.TabIndex = 4;
            this.lblFenetre.Text = "Sélection de la fenêtre";
            // 
            // lblNomDll
            // 
            this.lblNomDll.AutoSize = true;
            this.lblNomDll.Location = new System.Drawing.Point(12, 10);
            this.lblNomDll.Name = "lblNomDll";
            this.lblNomDll.Size = new System.Drawing.Size(117, 13);
            this.lblNomDll.TabIndex = 2;
            this.lblNomDll.Text = "Dll contenant la fenêtre";
            // 
            // txbNomDll
            // 
            this.txbNomDll.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomDll.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txbNomDll.Location = new System.Drawing.Point(135, 7);
            this.txbNomDll.Name = "txbNomDll";
            this.txbNomDll.Size = new System.Drawing.Size(311, 20);
            this.txbNomDll.TabIndex = 1;
            this.txbNomDll.TextChanged += new System.EventHandler(this.txbNomDll_TextChanged);
            // 
            // btnParcourir
            // 
            this.btnParcourir.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Parcourir;
            this.btnParcourir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnParcourir.ImageIndex = 31;
            this.btnParcourir.Location = new System.Drawing.Point(452, 4);
            this.btnParcourir.Name = "btnParcourir";
            this.btnParcourir.Size = new System.Drawing.Size(24, 24);
            this.btnParcourir.TabIndex = 0;
            this.btnParcourir.UseVisualStyleBackColor = true;
            this.btnParcourir.Click += new System.EventHandler(this.btnParcourir_Click);
            // 
            // FenetreSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 154);
            this.Controls.Add(this.lblCommentaire2);
            this.Controls.Add(this.lblCommentaire1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.cbxFenetre);
            this.Controls.Add(this.lblFenetre);
            this.Controls.Add(this.lblNomDll);
            this.Controls.Add(this.txbNomDll);
            this.Controls.Add(this.btnParcourir);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FenetreSelectionForm";
            this.Text = "Choix de la fenêtre à afficher";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
