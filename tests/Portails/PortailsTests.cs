/*
 * Deposits an EDI declaration on the JeDeclare and Ralbenex replacement portals and checks what
 * the local server recorded. xUnit builds a fresh instance per test, so the constructor writes a
 * new temporary file and starts a server on port 8086, and Dispose stops it and deletes the file.
 * The Portails collection keeps these tests from running in parallel, which a single fixed port
 * requires. Assertions compare each client's result and message with the DepotRecu entries the
 * server lists in Depots.
 */
using System;
using System.IO;
using System.Text;
using Portails;
using VALVIDEX.Global.JeDeclare;
using VALVIDEX.Global.Ralbenex;
using Xunit;

namespace VALVIDEX.Tests.Portails
{
    /// <summary>
    /// Dépôts de déclarations sur les portails de remplacement (stubs/Portails), au port des adresses par défaut des proxies.
    /// </summary>
    [Collection("Portails")]
    public class PortailsTests : IDisposable
    {
        private readonly ServeurPortails _serveur = new ServeurPortails(8086);
        private readonly string _fichier = Path.Combine(Path.GetTempPath(), "VALVIDEX_" + Guid.NewGuid().ToString("N") + ".edi");
        /// <summary>
        /// Kept as bytes so each test can compare them with the content the server received.
        /// </summary>
        private readonly byte[] _declaration = Encoding.UTF8.GetBytes("UNB+UNOC:3+CABINET+DGFIP'\r\nUNH+1+INFENT:D:00A:UN:TDFC'\r\nUNZ+1+1'\r\n");

        public PortailsTests()
        {
            File.WriteAllBytes(_fichier, _declaration);
            _serveur.Demarrer();
        }

        public void Dispose()
        {
            _serveur.Arreter();
            File.Delete(_fichier);
        }

        [Fact]
        public void UneInterchangeEstDeposeeSurJeDeclare()
        {
            string message;
            Assert.True(new JeDeclareCommunication().DeposerInterchange("cabinet", "secret", _fichier, "4", "EDI_TDFC", "", 0, 0, "", "", out message));

            Assert.Equal("", message);
            DepotRecu depot = Assert.Single(_serveur.Depots);
            Assert.Equal("JeDeclare", depot.Portail);
            Assert.Equal("cabinet", depot.Compte);
            Assert.Equal("EDI_TDFC", depot.TypeProcedure);
            Assert.Equal(_declaration, depot.Contenu);
        }

        [Fact]
        public void UnCodeRetourDeRefusDeJeDeclareDonneSonMessage()
        {
            string message;
            // With an empty password the server answers with a refusal code: the call returns
            // false, the message carries its text, and no deposit is recorded.
            Assert.False(new JeDeclareCommunication().DeposerInterchange("cabinet", "", _fichier, "4", "EDI_TDFC", "", 0, 0, "", "", out message));

            Assert.StartsWith("Identifiant ou mot de passe incorrect", message);
            Assert.Empty(_serveur.Depots);
        }

        [Fact]
        public void UnFichierEDIEstDeposeSurRalbenex()
        {
            int chrono;
            string message;
            Assert.True(new RalbenexCommunication().DeposerFichierEDI(_fichier, "12", out chrono, out message));

            Assert.Equal("OK_FIC_RECU", message);
            DepotRecu depot = Assert.Single(_serveur.Depots);
            // The chrono returned through the out parameter is the number the server gave this
            // deposit.
            Assert.Equal(depot.Numero, chrono);
            Assert.Equal(Path.GetFileName(_fichier), depot.NomFichier);
            Assert.Equal("12", depot.Compte);
            Assert.Equal(_declaration, depot.Contenu);

            // Un fichier en UTF-16 est réécrit en UTF-8 avant l'envoi : la taille annoncée est celle des octets envoyés.
            File.WriteAllText(_fichier, "UNB+UNOC:3+SOCIÉTÉ+DGFIP'\r\n", Encoding.Unicode);
            Assert.True(new RalbenexCommunication().DeposerFichierEDI(_fichier, "12", out chrono, out message));
            // The first deposit is still listed, so this one is at index 1; the announced size
            // must equal the UTF-8 bytes actually sent.
            Assert.Equal(_serveur.Depots[1].Contenu.Length, _serveur.Depots[1].Taille);
        }
    }
}
