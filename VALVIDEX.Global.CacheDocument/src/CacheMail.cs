using System;
using System.IO;

using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Global.CacheDocument
{
    /// <summary>
    /// Classe permettant la gestion du cache nécessaire pour les mails
    /// </summary>
    [Serializable]
    public class CacheMail
    {
        private static CacheMail _instanceCacheMail;
        private string _repertoireCacheMail;

        /// <summary>
        /// Retourne une instance de la gestion de cache de document (Singleton)
        /// </summary>
        public static CacheMail InstanceCacheMail
        {
            get
            {
                if (_instanceCacheMail == null)
                {
                    // Lazy creation without a lock, like Cache. The first access creates the
                    // folder or clears old files.
                    _instanceCacheMail = new CacheMail();
                }
                return _instanceCacheMail;
            }
        }

        /// <summary>
        /// Constructeur de la classe CacheMail
        /// </summary>
        private CacheMail()
        {
            try
            {
                this._repertoireCacheMail = System.IO.Path.Combine(Path.GetTempPath(), "CacheVALVIDEXMail");

                if (!Directory.Exists(this._repertoireCacheMail))
                {
                    Directory.CreateDirectory(this._repertoireCacheMail);
                }
                else
                {
                    NettoyerCacheMail();
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "CacheMail.CacheMail()");
            }
        }

        private void NettoyerCacheMail()
        {
            // Files created more than one month ago are deleted when the cache starts, so an
            // attachment created recently is kept.
            DateTime moinsAncien = DateTime.Now.AddMonths(-1);

            foreach (string fichier in Directory.GetFiles(_repertoireCacheMail))
            {
                if(File.GetCreationTime(fichier) < moinsAncien)
                {
                    File.Delete(fichier);
                }
            }
        }

        /// <summary>
        /// Permet de créer le nom du fichier nécessaire pour pouvoir l'ajouter à un mail
        /// </summary>
        /// <param name="pIdentifiant">Identifiant de la pièce</param>
        /// <param name="pRefMetier">Reference métier de la pièce</param>
        /// <param name="pFormat">Extension du fichier</param>
        /// <returns>Le chemin complet du fichier</returns>
        public string PreparerAjoutFichier(string pIdentifiant, string pRefMetier, string pFormat)
        {
            string nomFichier = string.Empty;
            try
            {
                // The business reference and id, joined by "_", form the base of the name. On
                // error the returned path is empty.
                nomFichier = FichiersOutils.GetTempFileName(_repertoireCacheMail, pRefMetier + "_" + pIdentifiant, pFormat);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "CacheMail.PreparerAjoutFichier({0}, {1}, {2})", pIdentifiant, pRefMetier, pFormat);
            }
            return nomFichier;
        }
    }
}
