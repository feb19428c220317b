/*
 * Opens the server diagnostic window twice through Pilote. The first time the registered versions
 * are as they are; the second time an extra OCR entry has been added to Magasin.Versions. The test
 * then checks the grid rows and the message seen on the second opening.
 */
using System;
using ServeurVALVIDEX;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Global.Metier.Modeles.Serveur;
using VALVIDEX.Serveur.Ihm;
using Xunit;

namespace VALVIDEX.Tests.Ihm
{
    [Collection("Fenetres")]
    public class ServeurIhmTests
    {
        /// <summary>
        /// Le diagnostic ne s'ouvre que si les serveurs inscrits ne sont pas tous à la même version ; il liste alors
        /// les versions que le serveur rend.
        /// </summary>
        [Fact]
        public void DiagnosticServeurs_VersionsDifferentes_SOuvreSurLesVersionsDuServeur()
        {
            VALVIDEX.Tests.Serveur.StandIn.Demarrer();
            int lignes = 0, versions;
            string message = null;
            // A factory is used because Executer consumes a Pilote's queued steps, so each opening
            // needs a fresh one.
            Func<Pilote> pilote = () => new Pilote().Sur<DiagnosticServeurs>(f =>
            {
                lignes = Pilote.Champ<VALVIDEXDataGridView>(f, "dgvListeVersion").RowCount;
                message = Pilote.Champ<VALVIDEXTextBox>(f, "tbxInformation").Text;
                Pilote.Champ<VALVIDEXButton>(f, "btnFermer").PerformClick();
            });
            // One step left over means no DiagnosticServeurs window opened.
            Assert.Equal(1, pilote().Executer(() => DiagnosticServeurs.Afficher(false)));

            // This added entry, at version 0.9, is what the second call is expected to open the
            // window for.
            VALVIDEXServeurVersion ocr = new VALVIDEXServeurVersion(VALVIDEXServeurType.OCR, new Version(0, 9), "OCR", "127.0.0.2");
            lock (Magasin.Verrou)
            {
                Magasin.Versions.Add(ocr);
                // The count is taken under the lock; it is the number of rows the grid must show.
                versions = Magasin.Versions.Count;
            }
            try
            {
                Assert.Equal(0, pilote().Executer(() => DiagnosticServeurs.Afficher(false)));
            }
            finally
            {
                // Removing the entry in finally keeps it out of Magasin for later tests, even when
                // the assertion fails.
                lock (Magasin.Verrou)
                    Magasin.Versions.Remove(ocr);
            }

            Assert.Equal(versions, lignes);
            Assert.Contains("pas à la même version", message);
        }
    }
}
