/*
 * Checks a message round trip through the collaboration contract against the server that
 * StandIn.Demarrer starts. A message with one attached file is inserted. It is then read back by
 * its reference, and its attachment is fetched into a new folder. Temporary files live under one
 * GUID-named folder, which the test removes at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Reference;
using Xunit;

namespace VALVIDEX.Tests.Serveur
{
    public class CollaboratifTests
    {
        [Fact]
        public void MessageAvecPieceJointeEnvoyePuisRelu()
        {
            StandIn.Demarrer();
            ICollaboratifMetierContrat vCollaboratif = MetierFabrique.CreerContrat<ICollaboratifMetierContrat>();
            InfoCabinet vCabinet = new InfoCabinet();
            // The "CLB" prefix plus a fresh GUID gives a reference that no earlier run used, so
            // Assert.Single on RecupererMessages sees only this message.
            ReferenceTechnique vReference = new ReferenceTechnique("CLB" + Guid.NewGuid().ToString("N"));
            string vDossier = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(vDossier);
            string vFichier = Path.Combine(vDossier, "releve.txt");
            File.WriteAllText(vFichier, "Relevé de mars");
            ClbMessage vMessage = new ClbMessage(vReference, 0, CLbEmetteurValeur.CABINET, "Voici votre relevé");
            vMessage.pListePiecesJointes.Add(new ClbPieceJointe(vReference, vFichier));

            Assert.True(vCollaboratif.InsererMessage(vCabinet, ref vMessage));

            ClbMessage vRelu = Assert.Single(vCollaboratif.RecupererMessages(vCabinet, vReference, null));
            Assert.Equal("Voici votre relevé", vRelu.Texte);
            string vReception = Path.Combine(vDossier, "reception");
            // The attachment is written into vReception under its original file name, which is why
            // the next check reads reception/releve.txt.
            Assert.True(vCollaboratif.RecupererListeFluxPieceJointe(vCabinet, vReception, vRelu.pListePiecesJointes));
            Assert.Equal("Relevé de mars", File.ReadAllText(Path.Combine(vReception, "releve.txt")));
            // The recursive delete also removes the reception subfolder created by the fetch.
            Directory.Delete(vDossier, true);
        }
    }
}
