/*
 * Exercises the dematerialisation contract on the local server in three steps that share only the
 * cabinet and a unique reference. First, a setting for one document nature is stored, then read
 * back together with the status it leads to. Next, statement balances are saved under a period key
 * and read back through the entry list for that key. Finally, a B2B profile is upserted and then
 * looked for in the full profile list.
 */
using System;
using System.Collections.Generic;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Demat;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using Xunit;

namespace VALVIDEX.Tests.Serveur
{
    public class DematTests
    {
        [Fact]
        public void ParametrageStatutReleveEtProfilB2B()
        {
            StandIn.Demarrer();
            IDematMetierContrat vDemat = MetierFabrique.CreerContrat<IDematMetierContrat>();
            InfoCabinet vCabinet = new InfoCabinet();
            ReferenceTechnique vReference = new ReferenceTechnique("DEM" + Guid.NewGuid().ToString("N"));

            vDemat.InsererModifierParametrage(vCabinet, vReference, new ParametrageDocument(NatureDocumentGedValeur.FactureAvoirFournisseur, InterneExterneValeur.Externe, false));
            Assert.Equal(InterneExterneValeur.Externe, vDemat.RecupererParametrage(vCabinet, vReference, NatureDocumentGedValeur.FactureAvoirFournisseur).TraitePar);
            // With the nature just set to Externe, the status the server gives that nature is
            // external indexing without OCR return.
            Assert.Equal(WFDocument.StatutValeur.EnAttenteIndexationExterneSansRetourOCR, vDemat.RecupererStatut(vCabinet, vReference, NatureDocumentGedValeur.FactureAvoirFournisseur));

            // Balances are stored per key, so the read on the next line must use the same "12".
            Assert.True(vDemat.InsererModifierInfosReleve_DatesPeriode(vCabinet, vReference, "12", new InformationsComplementairesReleve { SoldeDebut = 100, SoldeFin = 250.5 }));
            Assert.Equal(250.5, vDemat.RecupererListeEcritures(vCabinet, vReference, "12").InformationsComplementaires.SoldeFin);

            // The random id, from 100000 to 999999, lets Assert.Contains pick this run's profile
            // out of whatever else the list returns.
            int vIdProfil = new Random().Next(100000, 999999);
            Assert.True(vDemat.InsererModifierProfilB2B(vCabinet, vIdProfil, "Fournisseur Dupont", 7, "SIREN 552100554"));
            List<ProfilB2B> vProfils;
            vDemat.RecupererProfilB2B(vCabinet, out vProfils);
            Assert.Contains(vProfils, p => p.IdProfil == vIdProfil && p.NomProfil == "Fournisseur Dupont");
        }
    }
}
