/*
 * Checks the demat server version test against the version the local server was started with.
 * StandIn.Demarrer reads that version from the same VersionServeurDemat setting as vVersionPoste,
 * so equal versions give AJour. A client one major version ahead gets TropAJour, and
 * MiseAJourCDPossible refuses until the server is updated first. The registered APPLICATIONS entry
 * is then deleted. It is put back into the shared store whatever the outcome of the assertion.
 */
using System;
using System.Collections.Generic;
using ServeurVALVIDEX;
using VALVIDEX.Global.Interop;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.ServeurApplications;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Serveur;
using Xunit;

namespace VALVIDEX.Tests.Serveur
{
    public class ServeurApplicationsTests
    {
        [Fact]
        public void VersionsTesteesListeesEtSupprimees()
        {
            StandIn.Demarrer();
            IServeurApplicationsMetierContrat vApplications = MetierFabrique.CreerContrat<IServeurApplicationsMetierContrat>();
            InfoCabinet vCabinet = new InfoCabinet();
            Version vVersionPoste = new Version(VALVIDEXInteropConfiguration.Instance.ServeurDemat.VersionServeurDemat);
            string vLien;
            Version vVersionServeur;

            Assert.Equal(EtatTestServeurDematValeur.AJour, vApplications.TesterServeurDemat(vCabinet, vVersionPoste, out vLien, out vVersionServeur));
            // If the configured version were 3.2, this would send 4.0: raising the major and
            // resetting the minor gives a higher version whatever the minor was.
            Assert.Equal(EtatTestServeurDematValeur.TropAJour, vApplications.TesterServeurDemat(vCabinet, new Version(vVersionPoste.Major + 1, 0), out vLien, out vVersionServeur));
            Assert.Equal(MiseAJourCDPossibleValeur.MiseAJourImpossibleMettreServeurAJourAvant, vApplications.MiseAJourCDPossible(vCabinet, new Version(vVersionPoste.Major + 1, 0)));

            VALVIDEXServeurVersion vInscrite = vApplications.LireVersions(vCabinet, null).Find(v => v.TypeServeur == VALVIDEXServeurType.APPLICATIONS);
            Assert.Equal(vVersionPoste, vInscrite.ServeurVersion);
            Assert.True(vApplications.SupprimerVersion(vCabinet, vInscrite));
            // The re-add sits in finally, so a failed DoesNotContain still restores the entry.
            try
            {
                Assert.DoesNotContain(vApplications.LireVersions(vCabinet, null), v => v.TypeServeur == VALVIDEXServeurType.APPLICATIONS);
            }
            finally
            {
                // Les autres tests lisent la version inscrite au démarrage du serveur.
                lock (Magasin.Verrou)
                    Magasin.Versions.Add(vInscrite);
            }
        }
    }
}
