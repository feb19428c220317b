/*
 * Exercises the acquisition service end to end against the server started by StandIn. Preparer
 * gives each test a fresh launch key and a newly inserted client folder with its technical
 * reference. Each test drops input files where the service looks, starts the matching loop, polls
 * with Attendre until an output appears, stops the loop, and asserts on files and server state.
 * One test follows a queued scanned document into the workflow; the other follows an export
 * request file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Acquisition;
using VALVIDEX.Global.Metier.Contrats.Alnorio;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using Xunit;

namespace VALVIDEX.Tests.Serveur
{
    public class AcquisitionTests
    {
        /// <summary>
        /// One default cabinet is shared by every contract call in a test, so inserts and lookups
        /// target the same cabinet.
        /// </summary>
        private readonly InfoCabinet _cabinet = new InfoCabinet();

        /// <summary>
        /// Données propres au test (la clé de lancement absolue place les répertoires de l'acquisition dans un dossier
        /// temporaire) et un dossier client sur le serveur.
        /// </summary>
        private Dossier Preparer()
        {
            StandIn.Demarrer();
            // Les boucles du service tournent sur des BackgroundWorker : hors du contexte de xunit, qui sinon attendrait
            // leur fin (jusqu'à leur prochain réveil) après chaque test.
            SynchronizationContext.SetSynchronizationContext(null);
            // A fresh GUID on each call gives every test its own set of acquisition folders.
            Environnement.CleDeLancement = Path.Combine(Path.GetTempPath(), "acquisition" + Guid.NewGuid().ToString("N"));
            Dossier vDossier = new Dossier { Nom = "Leroy", ReferenceMetier = new ReferenceMetier("ACQ" + Guid.NewGuid().ToString("N")) };
            IAlnorioMetierContrat vAlnorio = MetierFabrique.CreerContrat<IAlnorioMetierContrat>();
            vAlnorio.Inserer(_cabinet, vDossier);
            // The technical reference is read back after insertion because the document, its
            // description and the workflow query are keyed on it.
            vDossier.ReferenceTechnique = vAlnorio.GetReferenceTechnique(_cabinet, vDossier.ReferenceMetier);
            return vDossier;
        }

        private static void Attendre(Func<bool> pCondition)
        {
            Stopwatch vChrono = Stopwatch.StartNew();
            // The condition is polled every 200 ms for up to 60 s; on timeout the method simply
            // returns, and the following assertions report the failure.
            while (!pCondition() && vChrono.Elapsed.TotalSeconds < 60)
                Thread.Sleep(200);
        }

        [Fact]
        public void DocumentEnFileEnvoyeAuWorkflow()
        {
            Dossier vDossier = Preparer();
            IDroitsMetierContrat vDroits = MetierFabrique.CreerContrat<IDroitsMetierContrat>();
            int vIdentifiant;
            // Le service ouvre la session de l'utilisateur avec le compte d'administration écrit dans son code.
            vDroits.Inserer(_cabinet, new Utilisateur { Login = "ADMINEIC", Interne = true }, new ReferenceTechnique(string.Empty), "MOT_DE_PASSE_ADMIN_A_CONFIGURER", string.Empty, out vIdentifiant);
            Utilisateur vUtilisateur = new Utilisateur { Login = "saisie" + Guid.NewGuid().ToString("N"), Interne = true };
            // The user gets a unique login, and the identifier returned by the insertion is stored
            // on the object passed to the queued description.
            vDroits.Inserer(_cabinet, vUtilisateur, new ReferenceTechnique(string.Empty), "x", string.Empty, out vIdentifiant);
            vUtilisateur.Identifiant = vIdentifiant;

            // Comme l'écran de numérisation : le fichier copié dans DocumentsAEnvoyer et sa description XML à côté.
            string vEnFile = Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer;
            // No file is written at this path; the content the service picks up is written to the
            // temporary file created below.
            DocumentAIntegrerNumerote vNumerise = new DocumentAIntegrerNumerote(Path.Combine(Path.GetTempPath(), "scan.pdf")) { Nature = NatureDocumentGedValeur.AutreDocument, Annotation = "scan du jour" };
            DocumentAEnvoyer vAEnvoyer = new DocumentAEnvoyer(vNumerise, vUtilisateur, vDossier, MetierFabrique.CreerContrat<IGedMetierContrat>().CreerNouveauLot(_cabinet), 1, DateTime.Now, Environment.UserName);
            vAEnvoyer.NomFichierTemporaireAEnvoyer = FichiersOutils.GetTempFileName(vEnFile, string.Format("{0}.{1}.tmp", vDossier.ReferenceTechnique, Environment.UserName), ".pdf", false);
            File.WriteAllText(vAEnvoyer.NomFichierTemporaireAEnvoyer, "%PDF-1.4 page numérisée");
            // The XML sits beside the PDF with the same base name, and its removal is one of the
            // two signals that the service processed the pair.
            string vXml = Path.ChangeExtension(vAEnvoyer.NomFichierTemporaireAEnvoyer, ".xml");
            using (TextWriter vEcrivain = new StreamWriter(vXml))
                new XmlSerializer(typeof(DocumentAEnvoyer)).Serialize(vEcrivain, vAEnvoyer);

            IAcquisitionMetierContrat vAcquisition = MetierFabrique.CreerContrat<IAcquisitionMetierContrat>();
            vAcquisition.LancerTraitementAcquisition();
            // Both signals are required: the description gone from the queue and at least one
            // .notif file in the notifications folder.
            Attendre(() => !File.Exists(vXml) && Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, "*.notif").Length > 0);
            vAcquisition.ArreterTraitementAcquisition();

            // The queued PDF must also be gone, and the workflow must report exactly one progress
            // row with one document waiting for OCR.
            Assert.False(File.Exists(vAEnvoyer.NomFichierTemporaireAEnvoyer));
            Assert.NotEmpty(Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, "*.notif"));
            List<AvancementWFDocuments> vAvancement;
            MetierFabrique.CreerContrat<IWorkflowMetierContrat>().RecupererEtatAvancementDocuments(_cabinet, vDossier.ReferenceTechnique, out vAvancement);
            Assert.Equal(1, Assert.Single(vAvancement).NbDocsEnAttenteOcr);
        }

        [Fact]
        public void LigneExportEcritLeFichierEtSonRapport()
        {
            Dossier vDossier = Preparer();
            IGedMetierContrat vGed = MetierFabrique.CreerContrat<IGedMetierContrat>();
            DocumentGedBase vDocument = DocumentGedBase.Creer(NatureDocumentGedValeur.AutreDocument);
            vDocument.ReferenceTechnique = vDossier.ReferenceTechnique;
            vDocument.TypeFlux = "txt";
            // The deposited text is what the exported file must contain, and the assertion expects
            // that file to be named after IdDocument with a .txt extension.
            Assert.True(vGed.DeposerFlux(_cabinet, new Utilisateur(), ref vDocument, new MemoryStream(Encoding.UTF8.GetBytes("Bilan 2023")), null));
            string vCible = Path.Combine(Environnement.CleDeLancement, "exportes");
            string vFichierExport = Path.Combine(Environnement.ProgrammeDataVALVIDEX_acquisition_export, "demande.pltfrm");
            // The request file holds prefixed lines: 1 carries the target folder, 2 the client's
            // business reference and 3 the document identifier.
            File.WriteAllLines(vFichierExport, new[] { "1;" + vCible, "2;" + vDossier.ReferenceMetier.Nom, "3;" + vDocument.IdDocument });

            IAcquisitionMetierContrat vAcquisition = MetierFabrique.CreerContrat<IAcquisitionMetierContrat>();
            vAcquisition.LancerTraitementExport();
            // The export counts as done once the request file has been moved into the archives
            // folder under the same name.
            Attendre(() => File.Exists(Path.Combine(Environnement.ProgrammeDataVALVIDEX_acquisition_export_archives, "demande.pltfrm")));
            vAcquisition.ArreterTraitementExport();

            Assert.Equal("Bilan 2023", File.ReadAllText(Path.Combine(vCible, vDocument.IdDocument + ".txt")));
            Assert.NotEmpty(Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_notifications, "rapport.*.rpt"));
        }
    }
}
