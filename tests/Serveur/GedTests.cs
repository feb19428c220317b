/*
 * Walks one document through the GED contract on the local server. It deposits a text stream,
 * finds the document by its unique technical reference and reads its bytes back. It then changes
 * the annotation and deletes the document. vDocument goes to DeposerFlux by ref, and the
 * IdDocument it carries afterwards is what the search result is compared with. vCriteres is built
 * once, so the searches before and after deletion ask exactly the same question.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;
using Xunit;

namespace VALVIDEX.Tests.Serveur
{
    public class GedTests
    {
        [Fact]
        public void DocumentDeposeTrouveLuModifieSupprime()
        {
            StandIn.Demarrer();
            IGedMetierContrat vGed = MetierFabrique.CreerContrat<IGedMetierContrat>();
            InfoCabinet vCabinet = new InfoCabinet();
            // Identifier 7 is checked on the found document, showing that the depositing user is
            // recorded as creator.
            Utilisateur vUtilisateur = new Utilisateur { Identifiant = 7, Login = "ged" };
            ReferenceTechnique vReference = new ReferenceTechnique("GED" + Guid.NewGuid().ToString("N"));
            byte[] vContenu = Encoding.UTF8.GetBytes("Facture 2024-001");
            DocumentGedBase vDocument = DocumentGedBase.Creer(NatureDocumentGedValeur.AutreDocument);
            vDocument.ReferenceTechnique = vReference;
            vDocument.TypeFlux = "txt";
            vDocument.Annotation = "à classer";

            Assert.True(vGed.DeposerFlux(vCabinet, vUtilisateur, ref vDocument, new MemoryStream(vContenu), null));

            List<DocumentGedBase> vTrouves;
            List<PaireIndexGedValeur> vCriteres = new List<PaireIndexGedValeur> { new PaireIndexGedValeur(IndexGedValeur.ReferenceTechnique, vReference) };
            vGed.Rechercher(vCabinet, vCriteres, out vTrouves);
            DocumentGedBase vTrouve = Assert.Single(vTrouves);
            Assert.Equal(vDocument.IdDocument, vTrouve.IdDocument);
            Assert.Equal(7, vTrouve.IdUtilisateurCreation);
            // Both streams are disposed once the byte comparison is done.
            using (RemotingStream vFlux = vGed.RecupererFlux(vCabinet, vTrouve))
            using (MemoryStream vLu = new MemoryStream())
            {
                vFlux.Copier(vLu);
                // Comparing whole arrays catches both altered and truncated content.
                Assert.Equal(vContenu, vLu.ToArray());
            }

            vTrouve.Annotation = "classé";
            // The change is then read through RecupererDocument, a separate fetch by reference and
            // id, so the new annotation must have reached the server.
            Assert.True(vGed.Modifier2(vCabinet, vUtilisateur, ref vTrouve));
            Assert.Equal("classé", vGed.RecupererDocument(vCabinet, vReference, vTrouve.IdDocument).Annotation);

            Assert.True(vGed.Supprimer(vCabinet, vUtilisateur, vTrouve));
            vGed.Rechercher(vCabinet, vCriteres, out vTrouves);
            // After Supprimer, the same search yields an empty list rather than null.
            Assert.Empty(vTrouves);
        }
    }
}
