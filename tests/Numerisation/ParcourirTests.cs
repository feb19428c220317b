/*
 * Creates a current client folder and two one-page TIFFs in a temporary folder, then drives the
 * Parcourir window: it types the folder, refreshes the list, ticks every file and validates. The
 * test expects Afficher to succeed and the stored documents for that folder to be one per file,
 * each waiting for OCR check and annotated with its file name in brackets.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ServeurVALVIDEX;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Numerisation.Visionneuse;
using Xunit;

namespace VALVIDEX.Tests.Numerisation
{
    public class ParcourirTests
    {
        [Fact]
        public void Parcourir_DeposeLesFichiersCochesDansLeWorkflow()
        {
            Dossier dossier = OutilsIhm.DossierCourant();
            string repertoire = OutilsIhm.Repertoire();
            OutilsIhm.Tiff(repertoire, "a.tif", new Size(200, 300));
            OutilsIhm.Tiff(repertoire, "b.tif", new Size(300, 200));
            bool resultat = false;

            OutilsIhm.AvecReponses(f =>
            {
                if (!(f is Parcourir)) return false;
                OutilsIhm.Champ<ComboBox>(f, "cboRep").Text = repertoire;
                OutilsIhm.Cliquer(f, "btnRafraichir");
                CheckedListBox fichiers = OutilsIhm.Champ<CheckedListBox>(f, "clbFichiers");
                for (int i = 0; i < fichiers.Items.Count; i++)
                {
                    fichiers.SetItemChecked(i, true);
                }
                // Validation is posted rather than clicked inline, so the callback returns and the
                // window is recorded as handled before it closes.
                f.BeginInvoke(new MethodInvoker(() => OutilsIhm.Cliquer(f, "btnValider")));
                return true;
            }, () => resultat = Parcourir.Afficher((int)NatureDocumentGedValeur.AutreDocument, dossier.ReferenceTechnique.Nom, InterneExterneValeur.Interne, false));

            Assert.True(resultat);
            // Magasin.Verrou is held while Magasin.Documents is read, and the annotations are
            // sorted so the check does not depend on deposit order.
            lock (Magasin.Verrou)
            {
                Assert.Equal(new[] { "[a.tif] ", "[b.tif] " }, Magasin.Documents
                    .Where(d => Magasin.Meme(d.Document.ReferenceTechnique, dossier.ReferenceTechnique) && d.Statut == WFDocument.StatutValeur.PourVerifierOCR)
                    .Select(d => d.Document.Annotation).OrderBy(a => a));
            }
        }
    }
}
