using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VALVIDEX.Acquisition.Ihm;
using VALVIDEX.Acquisition.Metier.Services;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Global.Configuration;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats.Acquisition;
using VALVIDEX.Tests.Win;
using Xunit;

namespace VALVIDEX.Tests.Acquisition
{
    /// <summary>
    /// L'icône de l'acquisition (VALVIDEX.Acquisition.Ihm) dans le processus des tests, sous Xvfb : la clé de lancement qu'elle lit dans la
    /// configuration est, le temps du test, un dossier temporaire où le service d'acquisition écrit ses notifications.
    /// </summary>
    public class FenetreTrayIconTests : IDisposable
    {
        private readonly string _repertoire = Path.Combine(Path.GetTempPath(), "icone" + Guid.NewGuid().ToString("N"));
        private readonly string _cle = VALVIDEXConfiguration.Instance.ServeurAcquisition.Nom;

        public FenetreTrayIconTests()
        {
            ChangerCle(_repertoire);
        }

        public void Dispose()
        {
            ChangerCle(_cle);
            try { Directory.Delete(_repertoire, true); } catch { }
        }

        private static void ChangerCle(string pCle)
        {
            typeof(ConfigurationElement).GetProperty("Item", BindingFlags.Instance | BindingFlags.NonPublic, null, typeof(object), new[] { typeof(string) }, null)
                .SetValue(VALVIDEXConfiguration.Instance.ServeurAcquisition, pCle, new object[] { "nom" });
        }

        private static bool Attendre(Func<bool> pCondition)
        {
            for (int i = 0; i < 150 && !pCondition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            return pCondition();
        }

        private static Form Fenetre(string pType, string pTexte)
        {
            return Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.GetType().Name == pType && f.Text == pTexte);
        }

        /// <summary>
        /// Infobulle de ce texte, levée sur le fil de l'icône (celui du test) : sous Mono, une infobulle levée sur un autre fil
        /// n'est jamais dessinée.
        /// </summary>
        private static bool Bulle(string pTexte)
        {
            Form bulle = Fenetre("BalloonWindow", pTexte);
            return bulle != null && !bulle.InvokeRequired;
        }

        [Fact]
        public void Icone_MontreLesNotificationsEtLeRestant_RetenterEcritLaDemande()
        {
            FenetreTrayIcon icone = new FenetreTrayIcon();
            try
            {
                icone.Show();
                IAcquisitionMetierContrat service = new ServiceAcquisition();
                string enFile = Environnement.ProgrammeDataVALVIDEX_acquisition_DocumentsAEnvoyer;

                // Une notification du service pour la session : une infobulle.
                service.EnvoyerMessage("VALVIDEX-Acquisition", "Fin de l'envoi.", null, VALVIDEXLogLevel.Information);
                Assert.True(Attendre(() => Bulle("Fin de l'envoi.")));

                // Le rapport d'un export : sa fenêtre.
                File.WriteAllLines(Path.Combine(Environnement.ProgrammeDataVALVIDEX_acquisition_export, "lot.pltfrm"), new[] { "1;" + Path.Combine(_repertoire, "cible"), "3;DOC1" });
                service.LancerTraitementExport();
                Assert.True(Attendre(() => Fenetre("AfficheNotfications", "Export") != null));
                service.ArreterTraitementExport();
                Form rapport = Fenetre("AfficheNotfications", "Export");
                rapport.Invoke((MethodInvoker)rapport.Close);

                // Deux documents en file, le service en envoie un : le restant.
                FichiersOutils.GetTempFileName(enFile, "REF." + Environment.UserName + ".tmp", ".xml", true);
                File.Delete(FichiersOutils.GetTempFileName(enFile, "REF." + Environment.UserName + ".tmp", ".xml", true));
                Assert.True(Attendre(() => Bulle("Il reste 1 document en cours d'acquisition.")));

                // Retenter l'envoi : après l'avertissement, la demande que le service surveille.
                ToolStripItem retenter = (ToolStripItem)typeof(FenetreTrayIcon).GetField("toollStripRetenterLEnvoi", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(icone);
                Assert.StartsWith("Un envoi va être retenté.", BoiteModale.Repondre(retenter.PerformClick, DialogResult.OK));
                Assert.True(File.Exists(Path.Combine(enFile, "VALVIDEX.Acquisition.Ihm.retenter")));

                File.WriteAllText(Environnement.PathTrayIconAcquisitionStop, string.Empty);
                Assert.True(Attendre(() => icone.IsDisposed));
            }
            finally
            {
                // Sous Mono, l'icône de notification créée avec le conteneur de la fenêtre n'y est pas inscrite ni libérée avec
                // elle : sa finalisation, au déchargement des tests, viendrait après la fermeture de la connexion X.
                GC.SuppressFinalize(typeof(FenetreTrayIcon).GetField("ntiTrayIcone", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(icone));
            }
        }
    }
}
