/*
 * Starts a ServeurPortails on port 8086, writes a small EDI file to a temporary path and deposits
 * it through ASPOneCommunication. It then checks the one recorded deposit: its portal, its
 * account, the last argument as complement, and identical bytes.
 */
using System;
using System.IO;
using System.Text;
using Portails;
using VALVIDEX.Global.ASPOne;
using Xunit;

namespace VALVIDEX.Tests.Portails
{
    /// <summary>
    /// Même port que PortailsTests : même collection, jamais en même temps.
    /// </summary>
    [Collection("Portails")]
    public class ASPOneTests
    {
        [Fact]
        public void UneInterchangeEstDeposeeSurASPOne()
        {
            ServeurPortails serveur = new ServeurPortails(8086);
            string fichier = Path.Combine(Path.GetTempPath(), "VALVIDEX_" + Guid.NewGuid().ToString("N") + ".edi");
            File.WriteAllText(fichier, "UNB+UNOC:3+CABINET+DGFIP'\r\nUNZ+1+1'\r\n");
            serveur.Demarrer();
            try
            {
                string message;
                // Success means a true return with an empty out message; the finally block stops
                // the server and deletes the file even when an assertion fails.
                Assert.True(new ASPOneCommunication().DeposerInterchange("cabinet", "secret", fichier, "7", "EDI_TDFC", "", 0, 0, "", "", "HAB0042", out message));

                Assert.Equal("", message);
                DepotRecu depot = Assert.Single(serveur.Depots);
                Assert.Equal("ASPOne", depot.Portail);
                Assert.Equal("cabinet", depot.Compte);
                Assert.Equal("HAB0042", depot.Complement);
                Assert.Equal(File.ReadAllBytes(fichier), depot.Contenu);
            }
            finally
            {
                serveur.Arreter();
                File.Delete(fichier);
            }
        }
    }
}
