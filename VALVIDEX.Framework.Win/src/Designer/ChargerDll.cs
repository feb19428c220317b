/*
 * Lets the user pick an assembly file and one of its Form types, whose name the caller reads
 * through NomFenetre after the dialog returns OK. The path in the read-only text box drives
 * everything: RemplirCombo loads the assembly from it, lists its exported Form subclasses sorted
 * by name in the combo box, and the selection handler copies the chosen entry into _nomFenetre.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using VALVIDEX.Framework.Win.Outils;

#endregion

namespace VALVIDEX.Framework.Win.Designer
{
    public partial class ChargerDll : Form
    {
        #region Champs privés
        /// <summary>
        /// Replaced by RemplirCombo whenever the text box holds a path; otherwise it keeps the
        /// assembly given to the constructor.
        /// </summary>
        private Assembly _assembly;
        /// <summary>
        /// Stays empty until a combo entry is selected, and is not reset when the list is rebound.
        /// </summary>
        private string _nomFenetre = string.Empty;
        #endregion

        #region Constructeurs

        public ChargerDll()
        {
            InitializeComponent();
        }

        public ChargerDll(Assembly pAssembly)
        {
            InitializeComponent();
            _assembly = pAssembly;
            // A null assembly leaves the text box empty, so RemplirCombo then binds an empty list.
            txbNomDll.Text = pAssembly == null ? string.Empty : pAssembly.Location;
            RemplirCombo(_assembly);
        }


        #endregion

        #region Propriétés
        private Assembly AssemblyChoisie
        {
            get
            {
                return _assembly;
            }
        }

        public string NomFenetre
        {
            get
            {
                return _nomFenetre;
            }
        }
        #endregion

        #region Méthodes privées

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                openFileDialog1.Multiselect = false;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    txbNomDll.Text = openFileDialog1.FileName;
                }
                // Runs even when the dialog is cancelled, reloading the list from the unchanged
                // path.
                RemplirCombo(null);
            }
            catch (Exception ex)
            {
                AfficheException.Afficher(ex);
            }

        }

        private void RemplirCombo(Assembly pAssembly)
        {
            try
            {
                // The list is built from the text box path, not from pAssembly; an empty path
                // keeps the current _assembly.
                if (!string.IsNullOrEmpty(txbNomDll.Text))
                {
                    _assembly = Assembly.LoadFrom(txbNomDll.Text);
                }

                List<string> listeDesFenetres = new List<string>();
                if (_assembly != null)
                {

                    Type[] listeTypes = _assembly.GetExportedTypes();

                    cbxNomFenetre.DataSource = null;
                    cbxNomFenetre.SelectedText = null;

                    foreach (Type type in listeTypes)
                    {
                        // IsSubclassOf matches types deriving from Form at any depth but excludes
                        // Form itself.
                        if (type.IsSubclassOf(typeof(Form)))
                        {
                            // Example: type Demo.Fenetre in an assembly named Demo gives the entry
                            // "Demo.Fenetre, Demo".
                            listeDesFenetres.Add(type.FullName + ", "+_assembly.GetName().Name);
                        }
                    }
                    listeDesFenetres.Sort();
                }
                // With no assembly this binds an empty list, which clears the combo box.
                cbxNomFenetre.DataSource = listeDesFenetres;
            }
            catch (Exception ex)
            {
                AfficheException.Afficher(ex);
            }
        }
        #endregion

        private void valvidexButton1_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void valvidexButton2_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void cbxNomFenetre_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and the guard then keeps the previous
            // name.
            if (cbxNomFenetre.SelectedIndex != -1 && cbxNomFenetre.Items[cbxNomFenetre.SelectedIndex] != null)
            {
                _nomFenetre = cbxNomFenetre.Items[cbxNomFenetre.SelectedIndex].ToString();
            }

        }
    }
}
