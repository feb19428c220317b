/*
 * A modal WinForms dialog that writes a message for a Dossier and stores it through the
 * collaborative contract. The static Afficher builds the form, shows it modally and returns true
 * only after a send. The constructor prepares MessageCourant with its user, sender type and
 * transfer direction taken from pEstCabinet, and fills the subject when a reply is being written.
 * The attachment buttons add files to the grid or remove them from it. Envoyer takes the subject
 * and RTF text, adds a quote of the original message to a reply, and passes MessageCourant to
 * InsererMessage, which may return another instance.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Metier.Modeles.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Contrats.Collaboratif;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Designer;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Collaboratif.Ihm
{
    public class EnvoyerMessage : Form
    {
        private VALVIDEXBindingList<ClbPieceJointe> ListePieceJointe
        {
            get;
            set;
        }
        /// <summary>
        /// Created in the constructor before any handler can run. The attachment and send handlers
        /// then fill it in; after a send it holds the instance the service returned.
        /// </summary>
        private ClbMessage MessageCourant
        {
            get;
            set;
        }
        /// <summary>
        /// Kept only so that btnTest_Click can open the inbox for the same reference.
        /// </summary>
        private Dossier ReferenceCourante
        {
            get;
            set;
        }
        /// <summary>
        /// True when the firm side sends. It sets the sender type, the first transfer direction and
        /// the title, and it is passed on to the inbox.
        /// </summary>
        private Boolean EstCabinet
        {
            get;
            set;
        }
        /// <summary>
        /// The message being answered, or null for a new message. When it is set, the subject gets
        /// the "Re : " prefix and Envoyer adds a quote of it.
        /// </summary>
        private ClbMessage MessageOrigine
        {
            get;
            set;
        }

        #region service

        private IMetierContratBase _serviceCollabortif;
        /// <summary>
        /// The contract is created on first use and kept in a field typed as the base contract, so
        /// it is cast back on each read.
        /// </summary>
        private ICollaboratifMetierContrat ServiceCollaboratif
        {
            get
            {
                if (_serviceCollabortif == null)
                {
                    _serviceCollabortif = MetierFabrique.CreerContrat<ICollaboratifMetierContrat>(); //ICollaboratifMetierContrat
                }
                return (ICollaboratifMetierContrat)_serviceCollabortif;
            }
        }
        #endregion

        /// <summary>
        /// Affiche la boite de dialogue permettant l'envoi d'un message.
        /// </summary>
        /// <param name="pReference">Reference ou est posté le message</param>
        /// <param name="pUtilisateur">Utilisateur qui poste le message</param>
        public static Boolean Afficher(Dossier pReference, Utilisateur pUtilisateur, ClbMessage pMessageOrigine, Boolean pEstCabinet)
        {
            // This stays false on Annuler, when the window is closed, and when an exception is
            // caught below.
            Boolean lResult = false;
            try
            {
                // A form shown with ShowDialog is not disposed when it closes, so the using block
                // frees it once the dialog returns.
                using (EnvoyerMessage lEnvoyerMessage = new EnvoyerMessage(pReference, pUtilisateur, pMessageOrigine, pEstCabinet))
                {
                    if (lEnvoyerMessage.ShowDialog() == DialogResult.OK)
                    {
                        lResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception caught here is logged and shown to the user instead of reaching the
                // caller, who then gets false.
                Loggers.Default.Error(ex, "Object.Affiche()");
                AfficheException.Afficher(ex);
            }

            return lResult;
        }

        private EnvoyerMessage(Dossier pReference, Utilisateur pUtilisateur, ClbMessage pMessageOrigine, Boolean pEstCabinet)
        {
            InitializeComponent();

            // pReference must not be null. It is read here before anything else uses it, and the
            // reference line shows as "ReferenceMetier - Nom".
            tbxReference.Text = String.Format("{0} - {1}", pReference.ReferenceMetier, pReference.Nom);

            EstCabinet = pEstCabinet;

            //Référence à laquelle 'est associé ce message
            ReferenceCourante = pReference;
            //Initialisation du message
            MessageCourant = new ClbMessage(pReference.ReferenceTechnique);
            // pUtilisateur must not be null, because only its Identifiant is copied onto the
            // message.
            MessageCourant.IdUtilisateur = pUtilisateur.Identifiant;
            //Emetteur et sens de transfert du message
            MessageCourant.TypeEmetteur = EstCabinet ? CLbEmetteurValeur.CABINET : CLbEmetteurValeur.ENTREPRISE;
            // The firm side sends with TRANSFERT_CAB_ENT and the company side with
            // TRANSFERT_ENT_CAB. Envoyer replaces this value before saving.
            MessageCourant.TypeTransfert = EstCabinet ? ClbTransfertValeur.TRANSFERT_CAB_ENT : ClbTransfertValeur.TRANSFERT_ENT_CAB;

            // The title names the receiver, so it follows the sender type set just above.
            switch (MessageCourant.TypeEmetteur)
            {
                case CLbEmetteurValeur.CABINET:
                    this.Text = "Envoyer un message à l'entreprise";
                    break;
                case CLbEmetteurValeur.ENTREPRISE:
                    this.Text = "Envoyer un message au cabinet";
                    break;
                default:
                    this.Text = "Envoyer un message";
                    break;
            }

            // Only the designer column ColNom, bound to NomCourt, appears in the grid.
            dgvPieceJointes.AutoGenerateColumns = false;
            MessageOrigine = pMessageOrigine;

            // For a reply, MessageOrigine.Objet must not be null, because IndexOf is called on it.
            if (MessageOrigine != null)
            {
                // The check looks for "Re : " anywhere in the subject, not only at the start, so
                // "Fw: Re : Bilan" stays unchanged and "Bilan" becomes "Re : Bilan".
                if (MessageOrigine.Objet.IndexOf("Re : ") != -1)
                {
                    tbxObjet.Text = MessageOrigine.Objet;
                }
                else
                {
                    tbxObjet.Text = "Re : " + MessageOrigine.Objet;
                }
            }

        }

        private void BtnAjouterPiece_Click(object sender, EventArgs e)
        {

            FileInfo lFile = null;
            // Multiselect is on in the designer, so FileNames can hold several paths from one
            // pick.
            if (ofdPiecejointe.ShowDialog() == DialogResult.OK)
            {

                foreach (String p_itemFile in ofdPiecejointe.FileNames)
                {
                    try
                    {
                        lFile = new FileInfo(p_itemFile);
                        if (lFile.IsReadOnly)
                        {
                            // This clears the read-only attribute of the chosen file on disk, not
                            // just in the attachment.
                            lFile.IsReadOnly = false;
                        }
                        // Each attachment is built from the message's ReferenceTechnique and the
                        // full path of the file. The same file picked twice is added twice.
                        MessageCourant.pListePiecesJointes.Add(new ClbPieceJointe(MessageCourant.ReferenceTechnique, p_itemFile));
                    }
                    catch (Exception ex)
                    {
                        AfficheException.Afficher(ex);
                        Loggers.Default.Error(ex, "EnvoyerMessage.BtnAjouterPiece_Click()");
                        Loggers.Default.Warning("Fichier : {0}", p_itemFile);
                        // On the first failing file the loop stops; files picked after it are not
                        // added, while those before it stay attached.
                        break;
                    }
                }
                // The grid is rebound to a new list built from pListePiecesJointes after each
                // pick.
                bdingSourcePiecesJointes.DataSource = new VALVIDEXBindingList<ClbPieceJointe>(MessageCourant.pListePiecesJointes);
                dgvPieceJointes.DataSource = bdingSourcePiecesJointes;
            }

        }

        /// <summary>
        /// For a reply, the quoted header and the original text reach the end of rtbxMessage
        /// through the clipboard, so whatever the user had copied before is replaced. Steps: copy
        /// the header, load the original text, paste the header in front of it, copy the whole
        /// result, then paste it after what the user typed.
        /// </summary>
        private void btnEnvoyer_Click(object sender, EventArgs e)
        {

            String lMessageRtf = String.Empty;
            ClbMessage lResultatService = MessageCourant;
            // Only a null or empty subject is refused; a subject made only of spaces is accepted.
            if (!string.IsNullOrEmpty(tbxObjet.Text))
            {
                if (MessageOrigine != null)
                {

                    // This RichTextBox is never shown. It is used only to join the header to the
                    // original text before copying the result.
                    System.Windows.Forms.RichTextBox lRichTextBox = new System.Windows.Forms.RichTextBox();

                    System.Text.StringBuilder lSB = new System.Text.StringBuilder();
                    // The header is built by hand as RTF with code page 1252; the accented letter
                    // of "Envoyé" has to stay written as the escape \'e9.
                    lSB.Append("{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1036{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}}\r\n");
                    lSB.Append("\\viewkind4\\uc1\\pard\\f0\\fs17 \\par//-------------------------------------------------\\par\r\n");
                    // The login and the subject go through EchapperRtf so that braces or
                    // backslashes in them cannot end the RTF group early. The date is added as it
                    // is.
                    lSB.Append("\\b\\fs17 De :\\b0\\fs17  " + EchapperRtf(MessageOrigine.LoginUtilisateur) + "\\par\r\n");
                    lSB.Append("\\b\\fs17 Envoy\\'e9 \\b0\\fs17 : " + MessageOrigine.DateEnvoiValeur + "\\par\r\n");
                    lSB.Append("\\b\\fs17 Objet :\\b0\\fs17  " + EchapperRtf(MessageOrigine.Objet) + "\\par\r\n");
                    lSB.Append("\\par\r\n");
                    lSB.Append("\\par\r\n");
                    lSB.Append("}\r\n");

                    lRichTextBox.Rtf = lSB.ToString();
                    // Selecting the whole header before Copy() makes the clipboard carry its bold
                    // formatting, not just plain text.
                    lRichTextBox.SelectionStart = 0;
                    lRichTextBox.SelectionLength = lRichTextBox.TextLength;
                    lRichTextBox.Copy();

                    lRichTextBox.Clear();
                    // MessageOrigine.Texte must hold valid RTF, or setting Rtf throws
                    // ArgumentException, which escapes this handler.
                    lRichTextBox.Rtf = MessageOrigine.Texte;
                    lRichTextBox.SelectionStart = 0;
                    // An empty selection at position 0 makes Paste() insert the header before the
                    // original text instead of replacing it.
                    lRichTextBox.SelectionLength = 0;
                    lRichTextBox.Paste();
                    lRichTextBox.SelectionStart = 0;
                    lRichTextBox.SelectionLength = lRichTextBox.TextLength;
                    // The clipboard now holds the header followed by the original text, with
                    // formatting.
                    lRichTextBox.Copy();

                    // Moving the caret to the end puts the quote below the user's own text and
                    // keeps that text.
                    rtbxMessage.RichTextBox.SelectionStart = rtbxMessage.RichTextBox.TextLength;
                    rtbxMessage.RichTextBox.SelectionLength = 0;
                    rtbxMessage.RichTextBox.Paste();

                    // The text is read after the paste so that the stored RTF contains the quote.
                    lMessageRtf = rtbxMessage.Rtf;

                    lSB = null;
                }
                else
                {
                    // A new message is stored as the editor's RTF, with nothing added.
                    lMessageRtf = rtbxMessage.Rtf;
                }

                MessageCourant.Objet = tbxObjet.Text;
                MessageCourant.Texte = lMessageRtf;
                // The send date is the local time of this machine.
                MessageCourant.DateEnvoi = DateTime.Now;
                // Whatever transfer direction the constructor set is replaced by Aucun just before
                // saving.
                MessageCourant.TypeTransfert = ClbTransfertValeur.TRANSFERT_SIMPLE;

                lResultatService = MessageCourant;
                // The service receives the message by ref and may hand back another instance, so
                // MessageCourant takes the returned one.
                ServiceCollaboratif.InsererMessage(Environnement.InfoCabinet, ref lResultatService);
                // If InsererMessage throws, MessageCourant keeps its old instance and the dialog
                // stays open.
                MessageCourant = lResultatService;
                // Setting DialogResult closes the modal dialog; Afficher returns true only on this
                // path.
                DialogResult = DialogResult.OK;
            }
            else
            {
                // The dialog stays open and the focus moves to the subject so the user can fill it
                // in.
                MessageOutil.VALVIDEXInformation("Veuillez renseigner l'objet du message.");
                tbxObjet.Focus();
            }

        }

        /// <summary>
        /// Backslashes are escaped first; otherwise the backslashes added in front of braces would
        /// be doubled too. For example, a{b}\c becomes a\{b\}\\c. A null input gives an empty
        /// string, and accented letters are left as they are.
        /// </summary>
        private static String EchapperRtf(String pTexte)
        {
            if (pTexte == null)
            {
                return String.Empty;
            }
            return pTexte.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}");
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog, so Afficher returns false.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnSupprimerPiece_Click(object sender, EventArgs e)
        {

            ClbPieceJointe lComplement;
            string lmessage = null;

            // With no row selected, nothing is asked and nothing is removed.
            if (dgvPieceJointes.SelectedRows != null && dgvPieceJointes.SelectedRows.Count != 0)
            {

                if (dgvPieceJointes.SelectedRows.Count == 1)
                {
                    lmessage = "Voulez-vous supprimer cette pièce jointe ?";
                }
                else
                {
                    // For several selected rows the question gives their count, e.g. "ces 3 pièces
                    // jointes".
                    lmessage = String.Format("Voulez-vous supprimer ces {0} pièces jointes ?", dgvPieceJointes.SelectedRows.Count);
                }

                // Rows are removed only when the user confirms.
                if (MessageOutil.VALVIDEXQuestion(lmessage))
                {

                    foreach (DataGridViewRow lrow in dgvPieceJointes.SelectedRows)
                    {
                        // The as cast gives null when a row is not bound to a ClbPieceJointe.
                        lComplement = lrow.DataBoundItem as ClbPieceJointe;

                        // Removing through the binding source updates the grid bound to it.
                        bdingSourcePiecesJointes.Remove(lComplement);
                    }
                }

            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Opens the inbox for the current reference, passing null as its second argument and
            // the same EstCabinet flag.
            BoiteDeReception.Afficher(ReferenceCourante, null, EstCabinet);
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// components owns bdingSourcePiecesJointes, so that binding source is disposed together
        /// with the form.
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
        /// Lays out the controls from top to bottom: the read-only reference line, the subject, the
        /// message editor, then the attachment grid with its two buttons, and last Envoyer and
        /// Annuler. Only the four buttons' Click events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tbxReference = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.gbxMessage = new System.Windows.Forms.GroupBox();
            this.rtbxMessage = new VALVIDEX.Framework.Win.Designer.RichTextBoxExtended();
            this.gbxPiecesJointes = new System.Windows.Forms.GroupBox();
            this.btnSupprimerPiece = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.BtnAjouterPiece = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.dgvPieceJointes = new VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView();
            this.ColNom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnEnvoyer = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.btnAnnuler = new VALVIDEX.Framework.Win.Composants.VALVIDEXButton();
            this.ofdPiecejointe = new System.Windows.Forms.OpenFileDialog();
            this.gpxObjet = new VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox();
            this.tbxObjet = new VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox();
            this.bdingSourcePiecesJointes = new System.Windows.Forms.BindingSource(this.components);
            this.gbxMessage.SuspendLayout();
            this.gbxPiecesJointes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPieceJointes)).BeginInit();
            this.gpxObjet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdingSourcePiecesJointes)).BeginInit();
            this.SuspendLayout();
            // 
            // tbxReference
            // 
            this.tbxReference.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tbxReference.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbxReference.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxReference.Location = new System.Drawing.Point(0, 0);
            this.tbxReference.Name = "tbxReference";
            this.tbxReference.ReadOnly = true;
            this.tbxReference.Size = new System.Drawing.Size(995, 20);
            this.tbxReference.TabIndex = 0;
            this.tbxReference.TabStop = false;
            // 
            // gbxMessage
            // 
            this.gbxMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxMessage.Controls.Add(this.rtbxMessage);
            this.gbxMessage.Location = new System.Drawing.Point(1, 73);
            this.gbxMessage.Name = "gbxMessage";
            this.gbxMessage.Padding = new System.Windows.Forms.Padding(1);
            this.gbxMessage.Size = new System.Drawing.Size(993, 214);
            this.gbxMessage.TabIndex = 1;
            this.gbxMessage.TabStop = false;
            this.gbxMessage.Text = "Texte du message";
            // 
            // rtbxMessage
            // 
            this.rtbxMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbxMessage.Location = new System.Drawing.Point(1, 14);
            this.rtbxMessage.Name = "rtbxMessage";
            this.rtbxMessage.Rtf = "";
            this.rtbxMessage.ShowOpen = false;
            this.rtbxMessage.ShowSave = false;
            this.rtbxMessage.ShowStrikeout = false;
            this.rtbxMessage.Size = new System.Drawing.Size(991, 199);
            this.rtbxMessage.TabIndex = 0;
            // 
            // gbxPiecesJointes
            // 
            this.gbxPiecesJointes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxPiecesJointes.Controls.Add(this.btnSupprimerPiece);
            this.gbxPiecesJointes.Controls.Add(this.BtnAjouterPiece);
            this.gbxPiecesJointes.Controls.Add(this.dgvPieceJointes);
            this.gbxPiecesJointes.Location = new System.Drawing.Point(1, 293);
            this.gbxPiecesJointes.Name = "gbxPiecesJointes";
            this.gbxPiecesJointes.Padding = new System.Windows.Forms.Padding(1);
            this.gbxPiecesJointes.Size = new System.Drawing.Size(993, 175);
            this.gbxPiecesJointes.TabIndex = 2;
            this.gbxPiecesJointes.TabStop = false;
            this.gbxPiecesJointes.Text = "Pièces jointes";
            // 
            // btnSupprimerPiece
            // 
            this.btnSupprimerPiece.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Supprimer;
            this.btnSupprimerPiece.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupprimerPiece.ImageIndex = 44;
            this.btnSupprimerPiece.Location = new System.Drawing.Point(854, 146);
            this.btnSupprimerPiece.Name = "btnSupprimerPiece";
            this.btnSupprimerPiece.Size = new System.Drawing.Size(121, 23);
            this.btnSupprimerPiece.TabIndex = 2;
            this.btnSupprimerPiece.Text = "&Supprimer pièce(s)";
            this.btnSupprimerPiece.UseVisualStyleBackColor = true;
            this.btnSupprimerPiece.Click += new System.EventHandler(this.btnSupprimerPiece_Click);
            // 
            // BtnAjouterPiece
            // 
            this.BtnAjouterPiece.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Ajouter;
            this.BtnAjouterPiece.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnAjouterPiece.ImageIndex = 7;
            this.BtnAjouterPiece.Location = new System.Drawing.Point(727, 146);
            this.BtnAjouterPiece.Name = "BtnAjouterPiece";
            this.BtnAjouterPiece.Size = new System.Drawing.Size(121, 23);
            this.BtnAjouterPiece.TabIndex = 1;
            this.BtnAjouterPiece.Text = "&Ajouter pièce(s)";
            this.BtnAjouterPiece.UseVisualStyleBackColor = true;
            this.BtnAjouterPiece.Click += new System.EventHandler(this.BtnAjouterPiece_Click);
            // 
            // dgvPieceJointes
            // 
            this.dgvPieceJointes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPieceJointes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPieceJointes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPieceJointes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNom});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPieceJointes.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPieceJointes.Location = new System.Drawing.Point(4, 17);
            this.dgvPieceJointes.Name = "dgvPieceJointes";
            this.dgvPieceJointes.RowHeadersVisible = false;
            this.dgvPieceJointes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPieceJointes.Size = new System.Drawing.Size(987, 124);
            this.dgvPieceJointes.TabIndex = 0;
            // 
            // ColNom
            // 
            this.ColNom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColNom.DataPropertyName = "NomCourt";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColNom.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColNom.HeaderText = "Fichiers";
            this.ColNom.Name = "ColNom";
            this.ColNom.ReadOnly = true;
            // 
            // btnEnvoyer
            // 
            this.btnEnvoyer.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Export;
            this.btnEnvoyer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnvoyer.ImageIndex = 19;
            this.btnEnvoyer.Location = new System.Drawing.Point(804, 477);
            this.btnEnvoyer.Name = "btnEnvoyer";
            this.btnEnvoyer.Size = new System.Drawing.Size(83, 23);
            this.btnEnvoyer.TabIndex = 3;
            this.btnEnvoyer.Text = "Envoyer";
            this.btnEnvoyer.UseVisualStyleBackColor = true;
            this.btnEnvoyer.Click += new System.EventHandler(this.btnEnvoyer_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Action = VALVIDEX.Framework.Win.Composants.ImagesActions.TypeActionValeur.Annuler;
            this.btnAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnnuler.ImageIndex = 1;
            this.btnAnnuler.Location = new System.Drawing.Point(893, 477);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(83, 23);
            this.btnAnnuler.TabIndex = 4;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // ofdPiecejointe
            // 
            this.ofdPiecejointe.Multiselect = true;
            this.ofdPiecejointe.ShowReadOnly = true;
            // 
            // gpxObjet
            // 
            this.gpxObjet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gpxObjet.Controls.Add(this.tbxObjet);
            this.gpxObjet.Location = new System.Drawing.Point(1, 20);
            this.gpxObjet.Name = "gpxObjet";
            this.gpxObjet.Padding = new System.Windows.Forms.Padding(1);
            this.gpxObjet.Size = new System.Drawing.Size(993, 47);
            this.gpxObjet.TabIndex = 5;
            this.gpxObjet.TabStop = false;
            this.gpxObjet.Text = "Objet";
            // 
            // tbxObjet
            // 
            this.tbxObjet.BackColor = System.Drawing.SystemColors.Window;
            this.tbxObjet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxObjet.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxObjet.Location = new System.Drawing.Point(1, 14);
            this.tbxObjet.Multiline = true;
            this.tbxObjet.Name = "tbxObjet";
            this.tbxObjet.Size = new System.Drawing.Size(991, 32);
            this.tbxObjet.TabIndex = 0;
            // 
            // EnvoyerMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(995, 509);
            this.Controls.Add(this.gpxObjet);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnEnvoyer);
            this.Controls.Add(this.gbxPiecesJointes);
            this.Controls.Add(this.gbxMessage);
            this.Controls.Add(this.tbxReference);
            this.MinimumSize = new System.Drawing.Size(500, 500);
            this.Name = "EnvoyerMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Envoyer un message";
            this.gbxMessage.ResumeLayout(false);
            this.gbxPiecesJointes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPieceJointes)).EndInit();
            this.gpxObjet.ResumeLayout(false);
            this.gpxObjet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bdingSourcePiecesJointes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Read-only and skipped by Tab; it shows the reference text set in the constructor.
        /// </summary>
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxReference;
        private System.Windows.Forms.GroupBox gbxMessage;
        /// <summary>
        /// Envoyer uses its inner RichTextBox for the caret and the paste, and its Rtf property for
        /// the text it stores.
        /// </summary>
        private VALVIDEX.Framework.Win.Designer.RichTextBoxExtended rtbxMessage;
        private System.Windows.Forms.GroupBox gbxPiecesJointes;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnSupprimerPiece;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton BtnAjouterPiece;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXDataGridView dgvPieceJointes;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnEnvoyer;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXButton btnAnnuler;
        /// <summary>
        /// Multiselect and ShowReadOnly are set in InitializeComponent; the add handler reads
        /// FileNames.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog ofdPiecejointe;
        private VALVIDEX.Framework.Win.Composants.VALVIDEXGroupBox gpxObjet;
        /// <summary>
        /// Multiline, so a subject may hold line breaks. It is filled for a reply and must not be
        /// empty when sending.
        /// </summary>
        private VALVIDEX.Framework.Win.Composants.VALVIDEXTextBox tbxObjet;
        /// <summary>
        /// BtnAjouterPiece_Click gives it a new list after each pick, and btnSupprimerPiece_Click
        /// removes rows through it.
        /// </summary>
        private System.Windows.Forms.BindingSource bdingSourcePiecesJointes;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNom;

        #endregion
    }
}
