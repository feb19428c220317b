/*
 * Shows a modal login dialog that first prepares and checks the document server, then checks the
 * typed login against the rights service using an MD5 hash of the password, and stores the user in
 * Environnement.UtilisateurCourant. For the embedded simple-acquisition version, Afficher calls
 * btnOK_Click directly with DEMO credentials before falling back to ShowDialog. btnOK_Click and
 * lblPremierUtilisateur_Click queue their work on a Barre progress runner. InitDematExpert queues
 * the server step ahead of the authentication step and sets _testVersionReussi, which gates
 * authentication, first-user creation and the value Afficher returns. LoginSilencieu logs in
 * without a window, creating or updating the user first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Configuration;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Contrats.Alnorio;
using VALVIDEX.Global.Metier.Contrats.ServeurApplications;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Droits.Ihm
{
    public class Login : VALVIDEX.Framework.Win.Composants.VALVIDEXForm
    {
        #region Variables

        private Framework.Win.Outils.Barre _barre;
        private Boolean _estVersionCabinet;
        private Boolean _estVersionAcquisitionSimple;
        /// <summary>
        /// Set to true only inside the InitDematExpert step, once the Demat server test passes.
        /// While it is false, authentication is skipped and Afficher returns false.
        /// </summary>
        private bool _testVersionReussi; 
	    /// <summary>
	    /// Passed unchanged to TesterServeurDemat as the client version to check against the
	    /// server.
	    /// </summary>
	    private string _versionServeurDematClient;
        /// <summary>
        /// Assigned false in the constructor and only read afterwards, so every OK or first-user
        /// click queues the server initialisation again.
        /// </summary>
        private bool _dematInitialiser;
        private bool _auMoinUtilisateurEnBase;

        private IMetierContratBase _droitsProvider;
        private IServeurApplicationsMetierContrat _serviceServeurApplication;

        /// <summary>
        /// Created on first use through MetierFabrique and kept in the base-typed field, then cast
        /// back to the rights contract on each read.
        /// </summary>
        private IDroitsMetierContrat ServiceDroits
        {
            get
            {
                if (_droitsProvider == null)
                    _droitsProvider = MetierFabrique.CreerContrat<IDroitsMetierContrat>();

                return (IDroitsMetierContrat)_droitsProvider;
            }
        }

        private IServeurApplicationsMetierContrat ServiceServeurApplication
        {
            get
            {
                if (_serviceServeurApplication == null)
                    _serviceServeurApplication = MetierFabrique.CreerContrat<IServeurApplicationsMetierContrat>();

                return _serviceServeurApplication;
            }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        private Login(bool pEstVersionCabinet, bool pEstVersionAcquisitionSimple, string pVersionServeurDematClient, bool pAuMoinUtilisateurEnBase)
        {
            _dematInitialiser = false;
            _estVersionCabinet = pEstVersionCabinet;
            _estVersionAcquisitionSimple = pEstVersionAcquisitionSimple;
            _versionServeurDematClient = pVersionServeurDematClient;
            _auMoinUtilisateurEnBase = pAuMoinUtilisateurEnBase;
            _testVersionReussi = false;
            this.InitializeComponent();
            // The first-user link is shown only when the caller reports that the database has no
            // user yet.
            this.lblPremierUtilisateur.Visible = !_auMoinUtilisateurEnBase;
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Returns true only after a successful login: either the automatic DEMO login left
        /// DialogResult at OK, or the dialog closed with OK and the server test had passed.
        /// </summary>
        public static Boolean Afficher(Boolean pEstVersionCabinet, Boolean pEstVersionAcquisitionSimple, string pVersionServeurDematClient, Boolean pAuMoinsUnUtilisateurEnBase)
        {
            Boolean vOk = false;

            try
            {
                using (Login vLogin = new Login(pEstVersionCabinet, pEstVersionAcquisitionSimple, pVersionServeurDematClient, pAuMoinsUnUtilisateurEnBase))
                {
                    if (pEstVersionAcquisitionSimple && VALVIDEXConfiguration.VersionEmbarquee)
                    {
                        vLogin.tbxLogin.Text = "DEMO";
                        vLogin.tbxMotDePasse.Text = "DEMO";
                        // DialogResult is preset to OK because btnOK_Click signals every failure
                        // by resetting it to None. If it is still OK afterwards, the DEMO login
                        // worked and the window is never shown.
                        vLogin.DialogResult = DialogResult.OK;
                        vLogin.btnOK_Click(vLogin.btnOK, new EventArgs());
                        vOk = vLogin.DialogResult == DialogResult.OK;
                    }
                    // Reached when the automatic login did not apply or failed. Even an OK close
                    // still needs _testVersionReussi to count as success.
                    if (!vOk && vLogin.ShowDialog() == DialogResult.OK)
                        vOk = vLogin._testVersionReussi;
                }
            }
            catch (AbandonException)
            {
            }
            catch (Exception vEx)
            {
                // Other failures are logged with the four arguments and displayed; vOk stays
                // false.
                Loggers.Default.Error(vEx, "Login.Afficher({0}, {1}, {2}, {3})", pEstVersionCabinet, pEstVersionAcquisitionSimple, pVersionServeurDematClient, pAuMoinsUnUtilisateurEnBase);
                AfficheException.Afficher(vEx);
            }

            return vOk;

        }

        /// <summary>
        /// Logs in without a window. An existing login is reactivated and refreshed, an unknown
        /// login is created only in the cabinet version, and then the credentials are
        /// authenticated. Returns true and sets the current user on success.
        /// </summary>
        public static bool LoginSilencieu(string pLogin, string pMotDePasse, string pNom, string pPrenom, bool pVersionCabinet)
        {
            bool vOk = false;
            Utilisateur vUtilsateur = null;
            IDroitsMetierContrat vServiceDroits = null;
            int vEid = 0;

            try
            {
                vServiceDroits = MetierFabrique.CreerContrat<IDroitsMetierContrat>();
                // A null password is hashed as the empty string. The same hash is stored by
                // Modifier or Inserer and then compared by AuthentifierUtilisateur.
                string vMotDePasseMd5 = VALVIDEX.Framework.Commun.Outils.CryptageOutil.CalculerMd5(pMotDePasse ?? string.Empty);

                if (vServiceDroits.Existe(Environnement.InfoCabinet, pLogin, out vUtilsateur))
                {
                    // An existing user, even one marked as deleted, is restored by clearing
                    // DateDeSuppression and gets the given names and the new password hash.
                    vUtilsateur.DateDeSuppression = null;
                    vUtilsateur.Nom = pNom;
                    vUtilsateur.Prenom = pPrenom;

                    vServiceDroits.Modifier(Environnement.InfoCabinet, vUtilsateur, vMotDePasseMd5, string.Empty);
                }
                else if (pVersionCabinet)
                {
                    // The new user's profile-management right is copied from the cabinet-wide
                    // setting returned by RecupererDroitGestionProfils.
                    bool vDroitModifProfil = false;
                    vUtilsateur = new Utilisateur();
                    vUtilsateur.Nom = pNom;
                    vUtilsateur.Prenom = pPrenom;
                    vUtilsateur.Login = pLogin;

                    vServiceDroits.RecupererDroitGestionProfils(Environnement.InfoCabinet, out vDroitModifProfil);
                    vUtilsateur.DroitModifProfil = vDroitModifProfil;

                    vServiceDroits.Inserer(Environnement.InfoCabinet, vUtilsateur, new ReferenceTechnique(string.Empty), vMotDePasseMd5, string.Empty, out vEid);
                }

                // Authentication runs in every branch, including when no user was written because
                // the version is not cabinet.
                vOk = vServiceDroits.AuthentifierUtilisateur(Environnement.InfoCabinet, pLogin, vMotDePasseMd5, out vUtilsateur);

                if (vOk)
                    Environnement.UtilisateurCourant = vUtilsateur;
            }
            catch (Exception vEx)
            {
                // The password is not among the logged arguments. The error is displayed and the
                // method returns false.
                Loggers.Default.Error(vEx, "Login.LoginSilencieu({0}, {1}, {2}, {3})", pLogin, pNom, pPrenom, pVersionCabinet);
                AfficheException.Afficher(vEx);
            }

            return vOk;
        }
		
        #endregion

        #region Evenements

        /// <summary>
        /// Builds a fresh Barre and queues the server initialisation and then authentication, runs
        /// them, and marks the dialog OK only when a user was identified.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Utilisateur vUtilisateur = null;
            bool vIdentifie = false;

            try
            {
                _barre = new Barre("Login");

                // Queued before the authentication step, because that step reads the
                // _testVersionReussi flag this one sets.
                if (!_dematInitialiser)
                    InitDematExpert();

                _barre.Ajouter("Authentification", delegate(Barre pBarre, object pObjet)
                {
                    // When the server step failed it has already shown its own message, so this
                    // branch only keeps the dialog open.
                    if (_testVersionReussi)
                    {
                        string vLogin = this.tbxLogin.Text;
                        string vMotDePasseMd5 = VALVIDEX.Framework.Commun.Outils.CryptageOutil.CalculerMd5(this.tbxMotDePasse.Text);

                        // A false return or a null user both count as bad credentials. Setting
                        // DialogResult to None keeps the dialog open for another try.
                        if (!ServiceDroits.AuthentifierUtilisateur(Environnement.InfoCabinet, vLogin, vMotDePasseMd5, out vUtilisateur) || vUtilisateur == null)
                        {
                            MessageOutil.VALVIDEXAttention("Le login ou le mot de passe sont incorrects.");
                            DialogResult = DialogResult.None;
                            return;
                        }

                        // External users are refused only in a cabinet version that is not simple
                        // acquisition.
                        if (vUtilisateur.Externe && _estVersionCabinet && !_estVersionAcquisitionSimple)
                        {
                            MessageOutil.VALVIDEXAttention("Un utilisateur externe ne peut pas utiliser une version cabinet.");
                            DialogResult = DialogResult.None;
                            return;
                        }

                        Environnement.UtilisateurCourant = vUtilisateur;
                        vIdentifie = true;
                    }
                    else
                        DialogResult = DialogResult.None;
                });

                _barre.Lancer(ProgressBarStyle.Marquee);

                // Server diagnostics open once the server test passed and the rights service
                // returned a user.
                if (_testVersionReussi && vUtilisateur != null)
                    VALVIDEX.Serveur.Ihm.DiagnosticServeurs.Afficher(false);

                // Mono ferme la fenêtre dès que son DialogResult est posé (avant ce gestionnaire) :
                // il n'est posé qu'une fois l'utilisateur identifié.
                if (vIdentifie)
                    DialogResult = DialogResult.OK;
            }
            catch (Exception vEx)
            {
                Loggers.Default.Error(vEx, "Login.btnOK_Click()");
                // Any exception is only logged, not displayed, and the dialog stays open.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// The typed login is saved on every close, including Cancel, so Login_Shown can restore it
        /// next time.
        /// </summary>
        private void Login_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.Login = this.tbxLogin.Text;
            Properties.Settings.Default.Save();
        }

        private void Login_Shown(object sender, EventArgs e)
        {
            // The saved login only fills an empty box. For example, after the automatic path has
            // filled in "DEMO", the box keeps "DEMO".
            if (string.IsNullOrEmpty(this.tbxLogin.Text))
                this.tbxLogin.Text = Properties.Settings.Default.Login;

            if (!string.IsNullOrEmpty(this.tbxLogin.Text))
                this.tbxMotDePasse.Focus();
        }

        /// <summary>
        /// Queues a step on the current _barre; it does not run it. The caller must create _barre
        /// first and call Lancer afterwards.
        /// </summary>
        private void InitDematExpert()
        {
            try
            {
                _barre.Ajouter("Initialisation DEMAT'EXPERT", delegate(Barre pBarre, object pObjet)
                {
                    if (Environnement.EstServeurAccessible())
                    {
                        IAlnorioMetierContrat vService = MetierFabrique.CreerContrat<IAlnorioMetierContrat>();
                        InfoCabinet info = Environnement.InfoCabinet;

                        // Only a remoting connection whose EstConnecte is explicitly false stops
                        // here. A null EstConnecte falls through to the database initialisation.
                        if (info.TypeConnexion == Framework.Commun.Fabrique.LocalRemotingValeur.Remoting)
                        {
                            if (info.EstConnecte.HasValue)
                            {
                                if (!info.EstConnecte.Value)
                                {
                                    string vMessageErreurTestDemat = "Les identifiants de votre cabinet sont incorrects.\r\n  -Veuillez vérifier les identifiants de connexion de votre cabinet.\r\n  -Puis relancer l'installation ou la configuration.";
                                    MessageOutil.VALVIDEXAttention(vMessageErreurTestDemat);
                                    return;
                                }
                            }
                        }

                        try
                        {
                            // When InitialiserBaseDeDonnees returns false, nothing is shown and
                            // _testVersionReussi stays false.
                            if (vService.InitialiserBaseDeDonnees(info))
                            {
                                //controle que le serveur a bien ete initialise 
                                Environnement.InfoCabinet = new InfoCabinet(info);
                                string vMessageErreurTestDemat;
                                // The test receives the cabinet flag and the client version. On
                                // failure, the message it returns is shown to the user.
                                if (ServiceDroits.TesterServeurDemat(Environnement.InfoCabinet, _estVersionCabinet, _versionServeurDematClient, out vMessageErreurTestDemat))
                                    _testVersionReussi = true;
                                else
                                    MessageOutil.VALVIDEXAttention(vMessageErreurTestDemat);
                            }
                        }
                        catch (System.Net.Sockets.SocketException vEx)
                        {
                            // Socket errors are shown as an error, and the flag stays false.
                            MessageOutil.VALVIDEXErreur(vEx.Message);
                        }
                    }
                    else
                    {
                        // The advice depends on the version: only the non-cabinet text mentions
                        // Internet and contacting the cabinet.
                        MessageOutil.VALVIDEXAttention(_estVersionCabinet
                            ? "Connexion impossible au serveur de documents.\r\n\r\nVeuillez vérifier que :\r\n  - vous êtes connecté à votre réseau local,\r\n  - le serveur de documents est accessible.\r\nSinon, contactez votre administrateur réseau."
                            : "Connexion impossible au serveur de documents.\r\nVeuillez vérifier que :\r\n  - vous êtes connecté à votre réseau local,\r\n  - vous êtes connecté à Internet,\r\n  - le serveur de documents est accessible en contactant votre Cabinet.");
                    }
                });
            }
            catch (Exception vEx)
            {
                // Covers failures while queuing the step.
                Loggers.Default.Error(vEx, "Login.InitDematExpert()");
                MessageOutil.VALVIDEXErreur(vEx.Message);
            }
        }

        /// <summary>
        /// Cabinet version only: runs the server initialisation and, if it passes and no internal
        /// user exists yet, opens MaFiche for a new user and copies its login into the login box.
        /// </summary>
        private void lblPremierUtilisateur_Click(object sender, EventArgs e)
        {
            if (_estVersionCabinet)
            {
                _barre = new Barre("Création du premier utilisateur");

                if (!_dematInitialiser)
                    InitDematExpert();

                _barre.Lancer(ProgressBarStyle.Marquee);

                if (_testVersionReussi)
                {
                    if (ServiceDroits.PresenceDUtilisateursInternes(Environnement.InfoCabinet))
                    {
                        MessageOutil.VALVIDEXInformation("Le premier utilisateur a déjà été créé.");
                        // The link is disabled once internal users are found, so later clicks
                        // cannot reach MaFiche.
                        lblPremierUtilisateur.Enabled = false;
                        return;
                    }
                    Utilisateur vUtilisateur = new Utilisateur();
                    // Cancelling the form throws AbandonException instead of returning.
                    if (MaFiche.Afficher(vUtilisateur, false))
                    {
                        if (!string.IsNullOrEmpty(vUtilisateur.Login))
                            tbxLogin.Text = vUtilisateur.Login;
                    }
                    else
                        throw new AbandonException();
                }
            }
        }

        /// <summary>
        /// Afficher catches this type with no log or message, so cancelling first-user creation
        /// gives Afficher a false result.
        /// </summary>
        private class AbandonException : VALVIDEXAnnulerException
        {
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private VALVIDEXButton btnAnnuler;
        private VALVIDEXTextBox tbxLogin;
        private VALVIDEXTextBox tbxMotDePasse;
        private VALVIDEXLabel lblLogin;
        private VALVIDEXLabel lblMotDePasse;
        private VALVIDEXButton btnOK;
        private VALVIDEXLabel lblPremierUtilisateur;

        /// <summary>
        /// Releases the designer container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab order runs login, password, OK, then Cancel. btnAnnuler has DialogResult Cancel and
        /// is the form's CancelButton, so Escape closes the dialog. btnOK has no DialogResult, so
        /// the form stays open until btnOK_Click sets OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new VALVIDEXButton();
            this.lblMotDePasse = new VALVIDEXLabel();
            this.lblLogin = new VALVIDEXLabel();
            this.tbxMotDePasse = new VALVIDEXTextBox();
            this.tbxLogin = new VALVIDEXTextBox();
            this.btnAnnuler = new VALVIDEXButton();
            this.lblPremierUtilisateur = new VALVIDEXLabel();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Action = ImagesActions.TypeActionValeur.OK;
            this.btnOK.BackColor = SystemColors.ButtonFace;
            this.btnOK.ImageIndex = 3;
            this.btnOK.Location = new Point(195, 85);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // lblMotDePasse
            // 
            this.lblMotDePasse.AutoSize = true;
            this.lblMotDePasse.Location = new Point(12, 52);
            this.lblMotDePasse.Name = "lblMotDePasse";
            this.lblMotDePasse.Size = new Size(71, 13);
            this.lblMotDePasse.TabIndex = 5;
            this.lblMotDePasse.Text = "Mot de passe";
            // 
            // lblLogin
            // 
            this.lblLogin.AutoSize = true;
            this.lblLogin.Location = new Point(12, 26);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new Size(33, 13);
            this.lblLogin.TabIndex = 4;
            this.lblLogin.Text = "Login";
            // 
            // tbxMotDePasse
            // 
            this.tbxMotDePasse.BackColor = SystemColors.Window;
            this.tbxMotDePasse.ForeColor = SystemColors.WindowText;
            this.tbxMotDePasse.Location = new Point(89, 49);
            this.tbxMotDePasse.Name = "tbxMotDePasse";
            this.tbxMotDePasse.Size = new Size(262, 20);
            this.tbxMotDePasse.TabIndex = 1;
            this.tbxMotDePasse.UseSystemPasswordChar = true;
            // 
            // tbxLogin
            // 
            this.tbxLogin.BackColor = SystemColors.Window;
            this.tbxLogin.ForeColor = SystemColors.WindowText;
            this.tbxLogin.Location = new Point(89, 23);
            this.tbxLogin.Name = "tbxLogin";
            this.tbxLogin.Size = new Size(262, 20);
            this.tbxLogin.TabIndex = 0;
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Action = ImagesActions.TypeActionValeur.Annuler;
            this.btnAnnuler.BackColor = SystemColors.ButtonFace;
            this.btnAnnuler.DialogResult = DialogResult.Cancel;
            this.btnAnnuler.ImageIndex = 1;
            this.btnAnnuler.Location = new Point(276, 85);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new Size(75, 23);
            this.btnAnnuler.TabIndex = 3;
            this.btnAnnuler.Text = "&Annuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // lblPremierUtilisateur
            // 
            this.lblPremierUtilisateur.AutoSize = true;
            this.lblPremierUtilisateur.Cursor = Cursors.Hand;
            this.lblPremierUtilisateur.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.lblPremierUtilisateur.ForeColor = SystemColors.ActiveCaption;
            this.lblPremierUtilisateur.Location = new Point(12, 90);
            this.lblPremierUtilisateur.Name = "lblPremierUtilisateur";
            this.lblPremierUtilisateur.Size = new Size(127, 13);
            this.lblPremierUtilisateur.TabIndex = 7;
            this.lblPremierUtilisateur.Text = "Créer le premier utilisateur";
            this.lblPremierUtilisateur.TextAlign = ContentAlignment.MiddleCenter;
            this.lblPremierUtilisateur.Click += new EventHandler(this.lblPremierUtilisateur_Click);
            // 
            // Login
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new Size(364, 120);
            this.Controls.Add(this.lblPremierUtilisateur);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblMotDePasse);
            this.Controls.Add(this.lblLogin);
            this.Controls.Add(this.tbxMotDePasse);
            this.Controls.Add(this.tbxLogin);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Identification - Menu Fédérateur";
            this.FormClosing += new FormClosingEventHandler(this.Login_FormClosing);
            this.Shown += new EventHandler(this.Login_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
