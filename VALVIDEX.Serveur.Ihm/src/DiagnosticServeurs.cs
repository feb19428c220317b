using System;
using System.Windows.Forms;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Global.Metier.Modeles.Serveur;
using VALVIDEX.Global.Metier.Contrats.ServeurApplications;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Services;
using VALVIDEX.Global.Metier.Modeles.Echanges;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Modeles.Droits;
using static VALVIDEX.Framework.Win.Composants.ImagesActions;

namespace VALVIDEX.Serveur.Ihm
{
    /// <summary>
    /// Classe de diagnostique des serveurs.
    /// </summary>
    public partial class DiagnosticServeurs : VALVIDEXForm
    {
        #region Attributs

        /// <summary>
        /// Contrat du service ServeurApplications
        /// </summary>
        private IServeurApplicationsMetierContrat _serviceApplication;

        /// <summary>
        /// Contrat du service ServeurApplications EBICS
        /// </summary>
        private IServeurApplicationsMetierContratEBICS _serviceApplicationEBICS;

        /// <summary>
        /// Collection des éléments VALVIDEXServeurVersion
        /// </summary>
        private CollectionVALVIDEXServeurVersion _listeVersion;

        #endregion

        #region Accesseurs

        /// <summary>
        /// Obtient la version est valide
        /// </summary>
        private bool VersionOk { get; set; }

        /// <summary>
        /// Obtient forcer affichage maj
        /// </summary>
        private bool ForcerAffichage { get; set; }

        /// <summary>
        /// Obtient le contrat du service ServeurApplications 
        /// </summary>
        private IServeurApplicationsMetierContrat ServiceApplication
        {
            // The contract is created on first use and reused afterwards.
            get
            {
                if (_serviceApplication == null)
                {
                    _serviceApplication = MetierFabrique.CreerContrat<IServeurApplicationsMetierContrat>();
                }
                return _serviceApplication;
            }
        }

        /// <summary>
        /// Obtient le contrat du service ServeurApplications EBICS
        /// </summary>
        private IServeurApplicationsMetierContratEBICS ServiceApplicationEBICS
        {
            // The EBICS contract is created only when it is first needed.
            get
            {
                if (_serviceApplicationEBICS == null)
                {
                    _serviceApplicationEBICS = MetierFabrique.CreerContrat<IServeurApplicationsMetierContratEBICS>();
                }
                return _serviceApplicationEBICS;
            }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Initialise la fenêtre de diagnostic des serveurs
        /// </summary>
        /// <param name="pForcerAffichage">Indique si la fenêtre s'affiche même si la version est la bonne</param>
        private DiagnosticServeurs(bool pForcerAffichage)
        {
            try
            {
                this.InitializeComponent();
                this.ForcerAffichage = pForcerAffichage;

                // The delete button appears only for the login ADMINEIC, compared after
                // upper-casing. With no current user it stays hidden.
                this.btnSupprimer.Visible = (VALVIDEX.Global.Ihm.Environnement.UtilisateurCourant != null) && (string.Compare(VALVIDEX.Global.Ihm.Environnement.UtilisateurCourant.Login.ToUpper(), "ADMINEIC") == 0);
                this.AfficherListeVersion();
            }
            catch (Exception ex)
            {
                Loggers.Default.Error("DiagnostiqueServeurs.DiagnosticServeurs(bool pForcerAffichage)", ex);
            }
        }

        /// <summary>
        /// Afficher la liste des versions
        /// </summary>
        private void AfficherListeVersion()
        {
            try
            {
                _listeVersion = new CollectionVALVIDEXServeurVersion(this.ServiceApplication.LireVersions(Environnement.InfoCabinet, Environnement.UtilisateurCourant));
                try
                {
                    // EBICS versions are merged in only outside the cabinet edition. They are read
                    // with a null user.
                    if (!ServiceGlobal.EstVersionCabinet)
                    {
                        _listeVersion.MAJTypeServeur(VALVIDEXServeurType.EBICS, this.ServiceApplicationEBICS.LireVersions(Environnement.InfoCabinet, null));
                    }
                }
                catch (Exception exec)
                {
                    Loggers.Default.Warning("DiagnostiqueServeurs.AfficherListeVersion() ServiceApplicationEBICS", exec);
                }

                if (!this.ForcerAffichage)
                {
                    // A version mismatch turns the display flag on. From here on it means "the
                    // dialog must be shown", and Afficher reads it for that decision.
                    this.ForcerAffichage = this._listeVersion.VersionOK == false;
                }

                // The grid and message are bound only when the dialog will be shown. Otherwise the
                // list is loaded but left unbound.
                if (this.ForcerAffichage)
                {
                    dgvListeVersion.AutoGenerateColumns = false;
                    dgvListeVersion.DataSource = _listeVersion;
                    tbxInformation.Text = _listeVersion.Message;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error("DiagnostiqueServeurs.AfficherListeVersion()", ex);
            }
        }

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Affiche la fenêtre DiagnostiqueServeurs si la version des serveurs sont différentes de la version appelante
        /// </summary>
        /// <param name="pForcerAffichage">Indique si la fenêtre s'affiche même si la version est la bonne</param>
        /// <returns>Retourne true si la version est correcte</returns>
        public static bool Afficher(bool pForcerAffichage)
        {
            // The result is true when the dialog was shown and closed with DialogResult.OK.
            // When no display is needed, true is returned.
            bool bVersionCorrecte = false;
            try
            {
                // The form is disposed whether or not it was shown.
                using (DiagnosticServeurs winDiagFiche = new DiagnosticServeurs(pForcerAffichage))
                {
                    if (winDiagFiche.ForcerAffichage)
                    {
                        if (winDiagFiche.ShowDialog() == DialogResult.OK)
                        {
                            bVersionCorrecte = true;
                        }
                    }
                    else
                    {
                        bVersionCorrecte = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error("DiagnostiqueServeurs.Afficher()", ex);
                AfficheException.Afficher(ex);
            }

            return bVersionCorrecte;
        }

        #endregion
               #region Evènements

        /// <summary>
        /// Instance de l'événement associé au clic sur le bouton Fermer
        /// </summary>
        /// <param name="sender">Source originale de l'événement</param>
        /// <param name="e">Paramètres de l'événement</param>
        private void btnFermer_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Instance de l'événement associé au clic sur le bouton Supprimer
        /// </summary>
        /// <param name="sender">Source originale de l'événement</param>
        /// <param name="e">Paramètres de l'événement</param>
        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty or nothing is selected.
            if (dgvListeVersion.CurrentRow != null && dgvListeVersion.CurrentRow.Index > -1)
            {
                // The grid row index is used as the collection index. This relies on the rows
                // being in collection order.
                VALVIDEXServeurVersion serveurVersion = this._listeVersion[dgvListeVersion.CurrentRow.Index];
                if (MessageOutil.VALVIDEXQuestion("Voulez vous supprimer la version " + serveurVersion.NomServeurVersion + "?"))
                {
                    this.ServiceApplication.SupprimerVersion(Environnement.InfoCabinet, serveurVersion);
                    // The list is reloaded after a delete. ForcerAffichage is already true
                    // whenever the dialog is open, so the grid is always rebound.
                    this.AfficherListeVersion();
                }
            }
        }

        #endregion
    }
}
