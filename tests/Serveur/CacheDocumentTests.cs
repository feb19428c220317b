/*
 * Builds a two-page TIFF from the same PNG, deposits it in the GED through the StandIn server,
 * then loads it into the document cache and starts display. The page callback records each page
 * file and the completion callback sets an event. The test waits up to 60 seconds for completion
 * and expects two pages and the document marked as downloaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using VALVIDEX.Framework.Images;
using VALVIDEX.Global.CacheDocument;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;
using Xunit;

namespace VALVIDEX.Tests.Serveur
{
    public class CacheDocumentTests
    {
        [Fact]
        public void DocumentGedTelechargeDansLeCacheEtAfficheParPages()
        {
            StandIn.Demarrer();
            IGedMetierContrat vGed = MetierFabrique.CreerContrat<IGedMetierContrat>();
            InfoCabinet vCabinet = new InfoCabinet();
            string vDossier = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(vDossier);
            string vPage = Path.Combine(vDossier, "page.png");
            using (Bitmap vImage = new Bitmap(200, 100))
            {
                using (Graphics vDessin = Graphics.FromImage(vImage))
                {
                    vDessin.Clear(Color.White);
                    vDessin.FillRectangle(Brushes.Black, 20, 20, 80, 40);
                }
                vImage.Save(vPage, ImageFormat.Png);
            }
            // JoinTiffImages returns the path of the joined file, which is then deposited with
            // TypeFlux tif.
            string vTiff = new TiffManager().JoinTiffImages(new List<string> { vPage, vPage }, Path.Combine(vDossier, "deux-pages.tif"), EncoderValue.CompressionLZW);
            DocumentGedBase vDocument = DocumentGedBase.Creer(NatureDocumentGedValeur.AutreDocument);
            vDocument.ReferenceTechnique = new ReferenceTechnique("CAC" + Guid.NewGuid().ToString("N"));
            vDocument.TypeFlux = "tif";
            Assert.True(vGed.DeposerFlux(vCabinet, new Utilisateur(), ref vDocument, new FileStream(vTiff, FileMode.Open), null));

            List<string> vPagesAffichees = new List<string>();
            ManualResetEvent vTermine = new ManualResetEvent(false);
            // The flow is handed to the cache under the document identifier with the tif
            // extension, and the display below is started by that identifier alone.
            Cache.InstanceCacheDocument.RecupererDocument(vGed.RecupererFlux(vCabinet, vDocument), vDocument.IdDocument, "tif");
            Assert.True(Cache.InstanceCacheDocument.LancerAffichageDocument(vDocument.IdDocument,
                (pId, pFichier, pProgression, pMax) => vPagesAffichees.Add(pFichier),
                (pFichierFinal, pXml) => vTermine.Set()));

            // WaitOne returns false after 60000 ms, failing the test instead of hanging; the page
            // count is read only after completion has been signalled.
            Assert.True(vTermine.WaitOne(60000));
            Assert.Equal(2, vPagesAffichees.Count);
            Assert.True(Cache.InstanceCacheDocument.DocumentTelecharge(vDocument.IdDocument));
            Directory.Delete(vDossier, true);
        }
    }
}
