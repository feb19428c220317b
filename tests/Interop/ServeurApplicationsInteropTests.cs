using VALVIDEX.Global.Interop.Migrations;
using VALVIDEX.Serveur.Ihm;
using VALVIDEX.Tests.Ihm;
using VALVIDEX.Tests.Serveur;
using Xunit;

namespace VALVIDEX.Tests.Interop
{
    public class ServeurApplicationsInteropTests
    {
        [Fact]
        public void VersionAJourEtMiseAJourCDRefuseeAvecDiagnostic()
        {
            StandIn.Demarrer();
            ServeurApplicationsInterop vServeur = new ServeurApplicationsInterop();
            bool vPossible = true;

            Assert.True(vServeur.TesterServeurDemat(false));

            // Un CD plus récent que le serveur : il faut d'abord mettre le serveur à jour, puis le diagnostic s'ouvre.
            Pilote vPilote = new Pilote().SurMessage().Sur<DiagnosticServeurs>(f => f.Close());
            Assert.Equal(0, vPilote.Executer(() => vPossible = vServeur.MiseAJourCDPossible("9.0.0.0", true)));

            Assert.False(vPossible);
            Assert.Contains("(localhost)", vPilote.Messages[0]);
        }
    }
}
