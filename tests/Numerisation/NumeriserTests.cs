/*
 * Runs Numeriser.Afficher inside OutilsIhm.AvecScanner, which sets the WIA image folder and picks
 * WIA or TWAIN in the registry. It also runs inside AvecReponses, which answers its windows. The
 * WIA test expects two feeder pages in one multipage TIFF, and the TWAIN test expects failure with
 * a no-scanner message.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using VALVIDEX.Numerisation.ModuleDeScan;
using Xunit;

namespace VALVIDEX.Tests.Numerisation
{
    public class NumeriserTests
    {
        [Fact]
        public void Numeriser_EnWiaEcritLesPagesDuChargeurDansUnTiff()
        {
            string images = OutilsIhm.Repertoire();
            // Portrait then landscape sizes let the final assertion check the page order.
            using (Bitmap page = OutilsIhm.Page(120, 200)) { page.Save(Path.Combine(images, "1.png"), ImageFormat.Png); }
            using (Bitmap page = OutilsIhm.Page(200, 120)) { page.Save(Path.Combine(images, "2.png"), ImageFormat.Png); }
            string fichier = Path.Combine(OutilsIhm.Repertoire(), "scan.tif");
            bool resultat = false;

            OutilsIhm.AvecScanner(images, true, () => OutilsIhm.AvecReponses(f =>
            {
                if (!(f is Numeriser)) return false;
                OutilsIhm.Champ<RadioButton>(f, "rdbTypeScannerChargeur").Checked = true;
                OutilsIhm.Champ<RadioButton>(f, "rdbMultiPage").Checked = true;
                // Posting the click lets the callback return true first, so the timer marks this
                // window as handled before the scan runs.
                f.BeginInvoke(new MethodInvoker(() => OutilsIhm.Cliquer(f, "btnNumeriser")));
                return true;
            }, () => resultat = Numeriser.Afficher(fichier)));

            Assert.True(resultat);
            Assert.Equal(new[] { new Size(120, 200), new Size(200, 120) }, OutilsIhm.Pages(fichier));
        }

        [Fact]
        public void Numeriser_EnTwainSansPiloteAnnonceQuAucunScannerNEstInstalle()
        {
            bool resultat = true;
            List<string> messages = null;

            // No window is answered by the callback, so the message box is closed with Yes and its
            // text ends up in messages.
            OutilsIhm.AvecScanner(string.Empty, false, () =>
                messages = OutilsIhm.AvecReponses(f => false, () => resultat = Numeriser.Afficher(string.Empty)));

            Assert.False(resultat);
            Assert.Contains("Aucun scanner n'est installé.", messages);
        }
    }
}
