/*
 * Runs deposits from three interop classes against a ServeurPortails on port 8086 and inspects the
 * deposits it records. xUnit builds a new instance for each test, so every test gets its own
 * temporary interchange file and a freshly started server, both torn down in Dispose. The Portails
 * collection keeps these tests from running in parallel with others that use the same port.
 */
using System;
using System.IO;
using System.Linq;
using Portails;
using VALVIDEX.Global.Interop.ASPOne;
using VALVIDEX.Global.Interop.JeDeclare;
using VALVIDEX.Global.InteropTax.RALBENEX;
using Xunit;

namespace VALVIDEX.Tests.Interop
{
    /// <summary>
    /// Dépôts de déclarations par les classes COM de VALVIDEX.Global, sur les portails de remplacement (même port que PortailsTests).
    /// </summary>
    [Collection("Portails")]
    public class PortailsInteropTests : IDisposable
    {
        private readonly ServeurPortails _serveur = new ServeurPortails(8086);
        private readonly string _fichier = Path.Combine(Path.GetTempPath(), "VALVIDEX_" + Guid.NewGuid().ToString("N") + ".edi");

        public PortailsInteropTests()
        {
            // A minimal interchange, written before the server starts so that it exists for every
            // deposit.
            File.WriteAllText(_fichier, "UNB+UNOC:3+CABINET+DGFIP'\r\nUNZ+1+1'\r\n");
            _serveur.Demarrer();
        }

        public void Dispose()
        {
            _serveur.Arreter();
            File.Delete(_fichier);
        }

        [Fact]
        public void JeDeclareInterop_DeposeLInterchange()
        {
            Assert.True(new JeDeclareInterop().DeposerInterchange("cabinet", "secret", _fichier, "4", "EDI_TDFC", "", 0, 0, "", ""));

            // Single fails unless exactly one deposit was recorded, which holds because the server
            // is new for this test.
            Assert.Equal("JeDeclare", Assert.Single(_serveur.Depots).Portail);
        }

        [Fact]
        public void RalbenexInterop_DeposeLeFichierEDI()
        {
            int chrono;
            string message;
            Assert.True(new RalbenexInterop().DeposerFichierEDI(_fichier, "12", out chrono, out message));

            Assert.Equal("OK_FIC_RECU", message);
            // The chrono number returned through out must match the number the server gave the
            // single deposit.
            Assert.Equal(Assert.Single(_serveur.Depots).Numero, chrono);
        }

        [Fact]
        public void ASPOneInterop_DeposeLInterchange()
        {
            Assert.True(new ASPOneInterop().DeposerInterchange("cabinet", "secret", _fichier, "7", "EDI_TDFC", "", 0, 0, "", "", "HAB0042"));

            // Compares the raw bytes the server received with the file on disk.
            Assert.Equal(File.ReadAllBytes(_fichier), _serveur.Depots.Single(d => d.Portail == "ASPOne").Contenu);
        }
    }
}
