using System;
using System.Runtime.InteropServices;
using System.IO;

using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Contrats.ServeurApplications;
using VALVIDEX.Serveur.Ihm;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Framework.Win.Outils;

namespace VALVIDEX.Global.Interop.Migrations
{
    /// <summary>
	/// Classe Interop gérant le serveur applicatif.
	/// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("VALVIDEX.Global.Interop.Migrations")]
    public class ServeurApplicationsInterop
	{
        /// <summary>
        /// Shared by every instance because it is static; it is only assigned in
        /// MiseAJourCDPossible and read straight after, so its value is that of the last call that
        /// found the Alnorio common folder.
        /// </summary>
        private static FichierIni _serverDematIni;

        //PUBLIC
        /// <summary>
        /// Test si le serveur doit être mis à jour. Retourne true si la version Serveur Demat est ok, false sinon.
        /// </summary>
        /// <param name="pEstVersionCabinet">Vrai si il faut les informations du cabinet.</param>
        /// <remarks>true pour la version cabinet/OCR</remarks>
        /// <returns>Vrai si la version client est à jour, faux sinon.</returns>
        public bool TesterServeurDemat(bool pEstVersionCabinet)
        {
            string numVersionClient;
            Version versionServeur = null;
            Version versionWebserviceClient;
            Version versionServeurOCR = null;
            IServeurApplicationsMetierContrat instanceServiceServeurApplicationsMetier = null;
            IWorkflowMetierContrat instanceServiceWorkflowMetier;
            EtatTestServeurDematValeur etat = default(EtatTestServeurDematValeur);
            bool ok = false;

            // Every failure, including the exception thrown when neither contract can be created,
            // ends in the outer catch, which shows an error message and returns false.
            try
            {
                // A missing or malformed configured version leaves versionWebserviceClient null;
                // the comparisons below then treat null as older than any OCR version, and
                // equality with it never holds.
                try
                {
                    versionWebserviceClient = new Version(VALVIDEXInteropConfiguration.Instance.ServeurDemat.VersionServeurDemat);
                }
                catch { versionWebserviceClient = null; }

                try
                {
                    instanceServiceServeurApplicationsMetier = MetierFabrique.CreerContrat<IServeurApplicationsMetierContrat>();
                }
                catch(Exception ex)
                {
                    Loggers.Default.Error("Impossible de charger IServeurApplicationsMetierServeurContrat", ex);
                    // Holds an empty version (0.0) for the messages when the contract cannot be
                    // created; it is overwritten by the out parameter when the service does
                    // answer.
                    versionServeur = new Version();
                }
                
                // With no application server contract, a database-side GED contract is enough for
                // the check to pass: the state is forced to ModuleGedMetierPresent.
                if (instanceServiceServeurApplicationsMetier == null)
                {
                    try
                    {
                        MetierFabrique.CreerContrat<IGedMetierContratBase>(); // pour savoir qu'il a l'assembly de base de données
                        etat = EtatTestServeurDematValeur.ModuleGedMetierPresent;
                    }
                    catch (Exception ex) 
                    {
                        Loggers.Default.Error("Impossible de charger IGedMetierServeurContratBase", ex);
                        throw new VALVIDEXIhmException("Impossible de créer IServeurApplicationsMetierServeurContrat et IGedMetierServeurContratBase.", ex);
                    }
                }
                else
                    etat = instanceServiceServeurApplicationsMetier.TesterServeurDemat(Environnement.InfoCabinet, versionWebserviceClient, out numVersionClient, out versionServeur);
                // Only AJour and ModuleGedMetierPresent can set ok to true. Every state not listed
                // takes the default branch and shows a message that the document server is newer.
                switch (etat)
                {
                    // Base de données GED sans serveur d'applications
                    case EtatTestServeurDematValeur.ModuleGedMetierPresent:
                        ok = true;
                        break;
                    // OK
                    case EtatTestServeurDematValeur.AJour:
                        // Only the firm workstation also compares against the OCR server; other
                        // workstations pass as soon as the application server versions match.
                        if (pEstVersionCabinet) 
                        {
                            instanceServiceWorkflowMetier = MetierFabrique.CreerContrat<IWorkflowMetierContrat>();
                            // An OCR read failure is swallowed so that it reaches the null branch
                            // below and its reinstall message, not the generic error handler.
                            try 
                            {
                                versionServeurOCR = instanceServiceWorkflowMetier.DonnerVersionSeurveurOCR(Environnement.InfoCabinet);
                            } 
                            catch{ }
                            if (versionServeurOCR == null) 
                            {
                                Loggers.Default.Info("Impossible de lire la version du serveur OCR");
                                MessageOutil.VALVIDEXAttention(string.Format("Impossible de lire la version du serveur OCR.\n" +
                                    "Veuillez réinstaller le serveur OCR pour corriger le problème."));
                            } 
                            else if (versionWebserviceClient == versionServeurOCR)
                                ok = true;
                            else if (versionWebserviceClient < versionServeurOCR) 
                            {
                                Loggers.Default.Info("Client pas à jour par rapport au serveur OCR (version client={0}, version OCR={1})",versionWebserviceClient,versionServeurOCR);
                                MessageOutil.VALVIDEXAttention(string.Format("La version du serveur OCR (n° {1}) est plus récente que celle de votre poste (n° {0}).\n"
                                    + "Veuillez installer la nouvelle version sur votre poste pour continuer à utiliser correctement les produits.",
                                    versionWebserviceClient, versionServeurOCR));
                            }
                            else {
                                Loggers.Default.Info("Serveur OCR pas à jour par rapport au poste client (version client={0}, version OCR={1})",versionWebserviceClient,versionServeurOCR);
                                MessageOutil.VALVIDEXAttention(string.Format("Votre version (n° {0}) est plus récente que celle du serveur OCR (n° {1}).\n"
                                    + "Veuillez installer la nouvelle version sur le serveur OCR pour continuer à utiliser correctement les produits.",
                                     versionWebserviceClient, versionServeurOCR));
                            }
                        }
                        else
                            ok=true;
                        break;
                    // VersionClientNonSupportee - Version cabinet pas à jour
                    default:
                        Loggers.Default.Info("Client pas à jour par rapport au serveur d'applications (version client={0}, version serveur={1})", versionWebserviceClient, versionServeur);
                        if (pEstVersionCabinet)
                        {
                            MessageOutil.VALVIDEXAttention(string.Format("La version du serveur de documents (n° {0}) est plus récente que celle de votre poste (n° {1}).\n"
                                + "Veuillez installer la nouvelle version pour continuer à utiliser correctement les produits.",
                                versionServeur, versionWebserviceClient));
                        }
                        else
                        {
                            MessageOutil.VALVIDEXAttention(string.Format("La version du serveur de documents de votre Cabinet (n° {0}) est plus récente que la vôtre (n° {1}).\n" 
                                + "Veuillez installer la nouvelle version pour continuer à utiliser correctement les produits.",
                                versionServeur, versionWebserviceClient));
                        }
                        break;
                    // Listed after default, but a switch picks cases by value, so this branch
                    // still runs for TropAJour.
                    case EtatTestServeurDematValeur.TropAJour:
                        Loggers.Default.Info("Client plus à jour que le serveur DEMAT'EXPERT (version client={0}, version serveur={1})", versionWebserviceClient, versionServeur);
                        if (pEstVersionCabinet)
                        {
                            MessageOutil.VALVIDEXAttention(string.Format("La version utilisée sur votre poste (n° {0}) est plus récente que celle du serveur de documents (n° {1}).\n"
                                + "Vous devez installer la mise à jour sur le serveur pour continuer à utiliser correctement les produits.",
                                versionWebserviceClient, versionServeur));
                        }
                        else 
                        {
                            MessageOutil.VALVIDEXAttention(string.Format("Votre version (n° {0}) est plus récente que celle du serveur de documents de votre cabinet (n° {1}).\n"
                                + "Demandez à votre Cabinet d'installer la mise à jour pour continuer à utiliser correctement les produits.",
                                versionWebserviceClient, versionServeur));
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                Loggers.Default.Error(ex, "ServeurApplicationsInterop.TesterServeurDemat()");
                MessageOutil.VALVIDEXErreur("Le test de la version du serveur d'applications s'est terminé par une erreur.\n" +
                        "Peut-être que votre poste ou le serveur d'applications n'est pas correctement à jour.");
            }
            return ok;
        }

        /// <summary>
        /// Test si la version du menu fédérateur passé est éligible pour la mise à jour auprès du serveur.
        /// </summary>
        /// <param name="pVersionCD">Version du menu fédérateur de la mise à jour.</param>
        /// <param name="pServeurApplication">Serveur de l'application.</param>
        /// <returns>True si la mise à jour est possible, false sinon.</returns>
        public bool MiseAJourCDPossible(string pVersionCD, bool pServeurApplication)
        {
            // Stays false on every server answer except MiseAJourPossible. Only the exception path can let the
            // user decide to go on anyway.
            bool miseAJourOk = false;
            IServeurApplicationsMetierContrat instanceService;
            String strNomServeur = "Inconnu";

            try
            {
                // A false pServeurApplication uses the EBICS contract, cast to the base contract
                // so that both paths share the same MiseAJourCDPossible call.
                if (pServeurApplication)
                {
                    instanceService = MetierFabrique.CreerContrat<IServeurApplicationsMetierContrat>();
                }
                else
                {
                    instanceService = (IServeurApplicationsMetierContrat)MetierFabrique.CreerContrat<IServeurApplicationsMetierContratEBICS>();
                }

                // The server name is only read when the Alnorio common folder exists; otherwise
                // the messages show "Inconnu". "localhost" is the default when the ini has no Nom
                // key.
                if (Environnement.CommunAlnorio != string.Empty && Directory.Exists(Environnement.CommunAlnorio))
                {
                    _serverDematIni = new FichierIni(Path.Combine(Environnement.CommunAlnorio, "ServeurDemat.ini"));
                    strNomServeur = _serverDematIni.GetChaine("ServeurApplication", "Nom", "localhost");
                }

                // new Version throws on a null or malformed pVersionCD. The catch below then asks
                // the user whether to go on, so a bad string can still lead to an approved update.
                switch (instanceService.MiseAJourCDPossible(Environnement.InfoCabinet, new Version(pVersionCD)))
                {
                    case MiseAJourCDPossibleValeur.MiseAJourPossible:
                        miseAJourOk = true;
                        break;
                    case MiseAJourCDPossibleValeur.MiseAJourImpossibleCDTropAncien:
                        MessageOutil.VALVIDEXAttention("Vous tentez de mettre à jour une version trop ancienne par rapport à la version actuelle de votre serveur DEMAT'EXPERT\u200B.");
                        DiagnostiquerServeurDemat();
                        break;
                    case MiseAJourCDPossibleValeur.MiseAJourImpossibleMettreServeurAJourAvant:
                        MessageOutil.VALVIDEXAttention("Cette mise à jour n'est pas approuvée par le Serveur DEMAT'EXPERT.\r\nVeuillez effectuer en premier la mise jour de votre Serveur DEMAT'EXPERT (" + strNomServeur + "), afin de pouvoir mettre à jour le Menu Fédérateur.\r\nPour connaitre votre Serveur DEMAT'EXPERT, allez dans le menu 'Outils' puis 'Diagnostic des serveurs'.");
                        DiagnostiquerServeurDemat();
                        break;
                    case MiseAJourCDPossibleValeur.MiseAJourImpossibleMettreAttendreMiseAJourServeur:
                        MessageOutil.VALVIDEXAttention("Cette mise à jour n'est pas approuvée par le Serveur DEMAT'EXPERT.\r\nVeuillez effectuer en premier la mise jour de votre Serveur DEMAT'EXPERT (" + strNomServeur + "), afin de pouvoir mettre à jour le Menu Fédérateur.\r\nPour connaitre votre Serveur DEMAT'EXPERT, allez dans le menu 'Outils' puis 'Diagnostic des serveurs'.");
                        DiagnostiquerServeurDemat();
                        break;
                    default:
                        DiagnostiquerServeurDemat();
                        break;
                }
            }
            catch(Exception ex)
            {
                Loggers.Default.Error(ex, "ServeurApplicationsInterop.MiseAJourCDPossible({0}, {1})", pVersionCD, pServeurApplication);
                // The user's answer becomes the return value: choosing to continue approves the
                // update even though the server could not be asked.
                miseAJourOk = MessageOutil.VALVIDEXQuestion("Impossible de vérifier l'approbation du serveur d'applications pour la mise à jour. Si vous continuez la mise à jour, vous risquez de ne plus pouvoir utiliser certains produits.\nVoulez-vous continuer cette mise à jour ?");
            }
            return miseAJourOk;
        }

        #region DiagnostiquerServeurDemat 

        /// <summary>
        /// Affiche le diagnostic des serveurs.
        /// </summary>
        public bool DiagnostiquerServeurDemat()
        {
            bool majServeurDemat = false;

            try
            {
                // Without the Alnorio common folder no dialog is shown and false is returned;
                // exceptions are logged and also give false.
                if (Environnement.CommunAlnorio != string.Empty && Directory.Exists(Environnement.CommunAlnorio))
                {
                    majServeurDemat = DiagnosticServeurs.Afficher(true);
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "ServeurApplicationsInterop.DiagnostiquerServeurDemat()");
            }
            return majServeurDemat;
        }
        #endregion DiagnostiquerServeurDemat


		#region Cast classique

		[ComVisible(false)]
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		[ComVisible(false)]
		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}
		#endregion Cast classique
	}
}
