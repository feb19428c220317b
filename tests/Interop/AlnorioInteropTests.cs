/*
 * Takes a dossier through the Alnorio interop: insert, modify, rename its reference, read it back,
 * then find it while paging through the whole reference list, and finally clear the cache. A GUID
 * in the reference keeps runs from clashing.
 */
using System;
using VALVIDEX.Global.Interop.Alnorio;
using VALVIDEX.Tests.Serveur;
using Xunit;

namespace VALVIDEX.Tests.Interop
{
    public class AlnorioInteropTests
    {
        [Fact]
        public void DossierInsereModifieRenommeLuEtListe()
        {
            StandIn.Demarrer();
            AlnorioInterop vAlnorio = new AlnorioInterop();
            string vReference = "ALN" + Guid.NewGuid().ToString("N");
            short vExiste;
            string vNomPrenom, vReferenceLue, vNom, vPrenom;
            short vDernier = 0;
            bool vTrouve = false;

            Assert.True(vAlnorio.InitialiserBaseDeDonnees());
            Assert.True(vAlnorio.Inserer("Martin", "Jeanne", vReference));
            Assert.True(vAlnorio.Modifier("Durand", "Jeanne", vReference));
            // vExiste must be 0, since the new name ending in B is not yet used.
            Assert.True(vAlnorio.RenommerReferenceMetier(vReference, vReference + "B", out vExiste));
            Assert.Equal(0, vExiste);
            Assert.True(vAlnorio.Recuperer(vReference + "B", out vNomPrenom));
            Assert.Contains("Durand", vNomPrenom);

            Assert.True(vAlnorio.RecupererListeReferenceDebut());
            // Pages until vDernier becomes non-zero or a call fails. vTrouve stays true once the
            // renamed reference with Durand is seen.
            while (vDernier == 0 && vAlnorio.RecupererListeReferenceSuivant(out vReferenceLue, out vNom, out vPrenom, out vDernier))
                vTrouve |= vReferenceLue == vReference + "B" && vNom == "Durand";
            Assert.True(vTrouve);
            Assert.True(vAlnorio.ViderRepertoireCache(false, true));
        }
    }
}
