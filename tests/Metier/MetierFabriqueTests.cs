using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.GestionTiers;
using VALVIDEX.Global.Metier.Contrats.Ralbenex;
using VALVIDEX.Global.Metier.Contrats.ServeurApplications;
using VALVIDEX.Global.Metier.Contrats.Upload;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Serveur;
using Xunit;

namespace VALVIDEX.Tests.Metier
{
    /// <summary>
    /// Serveur d'applications de test (classe locale de la configuration des tests) :
    /// rassemble les morceaux reçus avec UploadOutil.AjouterFlux, comme le ferait le serveur.
    /// </summary>
    public class ServeurApplicationsUploadTest : IServeurApplicationsMetierServeurProxyContrat
    {
        public static int NombreMorceaux;

        public string Upload(InfoCabinet pInfoCabinet, byte[] pbufferFlux, string pCleFlux, bool pFinFlux)
        {
            NombreMorceaux++;
            return UploadOutil.AjouterFlux(pbufferFlux, pCleFlux, pFinFlux);
        }

        public bool TesterAssembly() { return true; }
        public MiseAJourCDPossibleValeur MiseAJourCDPossible(InfoCabinet pInfoCabinet, Version pVersionCD) { throw new NotSupportedException(); }
        public EtatTestServeurDematValeur TesterServeurDemat(InfoCabinet pInfoCabinet, Version pVersionClient, out string pLienVersMiseAJour, out Version pVersionServeurDemat) { throw new NotSupportedException(); }
        public bool RecupereChainesConnexion(InfoCabinet pInfoCabinet, out string pConnexionCommun, out string pConnexionDossiers, out string pConnexionB2B) { throw new NotSupportedException(); }
        public Dossier InitialiserDossier(InfoCabinet pInfoCabinet, ReferenceMetier pReferenceMetier, string pNom, string pPrenom) { throw new NotSupportedException(); }
        public Version RecupererVersionServeur(InfoCabinet pInfoCabinet, string pTypeService) { throw new NotSupportedException(); }
        public bool InsererVersionServeur(InfoCabinet pInfoCabinet, VALVIDEXServeurType pTypeService, string pNomServeur, string pIpServeur, Version pVersion) { throw new NotSupportedException(); }
        public List<VALVIDEXServeurVersion> LireVersions(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur) { throw new NotSupportedException(); }
        public bool SupprimerVersion(InfoCabinet pInfoCabinet, VALVIDEXServeurVersion pVersionASupprimer) { throw new NotSupportedException(); }
        public InfoCabinet InitialiserInfoCabinet(InfoCabinet pInfoCabinet) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// Service Ralbenex servi par le test sur 127.0.0.1.
    /// </summary>
    public class RalbenexServiTest : MarshalByRefObject, IRalbenexMetierContrat
    {
        public bool TesterAssembly() { return true; }

        public bool DeposerFichierEDI(string pNomFichier, string pNumCollab, string pRepertoire, out int pNumChrono)
        {
            pNumChrono = 42;
            return pNomFichier == "liasse.edi";
        }
    }

    public class MetierFabriqueTests
    {
        [Fact]
        public void CreerContrat_ClasseLocaleEtProxyDistantDeLaConfiguration()
        {
            Assert.IsType<ServeurApplicationsUploadTest>(MetierFabrique.CreerContrat<IServeurApplicationsMetierServeurProxyContrat>());

            IDictionary proprietes = new Hashtable();
            proprietes["port"] = 18085;
            proprietes["bindTo"] = "127.0.0.1";
            proprietes["name"] = "tcp-test-metier";
            TcpChannel canal = new TcpChannel(proprietes, new BinaryClientFormatterSinkProvider(), new BinaryServerFormatterSinkProvider());
            ChannelServices.RegisterChannel(canal, false);
            RalbenexServiTest servi = new RalbenexServiTest();
            RemotingServices.Marshal(servi, "IRalbenexMetierContrat");
            try
            {
                IRalbenexMetierContrat contrat = MetierFabrique.CreerContrat<IRalbenexMetierContrat>();
                int numeroChrono;

                Assert.True(RemotingServices.IsTransparentProxy(contrat));
                Assert.True(contrat.DeposerFichierEDI("liasse.edi", "C1", "rep", out numeroChrono));
                Assert.Equal(42, numeroChrono);
            }
            finally
            {
                RemotingServices.Disconnect(servi);
                ChannelServices.UnregisterChannel(canal);
            }
        }

        [Fact]
        public void CreerContrat_ContratAbsentDeLaConfiguration_LeveVALVIDEXMetierException()
        {
            Assert.Throws<VALVIDEXMetierException>(() => MetierFabrique.CreerContrat<IGestionTiersMetierContrat>());
        }

        [Fact]
        public void Uploader_EnvoieParMorceauxEtEcrireUploadReconstitueLeFichier()
        {
            byte[] contenu = new byte[600000];
            new Random(5).NextBytes(contenu);
            string fichier = Path.Combine(Path.GetTempPath(), "vx-upload-" + Guid.NewGuid().ToString("N"));
            ServeurApplicationsUploadTest.NombreMorceaux = 0;
            try
            {
                string cle;

                Assert.True(UploadOutil.Uploader(new InfoCabinet("CAB", "mdp"), new MemoryStream(contenu), out cle));
                Assert.Equal(3, ServeurApplicationsUploadTest.NombreMorceaux);
                Assert.True(UploadOutil.EcrireUpload(fichier, cle, contenu.Length));
                Assert.Equal(contenu, File.ReadAllBytes(fichier));
            }
            finally
            {
                File.Delete(fichier);
            }
        }
    }
}
