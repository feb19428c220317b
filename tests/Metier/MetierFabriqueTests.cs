/*
 * Checks how MetierFabrique.CreerContrat resolves a contract interface from configuration. It
 * gives a local class for the GED contract, a remoting transparent proxy for the rights contract,
 * and a VALVIDEXMetierException for a contract the configuration lacks. A last test sends a buffer
 * with UploadOutil.Uploader and writes it back to disk with EcrireUpload.
 */
using System;
using System.IO;
using System.Runtime.Remoting;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Ged.Metier.Services;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Contrats.EditeurSQL;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Contrats.Upload;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Tests.Serveur;
using Xunit;

namespace VALVIDEX.Tests.Metier
{
    public class MetierFabriqueTests
    {
        [Fact]
        public void CreerContrat_ClasseLocaleEtProxyDistantDeLaConfiguration()
        {
            StandIn.Demarrer();

            Assert.IsType<ServiceGed>(MetierFabrique.CreerContrat<IGedMetierContrat>());
            IDroitsMetierContrat contrat = MetierFabrique.CreerContrat<IDroitsMetierContrat>();
            Assert.True(RemotingServices.IsTransparentProxy(contrat));
            // The proxy is shown to be usable only once TesterAssembly answers true through it.
            Assert.True(contrat.TesterAssembly());
        }

        [Fact]
        public void CreerContrat_ContratAbsentDeLaConfiguration_LeveVALVIDEXMetierException()
        {
            Assert.Throws<VALVIDEXMetierException>(() => MetierFabrique.CreerContrat<IEditeurSQLMetierContrat>());
        }

        [Fact]
        public void Uploader_EnvoieParMorceauxAuServeurEtEcrireUploadReconstitueLeFichier()
        {
            // The fixed seed 5 gives the same 600000 bytes on every run, so a failure reproduces.
            byte[] contenu = new byte[600000];
            new Random(5).NextBytes(contenu);
            string fichier = Path.Combine(Path.GetTempPath(), "vx-upload-" + Guid.NewGuid().ToString("N"));
            StandIn.Demarrer();
            try
            {
                string cle;

                // The key returned by Uploader is the only link to the uploaded data. EcrireUpload
                // needs it and the exact byte count to rebuild the file, which is then compared
                // byte for byte.
                Assert.True(UploadOutil.Uploader(new InfoCabinet("CAB", "mdp"), new MemoryStream(contenu), out cle));
                Assert.True(UploadOutil.EcrireUpload(fichier, cle, contenu.Length));
                Assert.Equal(contenu, File.ReadAllBytes(fichier));
            }
            finally
            {
                // File.Delete does not throw when the file was never created, so this cleanup
                // cannot mask an earlier failure.
                File.Delete(fichier);
            }
        }
    }
}
