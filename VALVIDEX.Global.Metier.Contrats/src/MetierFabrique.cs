/*
 * Static factory that builds business contract objects through the inherited CreerInstanceObjet,
 * picking the connection string in one of three ways: from configuration by interface name and the
 * current Local or Remoting mode, from an explicit path, or from a cabinet's full name with a
 * fallback to that cabinet's IProxyServeur entry. Creation failures are logged and rethrown
 * wrapped in VALVIDEXMetierException. Cabinet dispatching, protocol updates and workflow traces go
 * to one dispatcher server contract that is built on first use from configuration. These helpers
 * log failures and do not rethrow them: the dispatching methods hand back the cabinet object they
 * worked on, and the trace methods return false.
 */
using System;
using VALVIDEX.Framework.Commun.Fabrique;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Configuration;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Global.Metier.Contrats.Dispatching;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Commun.Outils;


namespace VALVIDEX.Global.Metier.Contrats
{
    public class MetierFabrique : FabriqueLocalRemoting
    {
        #region Attributs

        /// <summary>
        /// Single instance built by the static constructor; the static CreerContrat overloads need
        /// it because CreerInstanceObjet is an instance member of the base factory.
        /// </summary>
        private static MetierFabrique _instance;
        /// <summary>
        /// Cached dispatcher server contract, filled by ServiceServeurDispatcheur on first read and
        /// shared by every dispatching and trace helper below.
        /// </summary>
        private static IDispatcheurMetierServeurContrat _serviceServeurDispatcheur;

        #endregion

        #region Constructeur Statique

