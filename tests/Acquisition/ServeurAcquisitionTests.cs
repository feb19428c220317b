/*
 * Runs the acquisition service as a separate mono-service process from a temporary copy of the
 * built programs, and talks to it only through files. The test first records a user and a folder
 * through the rights and folder server classes. It then edits the copied configuration so the
 * launch key names a temporary data directory, and starts the process. Next it drops a PDF and its
 * XML description into the queue directory and checks that the store holds those bytes and the
 * queue is empty. A stop file must then bring the stop notification, which is found by polling the
 * XML notification files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using ServeurVALVIDEX;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Global.Configuration;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Interop;
using VALVIDEX.Global.Metier.Contrats.Alnorio;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Tests.Serveur;
using Xunit;

namespace VALVIDEX.Tests.Acquisition
{
    /// <summary>
    /// Le service d'acquisition (VALVIDEX.Global.ServeurAcquisition) lancé par mono-service depuis une copie du dossier bin des programmes, avec la
    /// configuration livrée dont la clé de lancement est un dossier temporaire et le serveur celui de remplacement des tests.
    /// </summary>
    public class ServeurAcquisitionTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance keeps each run's copy and data apart; Dispose deletes the
        /// whole tree.
        /// </summary>
        private readonly string _repertoire = Path.Combine(Path.GetTempPath(), "serveuracq" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Clé de lancement du service (absolue) : ses répertoires de données, que le service crée à son démarrage. Ils ne
        /// doivent pas exister avant : l'ancien répertoire nommé d'après la clé, qu'il migre au démarrage, serait le même.
        /// </summary>
        private string Donnees
        {
            // Lies inside _repertoire, so Dispose removes the service's data together with the
            // copied programs.
            get { return Path.Combine(_repertoire, "donnees"); }
        }

        public void Dispose()
        {
            // Errors are swallowed so a failed cleanup cannot hide the test's own result.
            try { Directory.Delete(_repertoire, true); } catch { }
        }

        private static bool Attendre(Func<bool> pCondition)
        {
            // Up to 150 polls at 200 ms, about 30 seconds; the check after the loop still counts a
            // condition met during the last sleep.
            for (int i = 0; i < 150 && !pCondition(); i++)
                Thread.Sleep(200);
            // Returns false on timeout, so the Assert.True calls report a wait that never
            // succeeded.
            return pCondition();
        }

        private bool Notifie(string pDetail)
        {
            string notifications = Path.Combine(Donnees, "acquisition", "notifications");
            // Only notification files named for the service and the current user are read; a file
            // that fails to deserialize, for instance one still being written, counts as no match
            // and the poll tries again.
            return Directory.Exists(notifications) && Directory.GetFiles(notifications, "VALVIDEX.Global.ServeurAcquisition." + Environment.UserName + ".*.notif")
                .Any(f => { try { return XmlOutil.DeSerializer<Notification>(f).Detail == pDetail; } catch { return false; } });
        }

        [Fact]
        public void ServiceLanceParMonoService_EnvoieLeDocumentDeposeEtSArreteSurLeFichierStop()
        {
            StandIn.Demarrer();
            string suffixe = Guid.NewGuid().ToString("N");
            int identifiant;
            IDroitsMetierContratBase droits = new ServeurDroits();
            droits.Inserer(null, new Utilisateur { Login = "ADMINEIC", Interne = true }, new ReferenceTechnique(string.Empty), "MOT_DE_PASSE_ADMIN_A_CONFIGURER", string.Empty, out identifiant);
            Utilisateur utilisateur = new Utilisateur { Login = "acq" + suffixe, Interne = true };
            droits.Inserer(null, utilisateur, new ReferenceTechnique(string.Empty), "x", string.Empty, out identifiant);
            // The GUID suffix keeps both references unique, so the Single lookup later finds only
            // this test's document.
            Dossier dossier = new Dossier { Nom = "Martin", ReferenceMetier = new ReferenceMetier("M" + suffixe), ReferenceTechnique = new ReferenceTechnique("T" + suffixe) };
            ((IAlnorioMetierContratBase)new ServeurAlnorio()).Inserer(null, dossier);

            // Les programmes copiés, et la configuration livrée avec la clé, le serveur et la version des tests.
            Directory.CreateDirectory(_repertoire);
            // Goes two levels up from the test base directory to the sibling bin folder.
            string source = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin"));
            // The .dll filter does not match VALVIDEX.Global.Configuration.dll.config, so the
            // edited copy saved below is the only one in the copied folder.
            foreach (string fichier in Directory.GetFiles(source).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe") || f.EndsWith(".exe.config")))
                File.Copy(fichier, Path.Combine(_repertoire, Path.GetFileName(fichier)));
            XmlDocument configuration = new XmlDocument();
            configuration.Load(Path.Combine(source, "VALVIDEX.Global.Configuration.dll.config"));
            ((XmlElement)configuration.SelectSingleNode("configuration/VALVIDEX/VALVIDEX.ServeurAcquisition")).SetAttribute("nom", Donnees);
            ((XmlElement)configuration.SelectSingleNode("configuration/VALVIDEX/VALVIDEX.TypesContrat")).SetAttribute("serveur", VALVIDEXConfiguration.Instance.TypesContrat.Serveur);
            ((XmlElement)configuration.SelectSingleNode("configuration/appSettings/add[@key='VersionServeurDemat']")).SetAttribute("value", VALVIDEXInteropConfiguration.Instance.ServeurDemat.VersionServeurDemat);
            configuration.Save(Path.Combine(_repertoire, "VALVIDEX.Global.Configuration.dll.config"));

            // --no-daemon keeps the service in this process, so Kill and WaitForExit act on it;
            // the lock file and working directory both stay in the temporary folder.
            ProcessStartInfo lancement = new ProcessStartInfo("mono-service", string.Format("--no-daemon -l:{0}/service.lock -d:{0} {0}/VALVIDEX.Global.ServeurAcquisition.exe", _repertoire)) { UseShellExecute = false };
            // Mono's IOMAP setting makes file lookups ignore differences of case and path
            // separators.
            lancement.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process service = Process.Start(lancement))
            {
                try
                {
                    // Waits for the start notification before anything is written, since the data
                    // directories are created at startup.
                    Assert.True(Attendre(() => Notifie("Le service est démarré.")));

                    // Comme l'écran de numérisation : le fichier dans DocumentsAEnvoyer et sa description XML du même nom.
                    Environnement.CleDeLancement = Donnees;
                    // Resolves the queue path under the same launch key as the service.
                    DocumentAEnvoyer document = new DocumentAEnvoyer(new DocumentAIntegrerNumerote(Path.Combine(_repertoire, "scan.pdf")), utilisateur, dossier, null, 1, DateTime.Now, Environment.UserName);
                    // The last argument, false, differs from the icon test's call, and the name is
                    // built from the folder's technical reference and the user name.
                    document.NomFichierTemporaireAEnvoyer = FichiersOutils.GetTempFileName(Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer, string.Format("{0}.{1}.tmp", dossier.ReferenceTechnique, Environment.UserName), ".pdf", false);
                    File.WriteAllText(document.NomFichierTemporaireAEnvoyer, "%PDF-1.4 facture");
                    // The XML goes next to the PDF under the same base name with an .xml
                    // extension, and only after the PDF content exists.
                    using (TextWriter xml = new StreamWriter(Path.ChangeExtension(document.NomFichierTemporaireAEnvoyer, ".xml")))
                        new XmlSerializer(typeof(DocumentAEnvoyer)).Serialize(xml, document);

                    Assert.True(Attendre(() => Notifie("Fin de l'envoi.")));
                    // The store is read under Magasin.Verrou; Single fails unless exactly one
                    // document of this folder has a status.
                    lock (Magasin.Verrou)
                        Assert.Equal("%PDF-1.4 facture", System.Text.Encoding.UTF8.GetString(Magasin.Documents.Single(f => f.Document.ReferenceTechnique.Nom == dossier.ReferenceTechnique.Nom && f.Statut != null).Flux.ToArray()));
                    // An empty queue directory shows that both the PDF and its XML were removed
                    // after sending.
                    Assert.Empty(Directory.GetFiles(Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer));

                    // The stop file is placed in the service's program directory.
                    File.WriteAllText(Path.Combine(_repertoire, "VALVIDEX.Global.ServeurAcquisition.stop"), string.Empty);
                    Assert.True(Attendre(() => Notifie("Le service est arrêté.")));
                }
                finally
                {
                    // mono-service garde le processus hôte après l'arrêt du service, jusqu'à ce qu'on le termine.
                    if (!service.HasExited)
                        service.Kill();
                    // Waits even after Kill so the process is gone before Dispose deletes its
                    // directory.
                    service.WaitForExit();
                }
            }
        }
    }
}
