/*
 * Checks that the manual filing window writes GED documents to a folder on disk. Three text
 * documents are deposited through IGedMetierContrat under a reference named after a fresh temp
 * folder. ClassementManuel is then driven twice on the same list: once to export the documents,
 * and once to attempt a merge that must fail. The file count is checked after each pass, and the
 * folder is removed at the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Ged.Ihm;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;
using Xunit;

namespace VALVIDEX.Tests.Ihm
{
    [Collection("Fenetres")]
    public class GedIhmTests
    {
        /// <summary>
        /// Le document courant est écrit sous le nom saisi, puis « Tous » écrit les suivants sous leur identifiant daté.
        /// </summary>
        [Fact]
        public void ClassementManuel_EcritLesDocumentsChoisisDansLeRepertoire()
        {
            VALVIDEX.Tests.Serveur.StandIn.Demarrer();
            // GetRandomFileName gives a unique leaf, which also serves as the technical reference
            // tying the documents to this run.
            string repertoire = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(repertoire);
            ReferenceTechnique reference = new ReferenceTechnique(Path.GetFileName(repertoire));
            IGedMetierContrat ged = MetierFabrique.CreerContrat<IGedMetierContrat>();
            List<DocumentGedBase> documents = new List<DocumentGedBase>();
            for (int i = 1; i <= 3; i++)
            {
                DocumentGedBase document = DocumentGedBase.Creer(NatureDocumentGedValeur.AutreDocument);
                document.ReferenceTechnique = reference;
                // With type txt, the exported files end in TXT, as the later paths and patterns
                // show.
                document.TypeFlux = "txt";
                // DeposerFlux takes the document by ref. Its IdDocument is used below to find the
                // exported files.
                Assert.True(ged.DeposerFlux(Environnement.InfoCabinet, null, ref document, new MemoryStream(Encoding.ASCII.GetBytes("contenu" + i)), null));
                documents.Add(document);
            }

            // The first step sends the current document under the typed name. The window stays
            // open, so the second step switches to all documents and sends again.
            Assert.Equal(0, new Pilote()
                .Sur<ClassementManuel>(f =>
                {
                    Pilote.Champ<VALVIDEXTextBox>(f, "tbxRepertoire").Text = repertoire;
                    Pilote.Champ<VALVIDEXTextBox>(f, "tbxNomDocument").Text = "premier";
                    Pilote.Champ<VALVIDEXButton>(f, "btnEnvoyer").PerformClick();
                })
                .Sur<ClassementManuel>(f =>
                {
                    Pilote.Champ<VALVIDEXRadioButton>(f, "rdbTousLesDocs").Checked = true;
                    Pilote.Champ<VALVIDEXButton>(f, "btnEnvoyer").PerformClick();
                })
                .Executer(() => ClassementManuel.Afficher(documents)));

            // The first document is written under the typed name, with an upper-case TXT
            // extension.
            Assert.Equal("contenu1", File.ReadAllText(Path.Combine(repertoire, "premier.TXT")));
            // The other exports are found by pattern, an IdDocument followed by a hyphen and any
            // suffix. The test expects contenu2 under the first document's id and contenu3 under
            // the second's.
            Assert.Equal("contenu2", File.ReadAllText(Directory.GetFiles(repertoire, documents[0].IdDocument + "-*.TXT")[0]));
            Assert.Equal("contenu3", File.ReadAllText(Directory.GetFiles(repertoire, documents[1].IdDocument + "-*.TXT")[0]));
            // Exactly three files means nothing was written twice.
            Assert.Equal(3, Directory.GetFiles(repertoire).Length);

            // Des documents texte ne se fusionnent pas : l'échec est dit et la fenêtre reste ouverte, sans rien écrire.
            Pilote pilote = new Pilote()
                .Sur<ClassementManuel>(f =>
                {
                    Pilote.Champ<VALVIDEXTextBox>(f, "tbxRepertoire").Text = repertoire;
                    Pilote.Champ<VALVIDEXTextBox>(f, "tbxNomDocument").Text = "fusion";
                    Pilote.Champ<VALVIDEXRadioButton>(f, "rdbTousLesDocs").Checked = true;
                    Pilote.Champ<VALVIDEXCheckBox>(f, "ckbFusion").Checked = true;
                    Pilote.Champ<VALVIDEXButton>(f, "btnEnvoyer").PerformClick();
                })
                .SurMessage()
                .SurMessage()
                .Sur<ClassementManuel>(f => f.Close());
            // Two message boxes are expected, the second holding the failure text. The window is
            // then closed by the last step.
            Assert.Equal(0, pilote.Executer(() => ClassementManuel.Afficher(documents)));
            Assert.StartsWith("La fusion des documents a échoué.", pilote.Messages[1]);
            // The count is still three, so the failed merge wrote nothing.
            Assert.Equal(3, Directory.GetFiles(repertoire).Length);
            Directory.Delete(repertoire, true);
        }
    }
}
