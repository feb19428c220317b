using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Images;
using VALVIDEX.Global.CacheDocument;
using VALVIDEX.Tests.Numerisation;
using Xunit;

namespace VALVIDEX.Tests.Services
{
    public class CacheTests
    {
        /// <summary>
        /// Un TIFF de deux pages reçu du serveur est copié dans le cache puis découpé en pages affichées une à une.
        /// </summary>
        [Fact]
        public void RecupererDocument_TiffDeuxPages_EstDecoupeEtAffichePageParPage()
        {
            string repertoire = Path.Combine(Path.GetTempPath(), "cache" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(repertoire);
            List<string> pages = new List<string>();
            foreach (Color couleur in new[] { Color.Red, Color.Blue })
            {
                string page = Path.Combine(repertoire, couleur.Name + ".png");
                using (Bitmap image = new Bitmap(60, 80))
                {
                    using (Graphics dessin = Graphics.FromImage(image))
                        dessin.Clear(couleur);
                    image.Save(page, ImageFormat.Png);
                }
                pages.Add(page);
            }
            string tiff = new TiffManager().JoinTiffImages(pages, Path.Combine(repertoire, "doc.tif"), EncoderValue.CompressionLZW);
            string id = Guid.NewGuid().ToString("N");
            List<string> affichees = new List<string>();
            string configImage = null;
            ManualResetEvent termine = new ManualResetEvent(false);

            Cache.InstanceCacheDocument.RecupererDocument(new RemotingStream(File.OpenRead(tiff)), id, "tif");
            Assert.True(Cache.InstanceCacheDocument.LancerAffichageDocument(id,
                delegate(string pId, string pNomFichier, int pProgression, int pMax) { lock (affichees) affichees.Add(pNomFichier + "/" + pMax); },
                delegate(string pNomFichierFinal, string pFichierXml) { configImage = pFichierXml; termine.Set(); }));

            Assert.True(termine.WaitOne(30000));
            Assert.True(Cache.InstanceCacheDocument.DocumentTelecharge(id));
            Assert.Equal(2, affichees.Count);
            // Une page déjà découpée quand l'affichage commence est montrée depuis le disque, sur le total des pages alors écrites.
            Assert.EndsWith("/2", affichees[1]);
            // La fin d'affichage vient dès que le fichier de configuration existe, avant que son écriture soit finie.
            OutilsIhm.Attendre(() => File.ReadAllText(configImage).TrimEnd().EndsWith("/>"));
            Assert.Contains("ResolutionXMin", File.ReadAllText(configImage));
            // Vider le seul cache temporaire garde les documents du cache permanent.
            Cache.InstanceCacheDocument.ViderRepertoireCache(false, true);
            Assert.True(Cache.InstanceCacheDocument.DocumentTelecharge(id));
            Cache.InstanceCacheDocument.SupprimerDocumentDuCache(id);
            Directory.Delete(repertoire, true);
        }

        /// <summary>
        /// Un PDF est converti en images de pages, chacune avec son imagette ; c'est par les imagettes qu'un document
        /// déjà en cache est de nouveau affiché depuis le disque.
        /// </summary>
        [Fact]
        public void RecupererDocument_Pdf_EstConvertiEnPagesAvecImagettes()
        {
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllText(pdf, "%PDF-1.4\n1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n2 0 obj\n<< /Type /Pages /Kids [3 0 R] /Count 1 >>\nendobj\n"
                + "3 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 100] >>\nendobj\ntrailer\n<< /Root 1 0 R >>\n%%EOF\n");
            string id = Guid.NewGuid().ToString("N");
            Cache.InstanceCacheDocument.RecupererDocument(new RemotingStream(File.OpenRead(pdf)), id, "pdf");

            List<string> premiere = Afficher(id);
            List<string> seconde = Afficher(id);

            Assert.Single(premiere);
            Assert.True(File.Exists(premiere[0] + "valvidex"));
            Assert.Equal(premiere, seconde);
            Cache.InstanceCacheDocument.SupprimerDocumentDuCache(id);
            File.Delete(pdf);
        }

        private static List<string> Afficher(string pIdDocument)
        {
            List<string> pages = new List<string>();
            ManualResetEvent termine = new ManualResetEvent(false);
            Assert.True(Cache.InstanceCacheDocument.LancerAffichageDocument(pIdDocument,
                delegate(string pId, string pNomFichier, int pProgression, int pMax) { lock (pages) pages.Add(pNomFichier); },
                delegate(string pNomFichierFinal, string pFichierXml) { termine.Set(); }));
            Assert.True(termine.WaitOne(30000));
            return pages;
        }
    }
}