        static MetierFabrique()
        {
            _instance = new MetierFabrique();
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Built lazily through the configuration-based CreerContrat, so it follows the
        /// TypeConnexion in force at first use; if creation throws, the field stays null and the
        /// next read tries again.
        /// </summary>
        private static IDispatcheurMetierServeurContrat ServiceServeurDispatcheur
        {
            get
            {
                if (_serviceServeurDispatcheur == null)
                {
                    _serviceServeurDispatcheur = CreerContrat<IDispatcheurMetierServeurContrat>();
                }

                return _serviceServeurDispatcheur;
            }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur privé.
        /// </summary>
        private MetierFabrique() : base()
        {
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Fabrication d'un proxy-contrat pour accéder à un point de connexion donné dans les fichiers de configuration
        /// avec une interface de type T.
        /// </summary>
        /// <typeparam name="T">Type de l'interface du service.</typeparam>
        /// <returns>Instance du proxy sur l'interface T.</returns>
        public static T CreerContrat<T>() where T : IMetierContratBase
        {
            // Starts as null so that the log in the catch shows null when the configuration lookup
            // itself failed before any path was found.
            string pPointConnexion = null;
            try
            {
                switch (TypeConnexion)
                {
                    case (LocalRemotingValeur.Local):
                        // The configuration entry is keyed by the interface's simple type name,
                        // for example "IDispatcheurMetierServeurContrat", and yields its Local or
                        // Distant connection string depending on the mode.
                        pPointConnexion = VALVIDEXConfiguration.Instance.TypesContrat.Metier[typeof(T).Name].Local;
                        break;
                    case (LocalRemotingValeur.Remoting):
                        pPointConnexion = VALVIDEXConfiguration.Instance.TypesContrat.Metier[typeof(T).Name].Distant;
                        break;
                    default:
                        // Any new connection type value lands here and surfaces as a
                        // VALVIDEXMetierException wrapping this error.
                        throw new ApplicationException("Type de connexion inconnu.");
                }

                // The chosen connection string is the only input to object creation; the type name
                // serves only to look it up.
                return _instance.CreerInstanceObjet<T>(pPointConnexion);
            }
            catch (Exception vErreur)
            {
                // The error is logged with the type name and the configuration string, then
                // wrapped so callers always receive a VALVIDEXMetierException with the original
                // error as its inner exception.
                Loggers.Default.Error(vErreur,
                                      "MetierFabrique.CreerContrat<T>()\n  pour le type T={0}, et la chaine de configuration={1}",
                                      typeof(T).Name,
                                      pPointConnexion);
                throw new VALVIDEXMetierException("MetierFabrique.CreerContrat<T>()",
                                             vErreur);
            }
        }


        /// <summary>
        /// Fabrication d'un proxy-contrat pour accéder à un point de connexion donné dans les fichiers de configuration
        /// avec une interface de type T.
        /// </summary>
        /// <typeparam name="T">Type de l'interface du contrat.</typeparam>
        /// <param name="pPathInstance">Chemin de l'instance à créer.</param>
        /// <returns>Instance du proxy sur l'interface T.</returns>
        public static T CreerContrat<T>(string pPathInstance) where T : IMetierContratBase
        {
            try
            {
                // Skips the configuration lookup and ignores TypeConnexion: the caller's path goes
                // straight to CreerInstanceObjet and is logged at debug level first.
                Loggers.Default.Debug(pPathInstance);
                return _instance.CreerInstanceObjet<T>(pPathInstance);
            }
            catch (Exception vErreur)
            {
                Loggers.Default.Error(vErreur,
                                             "MetierFabrique.CreerContrat<T>()\n  pour le type T={0}, et la chaine de configuration={1}",
                                             typeof(T).Name,
                                             pPathInstance);
                throw new VALVIDEXMetierException("MetierFabrique.CreerContrat<T>()",
                                                    vErreur);
            }
        }

        /// <summary>
        /// Cabinet-aware creation: a cabinet with a non-empty Serveur is served by name, for
        /// example NomComplet "C1" and T "IFoo" give the path "C1/IFoo"; a null cabinet or an empty
        /// Serveur falls back to the configuration-based overload.
        /// </summary>
        public static T CreerContrat<T>(InfoCabinet pInfoCabinet) where T : IMetierContratBase
        {
            string vPathInstance = null;
            object vInstance = null;
            T vContrat;
            try
            {
                if (pInfoCabinet != null && !String.IsNullOrEmpty(pInfoCabinet.Serveur))
                {
                    try
                    {
                        //va utiliser l'objet T dirrectement et il faut qu'il soit disponible.
                        vPathInstance = String.Format("{0}/{1}", pInfoCabinet.NomComplet, typeof(T).Name);
                        vInstance = _instance.CreerInstanceObjet<T>(vPathInstance);
                        T vContratTester = (T)vInstance;
                        // TesterAssembly is called right after creation, so a failure in creation,
                        // in the cast to T or in this test all lead to the IProxyServeur fallback
                        // below.
                        vContratTester.TesterAssembly();
                    }
                    catch
                    {
                        Loggers.Default.Warning("le chargement du contrat {0} a échoué.", vPathInstance);
                        try
                        {
                            // va utiliser un proxy pour recuperer l'objet T du cabinet
                            vPathInstance = String.Format("{0}/{1}", pInfoCabinet.NomComplet, "IProxyServeur");
                            Loggers.Default.Warning("=> chargement du contrat {0}.", vPathInstance);
                            vInstance = _instance.CreerInstanceObjet<T>(vPathInstance);
                            T vContratTester = (T)vInstance;
                            vContratTester.TesterAssembly();
                        }
                        catch (Exception vErreur)
                        {
                            Loggers.Default.Error(vErreur,
                                                         "MetierFabrique.CreerContrat<T>({0})\n  pour le type T={1}, et la chaine de configuration={2}",
                                                         pInfoCabinet,
                                                         "IProxyServeur",
                                                         vPathInstance);
                            // A failed fallback goes on to the outer catch, which logs it a second
                            // time and wraps it in VALVIDEXMetierException.
                            throw vErreur;
                        }

                    }

                    vContrat = (T)vInstance;
                }
                else
                {
                    // The configuration route already wraps its own errors, so a failure here
                    // reaches the caller as a VALVIDEXMetierException nested in another one.
                    vContrat = MetierFabrique.CreerContrat<T>();
                }
                return vContrat;
            }
            catch (Exception vErreur)
            {
                // Every failure of this overload, whether from the cabinet path, the fallback or
                // the configuration route, ends here and is rethrown wrapped.
                Loggers.Default.Error(vErreur,
                                             "MetierFabrique.CreerContrat<T>({0})\n  pour le type T={1}, et la chaine de configuration={2}",
                                             pInfoCabinet,
                                             typeof(T).Name,
                                             vPathInstance);
                throw new VALVIDEXMetierException("MetierFabrique.CreerContrat<T>()",
                                                    vErreur);
            }
        }
        #endregion Overload
        #region Méthode dispatching
        /// <summary>
        /// A null cabinet is replaced by a new local InfoCabinet. The dispatcher is asked for
        /// cabinet information only when EstConnecte is explicitly false. The object given or
        /// created is returned in every case, and exceptions from the try block are logged, not
        /// rethrown.
        /// </summary>
        public static InfoCabinet DispatcherCabinet(InfoCabinet pInfoCabinet)
        {
            try
            {
                if (pInfoCabinet == null)
                {
                    pInfoCabinet = new InfoCabinet(LocalRemotingValeur.Local);
                    Loggers.Default.Warning("DispatcherCabinet {0}", pInfoCabinet);
                }

                // A null EstConnecte (unknown state) or true skips the server call and returns the
                // cabinet unchanged.
                if (pInfoCabinet.EstConnecte.HasValue && pInfoCabinet.EstConnecte == false)
                {
                    // The boolean result only decides whether a debug or a warning line is logged;
                    // it does not change what is returned.
                    if (MetierFabrique.ServiceServeurDispatcheur.RecupererInfoCabinet(pInfoCabinet))
                    {
                        Loggers.Default.Debug(pInfoCabinet.NomComplet);
                    }
                    else
                    {
                        Loggers.Default.Warning(pInfoCabinet.ToString());
                    }
                }
            }
            catch (Exception vErreur)
            {
                Loggers.Default.Error(vErreur, "MetierFabrique.DispatcherCabinet({0})", pInfoCabinet);
            }
            return pInfoCabinet;
        }

        /// <summary>
        /// The server is called only for a non-null cabinet with both IDCabinet and PassCabinet
        /// non-empty; otherwise the cabinet comes back untouched. The success log reports the
        /// cabinet's ProtocoleServeur, not the version passed in. Errors are logged and swallowed.
        /// </summary>
        public static InfoCabinet MettreAJourProtocole(InfoCabinet pInfoCabinet, Version pVersionProtocole)
        {
            try
            {
                if (pInfoCabinet != null && !String.IsNullOrEmpty(pInfoCabinet.IDCabinet) && !String.IsNullOrEmpty(pInfoCabinet.PassCabinet))
                {
                    if (MetierFabrique.ServiceServeurDispatcheur.MettreAJourProtocole(pInfoCabinet, pVersionProtocole))
                    {
                        Loggers.Default.Info("Le cabinet {0} est passé au protocole {1}", pInfoCabinet.IDCabinet, pInfoCabinet.ProtocoleServeur);
                    }
                    else
                    {
                        Loggers.Default.Warning("MettreAJourProtocole({0}, {1})", pInfoCabinet, pVersionProtocole);
                    }
                }
            }
            catch (Exception vErreur)
            {
                Loggers.Default.Error(vErreur, "MetierFabrique.MiseAJourProtocoleCabinet({0})", pInfoCabinet);
            }
            return pInfoCabinet;
        }

        #endregion

        #region Méthode Workflow

        /// <summary>
        /// Returns false both when the server reports a failure and when anything throws, including
        /// a failure to build the dispatcher contract on first use.
        /// </summary>
        public static bool AjouterTrace(WFTrace pTrace)
        {
            bool vResEcriture = false;
            try
            {
                vResEcriture = ServiceServeurDispatcheur.AjouterTrace(pTrace);
            }
            catch (Exception vErreur)
            {
                Loggers.Default.Error(vErreur, "MetierFabrique.AjouterTrace(WFTrace pTrace)");
            }
            return vResEcriture;
        }

        /// <summary>
        /// Same contract as AjouterTrace: false on a server refusal or on any exception, never a
        /// thrown error.
        /// </summary>
        public static bool MettreAJourTrace(WFTrace pTrace)
        {
            bool vResEcriture = false;
            try
            {
                vResEcriture = ServiceServeurDispatcheur.MettreAJourTrace(pTrace);
            }
            catch (Exception vErreur)
            {
                Loggers.Default.Error(vErreur, "MetierFabrique.MettreAJourTrace(WFTrace pTrace)");
            }
            return vResEcriture;
        }
        #endregion
    }


}
