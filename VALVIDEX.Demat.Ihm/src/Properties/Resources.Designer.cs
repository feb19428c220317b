namespace VALVIDEX.Demat.Ihm.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VALVIDEX.Demat.Ihm.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun utilisateur n'est identifié : connectez-vous à VALVIDEX avant de valider des documents.
        /// </summary>
        internal static string MessageUtilisateurNonIdentifie {
            get {
                return ResourceManager.GetString("MessageUtilisateurNonIdentifie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le serveur VALVIDEX ne répond pas ou le dossier n'a pas pu y être lu : vérifiez la connexion au serveur, puis recommencez.
        /// </summary>
        internal static string MessagePasDeConnexion {
            get {
                return ResourceManager.GetString("MessagePasDeConnexion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le serveur de votre cabinet comptable ne répond pas ou votre dossier n'a pas pu y être lu : vérifiez votre connexion, puis recommencez.
        /// </summary>
        internal static string MessagePasDeConnexionEntreprise {
            get {
                return ResourceManager.GetString("MessagePasDeConnexionEntreprise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune référence de dossier n'est sélectionnée : choisissez un dossier, puis recommencez.
        /// </summary>
        internal static string MessagePasDeReference {
            get {
                return ResourceManager.GetString("MessagePasDeReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous n'êtes pas autorisé à valider des documents pour ce dossier.
        /// </summary>
        internal static string MessageUtilisateurNonAutorise {
            get {
                return ResourceManager.GetString("MessageUtilisateurNonAutorise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette opération demande une version supérieure de VALVIDEX : mettez à jour VALVIDEX sur ce poste.
        /// </summary>
        internal static string MessageVersionSuperieure {
            get {
                return ResourceManager.GetString("MessageVersionSuperieure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun utilisateur autorisé n'est identifié pour envoyer des documents à votre cabinet comptable : contactez votre cabinet.
        /// </summary>
        internal static string MessageUtilisateurNonAutoriseEntreprise {
            get {
                return ResourceManager.GetString("MessageUtilisateurNonAutoriseEntreprise", resourceCulture);
            }
        }
    }
}
