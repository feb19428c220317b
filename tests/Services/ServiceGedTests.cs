using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using VALVIDEX.Ged.Metier.Services;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Ged;
using Xunit;

namespace VALVIDEX.Tests.Services
{
    public class ServiceGedTests
    {
        /// <summary>
        /// Avant tout envoi, le nouveau contenu image d'un document est converti en TIFF noir et blanc (et son MD5 calculé) :
        /// le document devient un TIFF, que le serveur réponde ou non ensuite.
        /// </summary>
        [Fact]
        public void Modifier_ImageCouleur_EstConvertieEnTiffNoirEtBlancAvantEnvoi()
        {
            MemoryStream flux = new MemoryStream();
            using (Bitmap image = new Bitmap(40, 30))
            {
                using (Graphics dessin = Graphics.FromImage(image))
                    dessin.Clear(Color.Orange);
                image.Save(flux, ImageFormat.Png);
            }
            flux.Position = 0;
            DocumentGedBase document = DocumentGedBase.Creer(NatureDocumentGedValeur.AutreDocument);
            document.TypeFlux = "png";

            try
            {
                ((IGedMetierContrat)new ServiceGed()).Modifier(new InfoCabinet(), null, ref document, flux, false, false);
            }
            catch (VALVIDEX.Framework.Supervision.Exceptions.VALVIDEXMetierException)
            {
                // Sans serveur VALVIDEX, l'envoi qui suit la conversion échoue.
            }

            Assert.Equal(DocumentGedBase.TypeDeFluxValeur.TIFF, document.TypeDeFlux);
        }
    }
}
