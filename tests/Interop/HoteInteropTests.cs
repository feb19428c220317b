/*
 * Drives HoteInterop.Program.Main as a line interpreter. Each stdin line names an interop class, a
 * method and its arguments, and the program writes the results to stdout. Console input and output
 * are swapped for in-memory ones around the call and restored afterwards. The test then checks
 * that state set by one line, such as the authenticated user and the dossier list cursor, is still
 * there for the lines after it.
 */
using System;
using System.IO;
using System.Linq;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Tests.Ihm;
using VALVIDEX.Tests.Serveur;
using Xunit;

namespace VALVIDEX.Tests.Interop
{
    public class HoteInteropTests
    {
        [Fact]
        public void SessionGardeLUtilisateurConnecteEtLeCurseurDesDossiers()
        {
            StandIn.Demarrer();
            string vLogin = "hote" + Guid.NewGuid().ToString("N");
            string vReference = "HOT" + Guid.NewGuid().ToString("N");
            TextReader vEntree = Console.In;
            TextWriter vSortie = Console.Out;
            StringWriter vResultats = new StringWriter();
            Pilote vPilote = new Pilote().SurMessage();
            int vCode = -1;

            // Empty quoted arguments stand for empty strings, and quotes keep a two-word name as
            // one argument. Each login and reference carries a fresh Guid so repeated runs never
            // collide.
            Console.SetIn(new StringReader(string.Join(Environment.NewLine,
                "VALVIDEX.Global.Interop.Droits Inserer " + vLogin + " \"\" \"\" \"\" \"\" \"\"",
                "VALVIDEX.Global.Interop.Alnorio Inserer \"Le Gall\" Yann " + vReference,
                "VALVIDEX.Global.Interop.Alnorio Recuperer " + vReference,
                "VALVIDEX.Global.Interop.Droits AuthentifierUtilisateurSilencieu " + vLogin + " Printemps2024 Dupont Jean false false false false true false",
                "VALVIDEX.Global.Interop.Alnorio RecupererListeReferenceDebut",
                "VALVIDEX.Global.Interop.Alnorio RecupererListeReferenceSuivant")));
            Console.SetOut(vResultats);
            try
            {
                vPilote.Executer(() => vCode = HoteInterop.Program.Main(new string[0]));
            }
            finally
            {
                // Restored in finally so that a failing Main does not leave later tests reading
                // and writing the in-memory console.
                Console.SetIn(vEntree);
                Console.SetOut(vSortie);
            }

            string[] vLignes = vResultats.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(0, vCode);
            // Each command prints its boolean result, then one "name = value" line per out
            // parameter. Recuperer gives two lines, the authentication two, the list start one and
            // the list next two, so the ninth line is the reference returned by
            // RecupererListeReferenceSuivant.
            Assert.Equal(new[] { "True", "True", "True", "pNomPrenomDossier = Le Gall Yann", "True", "pIdUtilisateur = " + Environnement.UtilisateurCourant.Identifiant, "True", "True" }, vLignes.Take(8));
            Assert.Equal(vLogin, Environnement.UtilisateurCourant.Login);
            Assert.Contains("Aucune licence", vPilote.Messages[0]);
            Assert.StartsWith("pReferenceDossier = ", vLignes[8]);
            Assert.NotEqual("pReferenceDossier = ", vLignes[8]);
        }
    }
}
