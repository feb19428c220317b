using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ServeurVALVIDEX;
using VALVIDEX.Framework.Images;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Alnorio;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Tests.Numerisation;
using VALVIDEX.Tests.Serveur;

namespace VALVIDEX.Tests.Demat
{
    /// <summary>
    /// Données des tests des écrans de dématérialisation (VALVIDEX.Demat.Ihm) contre le serveur de remplacement démarré dans le processus.
    /// </summary>
    internal static class Contexte
    {
        /// <summary>
        /// Démarre le serveur, y crée un dossier client neuf, en fait le dossier courant et connecte un utilisateur interne.
        /// </summary>
        internal static Dossier Preparer()
        {
            StandIn.Demarrer();
            Dossier dossier = new Dossier { Nom = "Leroy", Prenom = "Anne", ReferenceMetier = new ReferenceMetier("DEM" + Guid.NewGuid().ToString("N")) };
            MetierFabrique.CreerContrat<IAlnorioMetierContrat>().Inserer(Environnement.InfoCabinet, dossier);
            Environnement.GetReferenceTechnique(dossier.ReferenceMetier.Nom);
            Environnement.UtilisateurCourant = new Utilisateur { Identifiant = 7, Login = "saisie", Nom = "Saisie", Interne = true, DroitModifProfil = true };
            return Environnement.DossierCourant;
        }

        /// <summary>
        /// Document TIFF d'une page déposé dans la GED du serveur pour ce dossier.
        /// </summary>
        internal static DocumentGedBase Deposer(Dossier pDossier)
        {
            string repertoire = OutilsIhm.Repertoire();
            string page = Path.Combine(repertoire, "page.png");
            using (Bitmap image = new Bitmap(200, 280))
            {
                using (Graphics dessin = Graphics.FromImage(image))
                {
                    dessin.Clear(Color.White);
                    dessin.FillRectangle(Brushes.Black, 20, 20, 120, 30);
                }
                image.Save(page, ImageFormat.Png);
            }
            string fichier = new TiffManager().JoinTiffImages(new List<string> { page }, Path.Combine(repertoire, "doc.tif"), EncoderValue.CompressionLZW);
            DocumentGedBase document = DocumentGedBase.Creer(NatureDocumentGedValeur.AutreDocument);
            document.ReferenceTechnique = pDossier.ReferenceTechnique;
            document.TypeFlux = "tif";
            using (FileStream flux = File.OpenRead(fichier))
                MetierFabrique.CreerContrat<IGedMetierContrat>().DeposerFlux(Environnement.InfoCabinet, Environnement.UtilisateurCourant, ref document, flux, null);
            return document;
        }

        /// <summary>
        /// Fiche du serveur d'un document de ce dossier, null s'il n'y en a pas.
        /// </summary>
        internal static FicheDocument Fiche(Dossier pDossier, string pIdDocument)
        {
            lock (Magasin.Verrou)
                return Magasin.Documents.FirstOrDefault(f => Magasin.Meme(f.Document.ReferenceTechnique, pDossier.ReferenceTechnique) && f.Document.IdDocument == pIdDocument);
        }
    }
}
