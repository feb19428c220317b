namespace VALVIDEX.Numerisation.Visionneuse.Properties {
    /// <summary>
    ///   Classe de ressource fortement typée pour la recherche de chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VALVIDEX.Numerisation.Visionneuse.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap Document_Corrompu {
            get {
                object obj = ResourceManager.GetObject("Document_Corrompu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Document_Inaccessible_Aucune_Reverence {
            get {
                object obj = ResourceManager.GetObject("Document_Inaccessible_Aucune_Reverence", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Document_Inaccessible_Mot_De_Passe {
            get {
                object obj = ResourceManager.GetObject("Document_Inaccessible_Mot_De_Passe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Document_Inaccessible_Mot_De_Passe_Entreprise {
            get {
                object obj = ResourceManager.GetObject("Document_Inaccessible_Mot_De_Passe_Entreprise", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Document_Inaccessible_Serveur_Inacessible {
            get {
                object obj = ResourceManager.GetObject("Document_Inaccessible_Serveur_Inacessible", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Document_supprime {
            get {
                object obj = ResourceManager.GetObject("Document_supprime", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Format_inconnu {
            get {
                object obj = ResourceManager.GetObject("Format_inconnu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap profil_non_affichable_cours {
            get {
                object obj = ResourceManager.GetObject("profil_non_affichable_cours", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap profil_non_affichable_long {
            get {
                object obj = ResourceManager.GetObject("profil_non_affichable_long", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Visionneuse_acrobat {
            get {
                object obj = ResourceManager.GetObject("Visionneuse_acrobat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Visionneuse_excel {
            get {
                object obj = ResourceManager.GetObject("Visionneuse_excel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap visionneuse_excel_non_installable {
            get {
                object obj = ResourceManager.GetObject("visionneuse_excel_non_installable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Visionneuse_word {
            get {
                object obj = ResourceManager.GetObject("Visionneuse_word", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap visionneuse_word_non_installable {
            get {
                object obj = ResourceManager.GetObject("visionneuse_word_non_installable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
