/*
 * Runs one client folder through the Alnorio contract on the StandIn server. It inserts the
 * folder, fetches it by the technical reference the server assigned, renames it, renames its
 * business reference, fetches it by the new reference, and lists all reference pairs. The
 * assertions check that the name change survives the renaming and that the technical reference now
 * maps to the new business reference.
 */
using System;
using System.Collections.Generic;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Reference;
using Xunit;

namespace VALVIDEX.Tests.Serveur
{
    public class AlnorioTests
    {
        [Fact]
        public void DossierInsereModifieRenommeEtReferencesListees()
        {
            StandIn.Demarrer();
            IAlnorioMetierContrat vAlnorio = MetierFabrique.CreerContrat<IAlnorioMetierContrat>();
            InfoCabinet vCabinet = new InfoCabinet();
            string vMetier = "CLI" + Guid.NewGuid().ToString("N");

            Assert.True(vAlnorio.Inserer(vCabinet, new Dossier { Nom = "Martin", Prenom = "Jeanne", ReferenceMetier = new ReferenceMetier(vMetier) }));
            ReferenceTechnique vTechnique = vAlnorio.GetReferenceTechnique(vCabinet, new ReferenceMetier(vMetier));
            Dossier vDossier;
            Assert.True(vAlnorio.RecupererAvecRefTechnique(vCabinet, vTechnique, out vDossier));
            vDossier.Nom = "Durand";
            Assert.True(vAlnorio.Modifier(vCabinet, vDossier));

            bool vExisteDeja;
            // vExisteDeja being false confirms that the target reference, a fresh GUID plus B, was
            // not already taken.
            Assert.True(vAlnorio.RenommerReferenceMetier(vCabinet, new ReferenceMetier(vMetier), new ReferenceMetier(vMetier + "B"), out vExisteDeja));
            Assert.False(vExisteDeja);
            Assert.True(vAlnorio.RecupererAvecRefMetier(vCabinet, new ReferenceMetier(vMetier + "B"), out vDossier));
            Assert.Equal("Durand", vDossier.Nom);

            Dictionary<ReferenceTechnique, ReferenceMetier> vReferences;
            // Null is passed as the second argument, and the test expects the result to include
            // this folder's pair under its technical reference.
            Assert.True(vAlnorio.RecupererCorrespondanceReferences(vCabinet, null, out vReferences));
            Assert.Equal(vMetier + "B", vReferences[vTechnique].Nom);
        }
    }
}
