/*
 * Tests of the dematerialisation screens for supplier OCR profiles and the anchor dictionary, run
 * against the in-process replacement server. Each test prepares a fresh client folder through
 * Contexte, deposits a one-page TIFF when a document is needed, and seeds profiles through the B2B
 * contract. It then opens a screen inside Conduite.Executer, whose queued steps act on each modal
 * window in turn. Results are read back through the contracts or from Magasin under
 * Magasin.Verrou. The xUnit collection keeps these tests from running in parallel with the other
 * window tests.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ServeurVALVIDEX;
using VALVIDEX.Demat.Ihm;
using VALVIDEX.Framework.Win;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Demat;
using VALVIDEX.Global.Metier.Contrats.OCR;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.GestionTiers;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.OCR;
using Xunit;

namespace VALVIDEX.Tests.Demat
{
    /// <summary>
    /// Profils OCR des fournisseurs et dictionnaire des ancres, par le contrat B2B du serveur de remplacement.
    /// </summary>
    [Collection("Fenetres")]
    public class OcrTests
    {
        /// <summary>
        /// The issuer key holds only the SIREN, so learning and reading back with the same SIREN
        /// address the same supplier.
        /// </summary>
        private static Dictionary<OcrIndexDocumentValeur, string> Emetteur(string pSiren)
        {
            return new Dictionary<OcrIndexDocumentValeur, string> { { OcrIndexDocumentValeur.SIREN_EMETTEUR, pSiren } };
        }

        /// <summary>
        /// Profil appris sur le document pour un émetteur ; rend son identifiant.
        /// </summary>
        private static int Apprendre(Dossier pDossier, DocumentGedBase pDocument, string pSiren, string pNom)
        {
            // Passed by ref to ApprendProfil, which may set it; whatever value it holds after the
            // call is returned as the profile id.
            int idProfil = 0;
            List<OcrIndex> index = new List<OcrIndex> { new OcrIndex(true, OcrIndexDocumentValeur.TOTAL_TC, "TTC", 1, "12,00", "Total", new Rectangle(90, 10, 40, 12), new Rectangle(10, 10, 40, 12)) };
            // The bytes come from the server's record of the deposited document, so Deposer must
            // have run for this folder first; Fiche gives null otherwise.
            MetierFabrique.CreerContrat<IB2BMetierContrat>().ApprendProfil(Environnement.InfoCabinet, Emetteur(pSiren), pDocument.IdDocument, ref idProfil, pNom,
                Contexte.Fiche(pDossier, pDocument.IdDocument).Flux.ToArray(), index, pDossier.ReferenceTechnique);
            return idProfil;
        }

        /// <summary>
        /// Le profil du fournisseur est appris de nouveau sur le document en cours sous le nom saisi, puis relié à l'émetteur.
        /// </summary>
        [Fact]
        public void EnregistrementProfil_ApprendLeProfilSousLeNomSaisi()
        {
            Dossier dossier = Contexte.Preparer();
            DocumentGedBase document = Contexte.Deposer(dossier);
            // Random suffix from 10000 to 99999 (e.g. 552112345), so each run uses its own issuer
            // on the shared server.
            string siren = "5521" + new System.Random().Next(10000, 99999);
            // A first profile named "Dupont" exists before the screen opens, so two profiles are
            // expected afterwards.
            Apprendre(dossier, document, siren, "Dupont");
            // Anchor zone spans 10 to 50 horizontally and the value zone 90 to 130, both on the
            // same 30 to 42 band of page 1.
            List<EnregistrementProfil.DonneesProfil> donnees = new List<EnregistrementProfil.DonneesProfil> { new EnregistrementProfil.DonneesProfil {
                Identifiant = (int)OcrIndexDocumentValeur.TOTAL_TC, NumeroPage = 1, TexteAncre = "Net", Valeur = "15,00", EstGeographique = true,
                RectAncreGauche = 10, RectAncreHaut = 30, RectAncreDroite = 50, RectAncreBas = 42, RectValeurGauche = 90, RectValeurHaut = 30, RectValeurDroite = 130, RectValeurBas = 42 } };
            bool resultat = false;
            Conduite conduite = new Conduite();

            // Zero means every step found its window: "save as" opens the name prompt, which is
            // then filled and validated.
            Assert.Equal(0, conduite
                .Sur<EnregistrementProfil>(f => Conduite.Champ<Button>(f, "btnEnregistrerSous").PerformClick())
                .Sur<SaisieNomProfil>(f =>
                {
                    Conduite.Champ<TextBox>(f, "tbxProfil").Text = "Dupont mars";
                    Conduite.Champ<Button>(f, "btnValider").PerformClick();
                })
                .Executer(() => resultat = EnregistrementProfil.Afficher(-1, document, "Dupont SA", donnees, siren, null, null, null, dossier.ReferenceTechnique.Nom, true)));

            Dictionary<int, string> profils;
            MetierFabrique.CreerContrat<IB2BMetierContrat>().RecupererProfils(Environnement.InfoCabinet, Emetteur(siren), out profils);
            List<ProfilB2B> liens;
            MetierFabrique.CreerContrat<IDematMetierContrat>().RecupererProfilB2B(Environnement.InfoCabinet, out liens);
            // No error box appeared on the test thread during the save.
            Assert.Empty(conduite.Erreurs);
            Assert.True(resultat);
            // Names are sorted before comparing, since the dictionary order is not relied on.
            Assert.Equal(new[] { "Dupont", "Dupont mars" }, profils.Values.OrderBy(n => n));
            // The new profile name must also be linked to the issuer name passed to Afficher.
            Assert.Contains(liens, l => l.NomProfil == "Dupont mars" && l.Emetteur == "Dupont SA");
        }

        /// <summary>
        /// Avec une seule visionneuse, celle du profil appris sur le document, la fenêtre garde sa hauteur et ne la dépasse pas.
        /// </summary>
        [Fact]
        public void EnregistrementProfil_UneVisionneuse_GardeLaHauteurDeLaFenetre()
        {
            Dossier dossier = Contexte.Preparer();
            DocumentGedBase document = Contexte.Deposer(dossier);
            string siren = "5521" + new System.Random().Next(10000, 99999);
            Apprendre(dossier, document, siren, "Dupont");
            int hauteur = 0, hauteurMaximale = 0;

            // The window is measured and closed at once, with no other step, so Afficher returns.
            new Conduite()
                .Sur<EnregistrementProfil>(f =>
                {
                    hauteur = f.Height;
                    hauteurMaximale = f.MaximumSize.Height;
                    f.Close();
                })
                .Executer(() => EnregistrementProfil.Afficher(-1, document, "Dupont SA", null, siren, null, null, null, dossier.ReferenceTechnique.Nom, false));

            // Height must be at least 100 and fit on the Xvfb primary screen.
            Assert.InRange(hauteur, 100, Screen.PrimaryScreen.Bounds.Height);
            // Height equal to the maximum height means the window cannot grow beyond its opening
            // size.
            Assert.Equal(hauteur, hauteurMaximale);
        }

        /// <summary>
        /// La première ancre ajoutée au détail d'un index est enregistrée dans le dictionnaire après confirmation.
        /// </summary>
        [Fact]
        public void GestionDictionnaire_AncreAjouteeALIndexEstApprise()
        {
            Contexte.Preparer();
            // An empty anchor list for TOTAL_TC ensures the only anchor found afterwards is the
            // one added here.
            lock (Magasin.Verrou)
                Magasin.Dictionnaire[OcrIndexDocumentValeur.TOTAL_TC] = new List<OcrIExpression_Ancre>();

            Assert.Equal(0, new Conduite()
                .Sur<GestionDictionnaire>(f =>
                {
                    DataGridView index = Conduite.Champ<DataGridView>(f, "dgvIndexDocument");
                    // The TOTAL_TC row is found by reading the IndexOcr property of each bound
                    // item by reflection.
                    DataGridViewRow ligne = index.Rows.Cast<DataGridViewRow>().First(r => (OcrIndexDocumentValeur)r.DataBoundItem.GetType().GetProperty("IndexOcr").GetValue(r.DataBoundItem) == OcrIndexDocumentValeur.TOTAL_TC);
                    index.CurrentCell = ligne.Cells[0];
                    // The click opens the anchor detail window, which the next step handles; the
                    // management window is closed only after that, so Affiche can return.
                    Conduite.Champ<Button>(f, "btnDetail").PerformClick();
                    f.Close();
                })
                .Sur<DetailAncres>(f =>
                {
                    Conduite.Champ<Button>(f, "btnAjouterAncre").PerformClick();
                    DataGridView ancres = Conduite.Champ<DataGridView>(f, "dgvAncreDocument");
                    // Leaves the editing state before the anchor text is written straight into the
                    // current cell.
                    ancres.CancelEdit();
                    ancres.CurrentCell.Value = "net a payer";
                    Conduite.Champ<Button>(f, "btnValider").PerformClick();
                })
                .SurMessage(DialogResult.Yes)
                .Executer(GestionDictionnaire.Affiche));

            List<OcrIExpression_Ancre> dictionnaire;
            MetierFabrique.CreerContrat<IB2BMetierContrat>().RecupererDictionnaire(Environnement.InfoCabinet, OcrIndexDocumentValeur.TOTAL_TC, out dictionnaire);
            // The server dictionary for TOTAL_TC must now hold exactly the typed anchor.
            Assert.Equal(new[] { "net a payer" }, dictionnaire.Select(a => a.Ancre).OrderBy(a => a));
        }

        /// <summary>
        /// Les profils cochés d'un fournisseur sont supprimés du serveur après confirmation ; les autres restent.
        /// </summary>
        [Fact]
        public void GestionProfils_SupprimeLesProfilsCochesDuFournisseur()
        {
            Dossier dossier = Contexte.Preparer();
            DocumentGedBase document = Contexte.Deposer(dossier);
            string siren = "4432" + new System.Random().Next(10000, 99999);
            // Two profiles for one issuer: the first must survive and the second must be deleted.
            int garde = Apprendre(dossier, document, siren, "Martin");
            int supprime = Apprendre(dossier, document, siren, "Martin ancien");
            // The supplier is added with the SIREN so that it appears in the suppliers grid.
            lock (Magasin.Verrou)
                Magasin.Tiers.Add(new Tiers { Nom = "Martin SARL " + siren, Siren = siren });

            Assert.Equal(0, new Conduite()
                .Sur<GestionProfils>(f =>
                {
                    DataGridView tiers = Conduite.Champ<DataGridView>(f, "dgvTiers");
                    // Selecting the supplier row loads its profiles into _listeProfil.
                    tiers.CurrentCell = tiers.Rows.Cast<DataGridViewRow>().First(r => ((Tiers)r.DataBoundItem).Siren == siren).Cells[0];
                    // Only the profile whose id matches the one to delete gets SeraSupprimer set
                    // to true.
                    foreach (object profil in Conduite.Champ<IList>(f, "_listeProfil"))
                        if ((int)profil.GetType().GetProperty("IdProfil").GetValue(profil) == supprime)
                            profil.GetType().GetProperty("SeraSupprimer").SetValue(profil, true);
                    // Runs after the flags are set and before the delete button is clicked.
                    Conduite.Appeler(f, "PrepareListeSuppression");
                    Conduite.Champ<Button>(f, "btnSupprimerProfils").PerformClick();
                    f.Close();
                })
                .Sur<VALVIDEXMessageBox>(f => f.DialogResult = DialogResult.Yes)
                .Executer(GestionProfils.Afficher));

            Dictionary<int, string> profils;
            MetierFabrique.CreerContrat<IB2BMetierContrat>().RecupererProfils(Environnement.InfoCabinet, Emetteur(siren), out profils);
            // After the deletion, only the id of the kept profile is left for this issuer.
            Assert.Equal(new[] { garde }, profils.Keys);
        }
    }
}
