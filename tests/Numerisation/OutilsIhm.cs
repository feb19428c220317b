using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using VALVIDEX.Framework.Images;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Tests.Serveur;
using VALVIDEX.Tests.Ihm;

namespace VALVIDEX.Tests.Numerisation
{
    /// <summary>
    /// Conduite des fenêtres sous Xvfb (sur le thread des tests, le seul thread d'interface du processus) : réponses
    /// automatiques aux fenêtres modales, données de test
    /// </summary>
    internal static class OutilsIhm
    {
        /// <summary>
        /// Pendant pAction, chaque fenêtre qui s'ouvre est passée une fois à pReponse ; les boîtes de message sans
        /// réponse sont fermées par Oui. Retourne les textes des boîtes de message rencontrées.
        /// </summary>
        public static List<string> AvecReponses(Func<Form, bool> pReponse, Action pAction)
        {
            Pilote.LierLeContexteAuFil();
            List<string> messages = new List<string>();
            HashSet<Form> traitees = new HashSet<Form>();
            using (System.Windows.Forms.Timer minuteur = new System.Windows.Forms.Timer())
            {
                minuteur.Interval = 200;
                minuteur.Tick += (sender, e) =>
                {
                    foreach (Form fenetre in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!fenetre.Visible || traitees.Contains(fenetre))
                        {
                            continue;
                        }
                        if (pReponse(fenetre))
                        {
                            traitees.Add(fenetre);
                        }
                        else if (fenetre.GetType().Name == "MessageBoxForm")
                        {
                            traitees.Add(fenetre);
                            FieldInfo texte = fenetre.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                            messages.Add(texte != null ? (string)texte.GetValue(fenetre) : fenetre.Text);
                            fenetre.DialogResult = DialogResult.Yes;
                        }
                    }
                };
                minuteur.Start();
                pAction();
            }
            return messages;
        }

        /// <summary>
        /// Traite les messages jusqu'à ce que la condition soit vraie (20 s au plus)
        /// </summary>
        public static void Attendre(Func<bool> pCondition)
        {
            DateTime limite = DateTime.Now.AddSeconds(20);
            while (!pCondition() && DateTime.Now < limite)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Champ privé d'un objet
        /// </summary>
        public static T Champ<T>(object pObjet, string pNom)
        {
            return (T)pObjet.GetType().GetField(pNom, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pObjet);
        }

        /// <summary>
        /// Clique le bouton privé pNom de la fenêtre
        /// </summary>
        public static void Cliquer(object pFenetre, string pNom)
        {
            Champ<Button>(pFenetre, pNom).PerformClick();
        }

        /// <summary>
        /// Une image unie à 200 ppp de la taille donnée, d'une couleur au hasard (le cache des documents les distingue par leur contenu)
        /// </summary>
        public static Bitmap Page(int pLargeur, int pHauteur)
        {
            Random hasard = new Random(Guid.NewGuid().GetHashCode());
            Bitmap page = new Bitmap(pLargeur, pHauteur);
            page.SetResolution(200, 200);
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.FromArgb(hasard.Next(256), hasard.Next(256), hasard.Next(256)));
            }
            return page;
        }

        /// <summary>
        /// Écrit un TIFF multipage, à 200 ppp, dont les pages ont les tailles données
        /// </summary>
        public static string Tiff(string pRepertoire, string pNom, params Size[] pTailles)
        {
            string repertoirePages = Repertoire();
            List<string> pages = new List<string>();
            foreach (Size taille in pTailles)
            {
                using (Bitmap page = Page(taille.Width, taille.Height))
                using (TiffManager tiff = new TiffManager(page))
                {
                    pages.AddRange(tiff.SplitTiffImage(repertoirePages, EncoderValue.CompressionLZW));
                }
            }
            string fichier = Path.Combine(pRepertoire, pNom);
            new TiffManager().JoinTiffImages(pages, fichier, EncoderValue.CompressionLZW);
            Directory.Delete(repertoirePages, true);
            return fichier;
        }

        /// <summary>
        /// Tailles des pages d'un fichier image
        /// </summary>
        public static List<Size> Pages(string pFichier)
        {
            List<Size> tailles = new List<Size>();
            using (Image image = Image.FromFile(pFichier))
            {
                for (int i = 0; i < image.GetFrameCount(FrameDimension.Page); i++)
                {
                    image.SelectActiveFrame(FrameDimension.Page, i);
                    tailles.Add(image.Size);
                }
            }
            return tailles;
        }

        /// <summary>
        /// Règle le scanner WIA de remplacement sur un dossier d'images et choisit la voie WIA (ou TWAIN) dans le registre
        /// le temps de pAction
        /// </summary>
        public static void AvecScanner(string pRepertoireImages, bool pWia, Action pAction)
        {
            string configuration = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Interop.WIA.dll.config");
            string origine = File.ReadAllText(configuration);
            try
            {
                File.WriteAllText(configuration, origine.Replace("key=\"RepertoireImages\" value=\"\"", "key=\"RepertoireImages\" value=\"" + pRepertoireImages + "\""));
                Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\VALVIDEX\SCANNER", "WIA", pWia ? 1 : 0);
                pAction();
            }
            finally
            {
                File.WriteAllText(configuration, origine);
                Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\VALVIDEX\SCANNER", "WIA", 0);
            }
        }

        /// <summary>
        /// Démarre le serveur de remplacement, y crée un dossier client neuf dont il fait le dossier courant, et connecte un utilisateur
        /// </summary>
        public static Dossier DossierCourant()
        {
            StandIn.Demarrer();
            Dossier dossier = new Dossier { Nom = "Martin", Prenom = "Luc", ReferenceMetier = new ReferenceMetier("NUM" + Guid.NewGuid().ToString("N")) };
            MetierFabrique.CreerContrat<IAlnorioMetierContrat>().Inserer(Environnement.InfoCabinet, dossier);
            Environnement.GetReferenceTechnique(dossier.ReferenceMetier.Nom);
            Environnement.UtilisateurCourant = new Utilisateur { Identifiant = 7, Login = "numerisation", Interne = true };
            return Environnement.DossierCourant;
        }

        /// <summary>
        /// Un dossier temporaire neuf
        /// </summary>
        public static string Repertoire()
        {
            string repertoire = Path.Combine(Path.GetTempPath(), "vxtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(repertoire);
            return repertoire;
        }
    }
}
