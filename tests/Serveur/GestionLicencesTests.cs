/*
 * Checks that on the local server DematFact is reported as not installed and that installing it
 * fails. The failure must be exactly VALVIDEXMetierException, since xUnit's Assert.Throws does not
 * accept derived types.
 */
using System.Collections.Generic;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.GestionLicences;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.GestionLicences;
using Xunit;

namespace VALVIDEX.Tests.Serveur
{
    public class GestionLicencesTests
    {
        [Fact]
        public void AucunProduitInstalleEtInstallationRefusee()
        {
            StandIn.Demarrer();
            IGestionLicencesMetierContrat vLicences = MetierFabrique.CreerContrat<IGestionLicencesMetierContrat>();

            Assert.False(vLicences.EstInstalle(new InfoCabinet(), ProduitValeur.DematFact));
            Assert.Throws<VALVIDEXMetierException>(() => vLicences.Installer(new InfoCabinet(), new List<ProduitValeur> { ProduitValeur.DematFact }, true));
        }
    }
}
