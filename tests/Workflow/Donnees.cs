using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Alnorio;
using VALVIDEX.Global.Metier.Contrats.Demat;
using VALVIDEX.Global.Metier.Contrats.Droits;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Contrats.Workflow;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Tests.Serveur;

namespace VALVIDEX.Tests.Workflow
{
    /// <summary>
    /// Données des tests des écrans du workflow et du collaboratif, déposées sur le serveur VALVIDEX de remplacement.
    /// </summary>
    internal static class Donnees
    {
        /// <summary>
        /// Démarre le serveur, connecte un nouvel utilisateur interne et crée un nouveau dossier, qui devient le dossier courant.
        /// </summary>
        internal static Dossier NouveauDossier()
        {
            StandIn.Demarrer();
            string suffixe = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            Utilisateur utilisateur = new Utilisateur { Login = "WF" + suffixe, Nom = "Durand", Prenom = "Luc", EMail = "luc@cabinet.fr" };
            int identifiant;
            MetierFabrique.CreerContrat<IDroitsMetierContrat>().Inserer(Environnement.InfoCabinet, utilisateur, new ReferenceTechnique(string.Empty), "mdp", string.Empty, out identifiant);
            utilisateur.Identifiant = identifiant;
            Environnement.UtilisateurCourant = utilisateur;

            Dossier dossier = new Dossier { Nom = "Martin", Prenom = suffixe, ReferenceTechnique = new ReferenceTechnique("RT" + suffixe), ReferenceMetier = new ReferenceMetier("RM" + suffixe) };
            MetierFabrique.CreerContrat<IAlnorioMetierContrat>().Inserer(Environnement.InfoCabinet, dossier);
            // Paramétrage lu par la fenêtre de modification des documents.
            foreach (NatureDocumentGedValeur nature in new[] { NatureDocumentGedValeur.FactureAvoirFournisseur, NatureDocumentGedValeur.ReleveBancaire })
                MetierFabrique.CreerContrat<IDematMetierContrat>().InsererModifierParametrage(Environnement.InfoCabinet, dossier.ReferenceTechnique,
                    new ParametrageDocument(dossier.ReferenceTechnique.Nom, nature, InterneExterneValeur.Interne, true));
            Environnement.GetReferenceTechnique(dossier.ReferenceMetier.Nom);
            return Environnement.DossierCourant;
        }

        /// <summary>
        /// Dépose dans le workflow un lot de documents d'une page TIFF, de cette nature, de mars 2024, à ce statut.
        /// </summary>
        internal static List<WFDocument> Deposer(Dossier pDossier, NatureDocumentGedValeur pNature, WFDocument.StatutValeur pStatut, int pNombre)
        {
            IWorkflowMetierContrat workflow = MetierFabrique.CreerContrat<IWorkflowMetierContrat>();
            LotGed lot = MetierFabrique.CreerContrat<IGedMetierContrat>().CreerNouveauLot(Environnement.InfoCabinet);
            List<WFDocument> documents = new List<WFDocument>();
            for (int i = 0; i < pNombre; i++)
            {
                WFDocument document = new WFDocument(pNature);
                document.ReferenceTechnique = pDossier.ReferenceTechnique;
                document.DocumentBase.TypeFlux = "TIF";
                document.Periode = new DateTime(2024, 3, 1);
                document.Statut = pStatut;
                workflow.AjouterDocument(Environnement.InfoCabinet, Environnement.UtilisateurCourant, ref document, new MemoryStream(Page()), lot);
                documents.Add(document);
            }
            return documents;
        }

        /// <summary>
        /// Lance l'action une fois l'étape du pilote rendue : une fenêtre modale qu'elle ouvre est alors conduite par les étapes suivantes.
        /// </summary>
        internal static void Ensuite(Form pFenetre, Action pAction)
        {
            pFenetre.BeginInvoke((MethodInvoker)(() => pAction()));
        }

        /// <summary>
        /// Valide par son bouton d'acceptation la prochaine boîte de dialogue commune (fichier, dossier) qui s'ouvre.
        /// </summary>
        internal static void AccepterDialogue()
        {
            Timer minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                Form dialogue = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.GetType().Name == "DialogForm");
                if (dialogue == null)
                    return;
                minuterie.Dispose();
                Ensuite(dialogue, () => ((Button)dialogue.AcceptButton).PerformClick());
            };
            minuterie.Start();
        }

        /// <summary>
        /// Une page TIFF blanche.
        /// </summary>
        internal static byte[] Page()
        {
            using (Bitmap image = new Bitmap(20, 20))
            using (MemoryStream flux = new MemoryStream())
            {
                image.Save(flux, ImageFormat.Tiff);
                return flux.ToArray();
            }
        }
    }
}
