/*
 * Checks that after StandIn.Demarrer, AjouterListeProduit reports failure when the server refuses
 * the products. It also checks that the first message captured by Pilote mentions that no licence
 * exists, and that the bank dematerialisation product then reports as not installed.
 */
using VALVIDEX.Global.Interop.GestionLicences;
using VALVIDEX.Global.Metier.Modeles.GestionLicences;
using VALVIDEX.Tests.Ihm;
using VALVIDEX.Tests.Serveur;
using Xunit;

namespace VALVIDEX.Tests.Interop
{
    public class GestionLicencesInteropTests
    {
        [Fact]
        public void ProduitsRefusesParLeServeur()
        {
            StandIn.Demarrer();
            GestionLicencesInterop vLicences = new GestionLicencesInterop();
            // Starts at true so that the false asserted below can only come from the call run
            // inside Executer.
            bool vAjoute = true;

            Pilote vPilote = new Pilote().SurMessage();
            vPilote.Executer(() => vAjoute = vLicences.AjouterListeProduit(true, true, true));

            Assert.False(vAjoute);
            Assert.Contains("Aucune licence", vPilote.Messages[0]);
            Assert.False(vLicences.EstInstalle((int)ProduitValeur.DematBanque));
        }
    }
}
