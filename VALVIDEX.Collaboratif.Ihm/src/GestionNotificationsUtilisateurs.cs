/*
 * Lets an operator choose, for each internal user, which references should trigger a notification
 * mail, then sends all those choices to the collaborative service in one call. The constructor
 * loads the internal users, sorted by login, into the left grid. Selecting a user fetches that
 * user's reference list once and caches it in DictUtilisateursEnCours, and the cached list backs
 * the right grid whose checkbox column is bound to Selectionne. Valider passes the whole
 * dictionary to MiseAJoursNotifications. Search boxes filter each grid by column prefix, and
 * ReplacerChampRecherche keeps them aligned under their columns whenever the form or a column is
 * resized.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VALVIDEX.Framework.Win;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Collaboratif;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Modeles.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Alnorio;

namespace VALVIDEX.Collaboratif.Ihm
{
    public class GestionNotificationsUtilisateurs : VALVIDEXForm
    {
        /// <summary>
        /// Both proxies start null and are created by the properties below, so code should go
        /// through the properties and never read these fields directly.
        /// </summary>
        private ICollaboratifMetierContrat _serviceProxyCollaboratif;
        private IDroitsMetierProxyContrat _serviceProxyDroits;

        /// <summary>
        /// Created on first access, then reused for the life of the dialog.
        /// </summary>
        private ICollaboratifMetierContrat ServiceProxyCollaboratif
        {
            get
            {
                if (_serviceProxyCollaboratif == null)
                {
                    // The factory runs only while the field is null, which gives one collaborative
                    // proxy per dialog instance.
                    _serviceProxyCollaboratif = MetierFabrique.CreerContrat<ICollaboratifMetierContrat>();
                }
                return _serviceProxyCollaboratif;
            }
        }
        /// <summary>
        /// Same lazy pattern as ServiceProxyCollaboratif, applied to the rights contract that
        /// supplies the internal user list.
        /// </summary>
        private IDroitsMetierProxyContrat ServiceProxyDroits
        {
            get
            {
                if (_serviceProxyDroits == null)
                {
                    _serviceProxyDroits = MetierFabrique.CreerContrat<IDroitsMetierProxyContrat>();
                }
                return _serviceProxyDroits;
            }
        }

        /// <summary>
        /// Null until ListeDesUtilisateursInternes succeeds, and replaced by a new binding list
        /// each time the users are reloaded.
        /// </summary>
        private VALVIDEXBindingList<Utilisateur> ListeUtilisateursInternes { get; set; }

        /// <summary>
        /// Holds only the list fetched most recently, while the dictionary entry for each user is
        /// what the references grid is bound to.
        /// </summary>
        private List<ClbMailInfos_Reference> ListeReferences { get; set; }

        /// <summary>
        /// The empty list built in the constructor only serves until the first user selection
        /// replaces it.
        /// </summary>
        private VALVIDEXBindingList<ClbMailInfos_Reference> BindingSrcReferences { get; set; }

        /// <summary>
        /// Keyed by Utilisateur.Identifiant. It holds only users selected at least once since the
        /// dialog opened, and it is never cleared.
        /// </summary>
        private Dictionary<int, List<ClbMailInfos_Reference>> DictUtilisateursEnCours { get; set; }

        /// <summary>
        /// The user whose references the right grid currently shows, and the key used to look them
        /// up in the dictionary.
        /// </summary>
        private Utilisateur UtilisateurCourant { get; set; }

        private List<KeyValuePair<VALVIDEXBindingListFilterDelegate<Utilisateur>, string>> ListeFiltres { get; set; }

        public int LastIndexUtilisateur { get; set; }

        /// <summary>
        /// Opens the dialog modally and disposes it on close. Any exception, from construction or
        /// from an event handler, is logged and shown instead of propagating.
        /// </summary>
        public static void Affiche()
        {
            try
            {
                // The using block disposes the dialog and its components whether it closes through
                // Valider, Annuler or an exception.
                using (var dialog = new GestionNotificationsUtilisateurs())
                {
                    // The returned DialogResult is not read, because Valider does its work in its
                    // Click handler before the dialog closes.
                    dialog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged before it is shown, so it is recorded even if the user
                // dismisses the message.
                Framework.Supervision.Diagnostics.Loggers.Default.Error(ex, "GestionEnvoiMails.Affiche()");
                AfficheException.Afficher(ex);
            }
        }

        #region Constructeur
        /// <summary>
        /// Construction already calls the rights service to load internal users, so a service
        /// failure surfaces through the catch in Affiche.
        /// </summary>
        private GestionNotificationsUtilisateurs()
        {
            // InitializeComponent must run first because it creates the grids configured below.
            InitializeComponent();
            // The dictionary is created before any grid is bound, because the selection handler
            // reads and writes it as soon as a row is selected.
            DictUtilisateursEnCours = new Dictionary<int, List<ClbMailInfos_Reference>>();
            BindingSrcReferences = new VALVIDEXBindingList<ClbMailInfos_Reference>(new List<ClbMailInfos_Reference>());

            // Both grids show only the designer columns, whose DataPropertyName values must match
            // the bound properties.
            dgvReferences.AutoGenerateColumns = dgvUtilisateurs.AutoGenerateColumns = false;


            List<Utilisateur> temp;
            // If the call returns false, the user grid stays unbound and ListeUtilisateursInternes
            // stays null.
            if (ServiceProxyDroits.ListeDesUtilisateursInternes(Global.Ihm.Environnement.InfoCabinet, false, out temp))
            {
                // The list is sorted before it is wrapped, so the grid's initial row order is
                // ascending by login.
                temp.Sort(FiltrerParLogin);
                dgvUtilisateurs.DataSource = ListeUtilisateursInternes = new VALVIDEXBindingList<Utilisateur>(temp);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Comparison used by Sort, ordering users by login. string.Compare is culture-sensitive
        /// and places a null login before any other.
        /// </summary>
        private int FiltrerParLogin(Utilisateur p1, Utilisateur p2)
        {
            // Example: logins "martin" and "dupont" return a positive value, so Sort places dupont
            // first.
            return string.Compare(p1.Login, p2.Login);
        }

        private void dgvUtilisateurs_SelectionChanged(object sender, EventArgs e)
        {
            // SelectionChanged also fires when the grid is rebound or the selection is cleared.
            // With no selected row, the previous user's references stay displayed.
            if (dgvUtilisateurs.SelectedRows != null && dgvUtilisateurs.SelectedRows.Count > 0)
            {
                // DataBoundItem is the Utilisateur behind the row, and the cast relies on the user
                // grid being bound to Utilisateur items.
                UtilisateurCourant = (Utilisateur) dgvUtilisateurs.SelectedRows[0].DataBoundItem;
                // The index refers to the row as displayed, so it can change after filtering or
                // rebinding.
                LastIndexUtilisateur = dgvUtilisateurs.SelectedRows[0].Index;
                // The dictionary keeps the first list fetched for each user, so returning to a
                // user rebinds that same list instead of calling the service again.
                if (!DictUtilisateursEnCours.ContainsKey(UtilisateurCourant.Identifiant))
                {
                    // The service is called at most once for each distinct Identifiant during the
                    // life of the dialog.
                    ListeReferences = ServiceProxyCollaboratif.RecupererListeReferences_Utilisateur(UtilisateurCourant.Identifiant);
                    // Add throws on a duplicate key, and the ContainsKey check above keeps it from
                    // ever seeing one.
                    DictUtilisateursEnCours.Add(UtilisateurCourant.Identifiant, ListeReferences);

                }
                // A new binding list is built on every selection change. Checkbox edits reach the
                // dictionary only through the list object it holds.
                BindingSrcReferences = new VALVIDEXBindingList<ClbMailInfos_Reference>(DictUtilisateursEnCours[UtilisateurCourant.Identifiant]);
                // From here on, checkbox edits in the references grid apply to the entries cached
                // for UtilisateurCourant.
                dgvReferences.DataSource = BindingSrcReferences;
            }
        }

        private void btnValider_Click(object sender, EventArgs e)
        {
            // Only users present in the dictionary are sent. If no user was ever selected, the
            // service is not called at all.
            if (DictUtilisateursEnCours != null && DictUtilisateursEnCours.Count > 0)
            {
                // The whole dictionary is sent, including users whose boxes were left untouched.
                // Example: selecting users 3 and 7 and changing only user 7 still sends two
                // entries.
                ServiceProxyCollaboratif.MiseAJoursNotifications(DictUtilisateursEnCours);
            }
        }

        private void btnGestionUtilisateurs_Click(object sender, EventArgs e)
        {
            // After the user management screen, the user list is reloaded and rebound. Choices
            // already loaded in the dictionary are kept for users whose Identifiant is unchanged.
            Droits.Ihm.ListeUtilisateurs.Afficher(false, false);
            // This repeats the constructor's loading step. If the call returns false, the previous
            // list stays bound.
            List<Utilisateur> temp;
            if (ServiceProxyDroits.ListeDesUtilisateursInternes(Global.Ihm.Environnement.InfoCabinet, false, out temp))
            {
                temp.Sort(FiltrerParLogin);
                // Rebinding can change the selected row, which reruns the selection handler and
                // rebinds the references for whichever user is now selected.
                dgvUtilisateurs.DataSource = ListeUtilisateursInternes = new VALVIDEXBindingList<Utilisateur>(temp);
            }
        }

        private void tbxRechercheLogin_TextChanged(object sender, EventArgs e)
        {
            // Each user search box filters on one property by prefix, and the string passed must
            // match the property name on Utilisateur.
            dgvUtilisateurs.Recherche<Utilisateur>("Login", tbxRechercheLogin.Text, StringSearchModeValeur.StartsWith, false);
        }

        private void tbxRechercheNom_TextChanged(object sender, EventArgs e)
        {
            dgvUtilisateurs.Recherche<Utilisateur>("Nom", tbxRechercheNom.Text, StringSearchModeValeur.StartsWith, false);
        }

        private void tbxRecherchePrenom_TextChanged(object sender, EventArgs e)
        {
            dgvUtilisateurs.Recherche<Utilisateur>("Prenom", tbxRecherchePrenom.Text, StringSearchModeValeur.StartsWith, false);
        }

        private void tbxRechercheEMail_TextChanged(object sender, EventArgs e)
        {
            dgvUtilisateurs.Recherche<Utilisateur>("EMail", tbxRechercheEMail.Text, StringSearchModeValeur.StartsWith, false);
        }

        private void tbxRechercheReference_TextChanged(object sender, EventArgs e)
        {
            // The reference search boxes key on ReferenceMetier, Nom and Prenom of
            // ClbMailInfos_Reference, matching the DataPropertyName of their columns.
            dgvReferences.Recherche<ClbMailInfos_Reference>("ReferenceMetier", tbxRechercheReference.Text,
                                                            StringSearchModeValeur.StartsWith, false);
        }

        private void tbxRechercheENomDossier_TextChanged(object sender, EventArgs e)
        {
            // This handler is attached to the TextChanged event of tbxRechercheNomDossier despite
            // the spelling of its own name.
            dgvReferences.Recherche<ClbMailInfos_Reference>("Nom", tbxRechercheNomDossier.Text,
                                                            StringSearchModeValeur.StartsWith, false);
        }

        private void tbxRecherchePrenomDossier_TextChanged(object sender, EventArgs e)
        {
            dgvReferences.Recherche<ClbMailInfos_Reference>("Prenom", tbxRecherchePrenomDossier.Text,
                                                            StringSearchModeValeur.StartsWith, false);
        }

        /// <summary>
        /// A private Dossier subclass marked Serializable that holds a partial copy of another
        /// dossier.
        /// </summary>
        [Serializable]
        private class BindDossier : Dossier
        {
            /// <summary>
            /// Only Nom, Prenom and ReferenceMetier are copied from the source dossier.
            /// </summary>
            public BindDossier(Dossier pDossier)
            {
                Nom = pDossier.Nom;
                Prenom = pDossier.Prenom;
                ReferenceMetier = pDossier.ReferenceMetier;
            }
        }

        /// <summary>
        /// Lines each search box up under its grid column, with the same left edge and width, just
        /// below the group box. Example: a group box at Left 12 with Login 125 and Nom 125 puts the
        /// Login box at 17 and the Nom box at 142.
        /// </summary>
        private void ReplacerChampRecherche()
        {
            try
            {
                // The 5-pixel inset from the group box's left edge gives the first box's left
                // position.
                int left = gpxUtilisateur.Left + 5;
                DataGridViewColumn dataGridViewColumn;
                TextBox textBox;
                // Columns are walked by collection index, not DisplayIndex, so box positions
                // follow the designer order even after the user drags columns into a new order.
                for (int i = 0; i < dgvUtilisateurs.ColumnCount; i++)
                {
                    dataGridViewColumn = dgvUtilisateurs.Columns[i];
                    if (dataGridViewColumn == col_Login)
                    {
                        textBox = tbxRechercheLogin;
                    }
                    else if (dataGridViewColumn == col_Nom)
                    {
                        textBox = tbxRechercheNom;
                    }
                    else if (dataGridViewColumn == col_Prenom)
                    {
                        textBox = tbxRecherchePrenom;
                    }
                    else if (dataGridViewColumn == col_Email)
                    {
                        textBox = tbxRechercheEMail;
                    }
                    else
                    {
                        textBox = null;
                    }

                    if (textBox != null)
                    {
                        textBox.Left = left;
                        // Example: gpxUtilisateur at Top 54 with Height 404 puts the boxes at Top
                        // 463.
                        textBox.Top = gpxUtilisateur.Height + gpxUtilisateur.Top + 5;
                        textBox.Width = dataGridViewColumn.Width;
                    }

                    // Only visible columns advance the offset. A hidden column's box still gets
                    // the current position and that column's width.
                    if (dataGridViewColumn.Visible)
                    {
                        // Example: visible widths 125 and 125 move the offset from 17 to 142 and
                        // then to 267 for the Prenom box.
                        left += dataGridViewColumn.Width;
                    }
                }

                // The references row starts again from its own group box.
                left = gpxReferences.Left + 5;

                // The checkbox column has no search box, but its width still shifts the later
                // boxes. Example: gpxReferences at Left 537 starts at 542, and col_selection at 50
                // puts the reference box at 592.
                for (int i = 0; i < dgvReferences.ColumnCount; i++)
                {
                    dataGridViewColumn = dgvReferences.Columns[i];
                    if (dataGridViewColumn == col_ReferenceMetier)
                    {
                        textBox = tbxRechercheReference;
                    }
                    else if (dataGridViewColumn == col_nomREF)
                    {
                        textBox = tbxRechercheNomDossier;
                    }
                    else if (dataGridViewColumn == col_prenomREF)
                    {
                        textBox = tbxRecherchePrenomDossier;
                    }
                    else
                    {
                        textBox = null;
                    }

                    if (textBox != null)
                    {
                        textBox.Left = left;
                        textBox.Top = gpxReferences.Height + gpxReferences.Top + 5;
                        textBox.Width = dataGridViewColumn.Width;
                    }

                    if (dataGridViewColumn.Visible)
                    {
                        left += dataGridViewColumn.Width;
                    }
                }
            }
            catch (Exception ex)
            {
                // Layout errors are shown to the user and not rethrown, because this runs from
                // resize and column-width events.
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// This handler is also attached to the references grid, so a width change in either grid
        /// realigns both rows of search boxes.
        /// </summary>
        private void dgvUtilisateurs_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            ReplacerChampRecherche();
        }

        private void GestionNotificationsUtilisateurs_Resize(object sender, EventArgs e)
        {
            // The Prenom and ReferenceMetier columns use Fill sizing, so resizing the form changes
            // their widths and the boxes must follow.
            ReplacerChampRecherche();
        }
        #endregion

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Container for designer-created components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private VALVIDEXDataGridView dgvUtilisateurs;
        private VALVIDEXDataGridView dgvReferences;
        private VALVIDEXButton btnValider;
        private VALVIDEXButton btnAnnuler;
        private VALVIDEXGroupBox gpxUtilisateur;
        private VALVIDEXGroupBox gpxReferences;
        private VALVIDEXLabel lblTextInfo;
        private VALVIDEXButton btnGestionUtilisateurs;
        private DataGridViewCheckBoxColumn col_selection;
        private DataGridViewTextBoxColumn col_ReferenceMetier;
        private DataGridViewTextBoxColumn col_nomREF;
        private DataGridViewTextBoxColumn col_prenomREF;
        private DataGridViewTextBoxColumn col_Login;
        private DataGridViewTextBoxColumn col_Nom;
        private DataGridViewTextBoxColumn col_Prenom;
        private DataGridViewTextBoxColumn col_Email;
        private VALVIDEXTextBox tbxRecherchePrenom;
        private VALVIDEXTextBox tbxRechercheNom;
        private VALVIDEXTextBox tbxRechercheLogin;
        private VALVIDEXTextBox tbxRechercheEMail;
        private VALVIDEXTextBox tbxRecherchePrenomDossier;
        private VALVIDEXTextBox tbxRechercheNomDossier;
        private VALVIDEXTextBox tbxRechercheReference;

        /// <summary>
        /// When disposing is true, the components container is released before the base form
        /// disposes its controls.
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
        /// Builds both grids, their columns and the buttons, and wires every event handler in this
        /// class, so renaming a handler means updating its wiring here. The user grid is read-only
        /// with single full-row selection, and in the references grid only col_selection is
        /// editable.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle styleEnteteUtilisateurs = new DataGridViewCellStyle();
            DataGridViewCellStyle styleEnteteReferences = new DataGridViewCellStyle();
            this.dgvUtilisateurs = new VALVIDEXDataGridView();
            this.col_Login = new DataGridViewTextBoxColumn();
            this.col_Nom = new DataGridViewTextBoxColumn();
            this.col_Prenom = new DataGridViewTextBoxColumn();
            this.col_Email = new DataGridViewTextBoxColumn();
            this.dgvReferences = new VALVIDEXDataGridView();
            this.col_selection = new DataGridViewCheckBoxColumn();
            this.col_ReferenceMetier = new DataGridViewTextBoxColumn();
            this.col_nomREF = new DataGridViewTextBoxColumn();
            this.col_prenomREF = new DataGridViewTextBoxColumn();
            this.btnValider = new VALVIDEXButton();
            this.btnAnnuler = new VALVIDEXButton();
            this.gpxUtilisateur = new VALVIDEXGroupBox();
            this.gpxReferences = new VALVIDEXGroupBox();
            this.lblTextInfo = new VALVIDEXLabel();
            this.btnGestionUtilisateurs = new VALVIDEXButton();
            this.tbxRecherchePrenom = new VALVIDEXTextBox();
            this.tbxRechercheNom = new VALVIDEXTextBox();
            this.tbxRechercheLogin = new VALVIDEXTextBox();
            this.tbxRechercheEMail = new VALVIDEXTextBox();
            this.tbxRecherchePrenomDossier = new VALVIDEXTextBox();
            this.tbxRechercheNomDossier = new VALVIDEXTextBox();
            this.tbxRechercheReference = new VALVIDEXTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUtilisateurs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReferences)).BeginInit();
            this.gpxUtilisateur.SuspendLayout();
            this.gpxReferences.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvUtilisateurs
            // 
            this.dgvUtilisateurs.AllowUserToAddRows = false;
            this.dgvUtilisateurs.AllowUserToDeleteRows = false;
            this.dgvUtilisateurs.AllowUserToOrderColumns = true;
            this.dgvUtilisateurs.AllowUserToResizeRows = false;
            styleEnteteUtilisateurs.Alignment = DataGridViewContentAlignment.MiddleCenter;
            styleEnteteUtilisateurs.BackColor = SystemColors.Control;
            styleEnteteUtilisateurs.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            styleEnteteUtilisateurs.ForeColor = SystemColors.WindowText;
            styleEnteteUtilisateurs.SelectionBackColor = SystemColors.Highlight;
            styleEnteteUtilisateurs.SelectionForeColor = SystemColors.HighlightText;
            styleEnteteUtilisateurs.WrapMode = DataGridViewTriState.True;
            this.dgvUtilisateurs.ColumnHeadersDefaultCellStyle = styleEnteteUtilisateurs;
            this.dgvUtilisateurs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUtilisateurs.Columns.AddRange(new DataGridViewColumn[] {
                this.col_Login,
                this.col_Nom,
                this.col_Prenom,
                this.col_Email});
            this.dgvUtilisateurs.Dock = DockStyle.Fill;
            this.dgvUtilisateurs.Location = new Point(3, 16);
            this.dgvUtilisateurs.MultiSelect = false;
            this.dgvUtilisateurs.Name = "dgvUtilisateurs";
            this.dgvUtilisateurs.ReadOnly = true;
            this.dgvUtilisateurs.RowHeadersVisible = false;
            this.dgvUtilisateurs.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvUtilisateurs.Size = new Size(513, 385);
            this.dgvUtilisateurs.TabIndex = 0;
            this.dgvUtilisateurs.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dgvUtilisateurs_ColumnWidthChanged);
            this.dgvUtilisateurs.SelectionChanged += new EventHandler(this.dgvUtilisateurs_SelectionChanged);
            // 
            // col_Login
            // 
            this.col_Login.DataPropertyName = "Login";
            this.col_Login.FillWeight = 150F;
            this.col_Login.HeaderText = "Login";
            this.col_Login.MinimumWidth = 100;
            this.col_Login.Name = "col_Login";
            this.col_Login.ReadOnly = true;
            this.col_Login.Width = 125;
            // 
            // col_Nom
            // 
            this.col_Nom.DataPropertyName = "Nom";
            this.col_Nom.FillWeight = 150F;
            this.col_Nom.HeaderText = "Nom";
            this.col_Nom.MinimumWidth = 100;
            this.col_Nom.Name = "col_Nom";
            this.col_Nom.ReadOnly = true;
            this.col_Nom.Width = 125;
            // 
            // col_Prenom
            // 
            this.col_Prenom.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.col_Prenom.DataPropertyName = "Prenom";
            this.col_Prenom.FillWeight = 150F;
            this.col_Prenom.HeaderText = "Prénom";
            this.col_Prenom.MinimumWidth = 100;
            this.col_Prenom.Name = "col_Prenom";
            this.col_Prenom.ReadOnly = true;
            // 
            // col_Email
            // 
            this.col_Email.DataPropertyName = "EMail";
            this.col_Email.HeaderText = "Email";
            this.col_Email.Name = "col_Email";
            this.col_Email.ReadOnly = true;
            this.col_Email.Width = 125;
            // 
            // dgvReferences
            // 
            this.dgvReferences.AllowUserToAddRows = false;
            styleEnteteReferences.Alignment = DataGridViewContentAlignment.MiddleCenter;
            styleEnteteReferences.BackColor = SystemColors.Control;
            styleEnteteReferences.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            styleEnteteReferences.ForeColor = SystemColors.WindowText;
            styleEnteteReferences.SelectionBackColor = SystemColors.Highlight;
            styleEnteteReferences.SelectionForeColor = SystemColors.HighlightText;
            styleEnteteReferences.WrapMode = DataGridViewTriState.True;
            this.dgvReferences.ColumnHeadersDefaultCellStyle = styleEnteteReferences;
            this.dgvReferences.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReferences.Columns.AddRange(new DataGridViewColumn[] {
                this.col_selection,
                this.col_ReferenceMetier,
                this.col_nomREF,
                this.col_prenomREF});
            this.dgvReferences.Dock = DockStyle.Fill;
            this.dgvReferences.Location = new Point(3, 16);
            this.dgvReferences.Name = "dgvReferences";
            this.dgvReferences.RowHeadersVisible = false;
            this.dgvReferences.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvReferences.Size = new Size(588, 385);
            this.dgvReferences.TabIndex = 1;
            this.dgvReferences.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dgvUtilisateurs_ColumnWidthChanged);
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
            this.col_ReferenceMetier.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.col_ReferenceMetier.DataPropertyName = "ReferenceMetier";
            this.col_ReferenceMetier.HeaderText = "Référence";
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
            // btnValider
            // 
            this.btnValider.Action = ImagesActions.TypeActionValeur.OK;
            this.btnValider.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnValider.DialogResult = DialogResult.Yes;
            this.btnValider.ImageIndex = 4;
            this.btnValider.Location = new Point(975, 493);
            this.btnValider.Name = "btnValider";
            this.btnValider.Size = new Size(75, 23);
            this.btnValider.TabIndex = 2;
            this.btnValider.Text = "Valider";
            this.btnValider.UseVisualStyleBackColor = true;
            this.btnValider.Click += new EventHandler(this.btnValider_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Action = ImagesActions.TypeActionValeur.Annuler;
            this.btnAnnuler.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnAnnuler.DialogResult = DialogResult.Cancel;
            this.btnAnnuler.ImageIndex = 1;
            this.btnAnnuler.Location = new Point(1056, 493);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new Size(75, 23);
            this.btnAnnuler.TabIndex = 3;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // gpxUtilisateur
            // 
            this.gpxUtilisateur.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.gpxUtilisateur.Controls.Add(this.dgvUtilisateurs);
            this.gpxUtilisateur.Location = new Point(12, 54);
            this.gpxUtilisateur.Name = "gpxUtilisateur";
            this.gpxUtilisateur.Size = new Size(519, 404);
            this.gpxUtilisateur.TabIndex = 4;
            this.gpxUtilisateur.TabStop = false;
            this.gpxUtilisateur.Text = "Liste des utilisateurs internes";
            // 
            // gpxReferences
            // 
            this.gpxReferences.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.gpxReferences.Controls.Add(this.dgvReferences);
            this.gpxReferences.Location = new Point(537, 54);
            this.gpxReferences.Name = "gpxReferences";
            this.gpxReferences.Size = new Size(594, 404);
            this.gpxReferences.TabIndex = 5;
            this.gpxReferences.TabStop = false;
            this.gpxReferences.Text = "Liste des références";
            // 
            // lblTextInfo
            // 
            this.lblTextInfo.AutoSize = true;
            this.lblTextInfo.Location = new Point(12, 9);
            this.lblTextInfo.Name = "lblTextInfo";
            this.lblTextInfo.Size = new Size(527, 26);
            this.lblTextInfo.TabIndex = 6;
            this.lblTextInfo.Text = "Pour chaque utilisateur interne, vous pouvez sélectionner les références pour lesquelles il souhaite être informé\r\npar mail lorsque des acquisitions sont réalisées.";
            // 
            // btnGestionUtilisateurs
            // 
            this.btnGestionUtilisateurs.Action = ImagesActions.TypeActionValeur.Detail;
            this.btnGestionUtilisateurs.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnGestionUtilisateurs.ImageIndex = 14;
            this.btnGestionUtilisateurs.Location = new Point(15, 493);
            this.btnGestionUtilisateurs.Name = "btnGestionUtilisateurs";
            this.btnGestionUtilisateurs.Size = new Size(206, 23);
            this.btnGestionUtilisateurs.TabIndex = 10;
            this.btnGestionUtilisateurs.Text = "Gestion des utilisateurs internes";
            this.btnGestionUtilisateurs.UseVisualStyleBackColor = true;
            this.btnGestionUtilisateurs.Click += new EventHandler(this.btnGestionUtilisateurs_Click);
            // 
            // tbxRecherchePrenom
            // 
            this.tbxRecherchePrenom.BackColor = SystemColors.Window;
            this.tbxRecherchePrenom.ForeColor = SystemColors.WindowText;
            this.tbxRecherchePrenom.Location = new Point(256, 461);
            this.tbxRecherchePrenom.Name = "tbxRecherchePrenom";
            this.tbxRecherchePrenom.Size = new Size(111, 20);
            this.tbxRecherchePrenom.TabIndex = 13;
            this.tbxRecherchePrenom.TextChanged += new EventHandler(this.tbxRecherchePrenom_TextChanged);
            // 
            // tbxRechercheNom
            // 
            this.tbxRechercheNom.BackColor = SystemColors.Window;
            this.tbxRechercheNom.ForeColor = SystemColors.WindowText;
            this.tbxRechercheNom.Location = new Point(139, 461);
            this.tbxRechercheNom.Name = "tbxRechercheNom";
            this.tbxRechercheNom.Size = new Size(111, 20);
            this.tbxRechercheNom.TabIndex = 12;
            this.tbxRechercheNom.TextChanged += new EventHandler(this.tbxRechercheNom_TextChanged);
            // 
            // tbxRechercheLogin
            // 
            this.tbxRechercheLogin.BackColor = SystemColors.Window;
            this.tbxRechercheLogin.ForeColor = SystemColors.WindowText;
            this.tbxRechercheLogin.Location = new Point(15, 461);
            this.tbxRechercheLogin.Name = "tbxRechercheLogin";
            this.tbxRechercheLogin.Size = new Size(115, 20);
            this.tbxRechercheLogin.TabIndex = 11;
            this.tbxRechercheLogin.TextChanged += new EventHandler(this.tbxRechercheLogin_TextChanged);
            // 
            // tbxRechercheEMail
            // 
            this.tbxRechercheEMail.BackColor = SystemColors.Window;
            this.tbxRechercheEMail.ForeColor = SystemColors.WindowText;
            this.tbxRechercheEMail.Location = new Point(377, 461);
            this.tbxRechercheEMail.Name = "tbxRechercheEMail";
            this.tbxRechercheEMail.Size = new Size(119, 20);
            this.tbxRechercheEMail.TabIndex = 14;
            this.tbxRechercheEMail.TextChanged += new EventHandler(this.tbxRechercheEMail_TextChanged);
            // 
            // tbxRecherchePrenomDossier
            // 
            this.tbxRecherchePrenomDossier.BackColor = SystemColors.Window;
            this.tbxRecherchePrenomDossier.ForeColor = SystemColors.WindowText;
            this.tbxRecherchePrenomDossier.Location = new Point(960, 461);
            this.tbxRecherchePrenomDossier.Name = "tbxRecherchePrenomDossier";
            this.tbxRecherchePrenomDossier.Size = new Size(145, 20);
            this.tbxRecherchePrenomDossier.TabIndex = 17;
            this.tbxRecherchePrenomDossier.TextChanged += new EventHandler(this.tbxRecherchePrenomDossier_TextChanged);
            // 
            // tbxRechercheNomDossier
            // 
            this.tbxRechercheNomDossier.BackColor = SystemColors.Window;
            this.tbxRechercheNomDossier.ForeColor = SystemColors.WindowText;
            this.tbxRechercheNomDossier.Location = new Point(807, 461);
            this.tbxRechercheNomDossier.Name = "tbxRechercheNomDossier";
            this.tbxRechercheNomDossier.Size = new Size(147, 20);
            this.tbxRechercheNomDossier.TabIndex = 16;
            this.tbxRechercheNomDossier.TextChanged += new EventHandler(this.tbxRechercheENomDossier_TextChanged);
            // 
            // tbxRechercheReference
            // 
            this.tbxRechercheReference.BackColor = SystemColors.Window;
            this.tbxRechercheReference.ForeColor = SystemColors.WindowText;
            this.tbxRechercheReference.Location = new Point(573, 461);
            this.tbxRechercheReference.Name = "tbxRechercheReference";
            this.tbxRechercheReference.Size = new Size(228, 20);
            this.tbxRechercheReference.TabIndex = 15;
            this.tbxRechercheReference.TextChanged += new EventHandler(this.tbxRechercheReference_TextChanged);
            // 
            // GestionNotificationsUtilisateurs
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1143, 528);
            this.Controls.Add(this.tbxRecherchePrenomDossier);
            this.Controls.Add(this.tbxRechercheNomDossier);
            this.Controls.Add(this.tbxRechercheReference);
            this.Controls.Add(this.tbxRechercheEMail);
            this.Controls.Add(this.tbxRecherchePrenom);
            this.Controls.Add(this.tbxRechercheNom);
            this.Controls.Add(this.tbxRechercheLogin);
            this.Controls.Add(this.btnGestionUtilisateurs);
            this.Controls.Add(this.lblTextInfo);
            this.Controls.Add(this.gpxReferences);
            this.Controls.Add(this.gpxUtilisateur);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnValider);
            this.MinimumSize = new Size(920, 470);
            this.Name = "GestionNotificationsUtilisateurs";
            this.Text = "Gestion de l'envoi de mails suite à l'acquisition";
            this.Resize += new EventHandler(this.GestionNotificationsUtilisateurs_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUtilisateurs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReferences)).EndInit();
            this.gpxUtilisateur.ResumeLayout(false);
            this.gpxReferences.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
