using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using VALVIDEX.Acquisition.Metier.Services;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats.Acquisition;
using VALVIDEX.Global.Metier.Modeles.Demat;
using Xunit;

namespace VALVIDEX.Tests.Services
{
    /// <summary>
    /// Côté poste du service d'acquisition : file d'attente, fichiers d'export et notifications, sans appel au serveur.
    /// La clé de lancement est un chemin absolu : les répertoires de données sont alors dans ce dossier temporaire.
    /// </summary>
    public class ServiceAcquisitionTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix gives each test instance its own folder, and xUnit creates a new
        /// instance for every test.
        /// </summary>
        private readonly string _repertoire = Path.Combine(Path.GetTempPath(), "acq" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A new ServiceAcquisition per instance keeps each test's background processing separate
        /// from the others.
        /// </summary>
        private readonly IAcquisitionMetierContrat _service = new ServiceAcquisition();

        public ServiceAcquisitionTests()
        {
            // Must be set before any Environnement data directory is read, because the tests
            // expect those paths to fall under _repertoire.
            Environnement.CleDeLancement = _repertoire;
        }

        public void Dispose()
        {
            // Deletion errors are swallowed so that cleanup cannot turn a passed test into a
            // failure.
            try { Directory.Delete(_repertoire, true); } catch { }
        }

        /// <summary>
        /// Polls up to 100 times at 200 ms, about 20 seconds, then checks once more, so a state
        /// reached during the last sleep still counts.
        /// </summary>
        private static bool Attendre(Func<bool> pCondition)
        {
            for (int i = 0; i < 100 && !pCondition(); i++)
                Thread.Sleep(200);
            return pCondition();
        }

        [Fact]
        public void LancerTraitementAcquisition_LitLaFileEtRetireUnDocumentSansCopieAEnvoyer()
        {
            string dossier = Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer;
            // The "testeur" segment matches the user given to DocumentAEnvoyer and the
            // "*.testeur.*.notif" filter used to detect the result.
            string image = Path.Combine(dossier, "REF.testeur.tmp1.png");
            File.WriteAllBytes(image, new byte[] { 1, 2, 3 });
            DocumentAEnvoyer document = new DocumentAEnvoyer(new DocumentAIntegrerNumerote(image), null, null, null, 0, DateTime.Now, "testeur");
            document.NomFichierTemporaireAEnvoyer = image;
            // The queue entry is the XML serialisation of the document, saved beside the image
            // with the same base name; both are expected to be gone after processing.
            string xml = Path.ChangeExtension(image, ".xml");
            using (StreamWriter flux = new StreamWriter(xml))
                new XmlSerializer(typeof(DocumentAEnvoyer)).Serialize(flux, document);
            // Une notification fatale restée d'un arrêt précédent bloquerait l'envoi : le démarrage l'efface.
            string fatale = Path.Combine(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, "ancienne.fatale");
            File.WriteAllText(fatale, "");

            _service.LancerTraitementAcquisition();
            try
            {
                // The wait ends when exactly one notification for testeur exists. Stopping in
                // finally keeps the processing from running on after a failed wait.
                Assert.True(Attendre(() => Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, "*.testeur.*.notif").Length == 1));
            }
            finally
            {
                _service.ArreterTraitementAcquisition();
            }

            Assert.False(File.Exists(xml));
            Assert.False(File.Exists(image));
            Assert.False(File.Exists(fatale));
            string notif = Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, "*.testeur.*.notif").Single();
            Assert.Equal("Envoi d'un document.", XmlOutil.DeSerializer<Notification>(notif).Detail);
        }

        [Fact]
        public void LancerTraitementExport_LigneSansReferenceMetier_ArchiveLeFichierSansExporter()
        {
            string cible = Path.Combine(_repertoire, "cible");
            string plat = Path.Combine(Environnement.ProgrammeDataVALVIDEX_acquisition_export, "lot.pltfrm");
            // The flat file holds a "1;" line naming a target folder, a "3;DOC1" line and a
            // malformed line. None of them carries a business reference, so the target folder is
            // expected never to be created.
            File.WriteAllLines(plat, new[] { "1;" + cible, "3;DOC1", "ligne;mal;formee" });

            _service.LancerTraitementExport();
            try
            {
                // Completion is detected by the file appearing in the archives folder under its
                // original name. The later check shows that it is no longer in the export folder.
                Assert.True(Attendre(() => File.Exists(Path.Combine(Environnement.ProgrammeDataVALVIDEX_acquisition_export_archives, "lot.pltfrm"))));
            }
            finally
            {
                _service.ArreterTraitementExport();
            }

            Assert.False(File.Exists(plat));
            Assert.False(Directory.Exists(cible));
            // Single requires exactly one rapport.*.rpt file in the notifications folder.
            NotificationCollection rapport = XmlOutil.DeSerializer<NotificationCollection>(Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, "rapport.*.rpt").Single());
            Assert.Equal(VALVIDEXLogLevel.Warning, rapport.ListeNotifications.Last().Niveau);
        }

        [Fact]
        public void EnvoyerMessage_Erreur_EcritUnFichierErreurPourLaSession()
        {
            // No polling follows: the error file is expected to exist as soon as EnvoyerMessage
            // returns.
            _service.EnvoyerMessage("VALVIDEX-Acquisition", "Envoi impossible.", "testeur", VALVIDEXLogLevel.Error);

            // Single over the whole folder shows that one Error message yields exactly one file
            // and nothing else.
            string fichier = Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications).Single();
            // The expected name is the VALVIDEX.Global.ServeurAcquisition prefix, then the user,
            // then two segments without dots, ending with .erreur.
            Assert.Matches(@"VALVIDEX\.Global\.ServeurAcquisition\.testeur\.[^.]+\.[^.]+\.erreur$", fichier);
            Assert.Equal("Envoi impossible.", XmlOutil.DeSerializer<Notification>(fichier).Detail);
        }
    }
}
