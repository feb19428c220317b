/*
 * Gives the GED screens their choice lists and checks whether a file's real type matches its
 * extension. The nature and index properties each build a fresh list of enum values paired with
 * French labels, and the dictionary properties are filled from those lists. RecupererTypeFlux
 * classifies a path by its extension alone, RecupererTypeFluxReel classifies it through
 * FichiersOutils.GetFileType, and TesterFichierEstCorrompu compares the two results. GedPaireInfo
 * and its subclass GedPaireInfoDateExercice hold a document's technical reference, business
 * reference and id, with an optional exercise date and file type.
 */
using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Outil de la ged.
    /// </summary>
    public class GedOutil
    {
        /// <summary>
        /// Every member of GedOutil is static, so an instance holds no state and this constructor
        /// has nothing to set up.
        /// </summary>
        public GedOutil()
        {
        }

        #region Méthodes

        /// <summary>
        /// récupère la Liste nature documents ged (pour les combo).
        /// </summary>
        public static List<KeyValuePair<NatureDocumentGedValeur, string>> ListeNatureDocumentGed
        {
            get
            {
                // A new list is built on every read, so a caller may insert or remove entries
                // without changing what the next caller sees; the order of the entries here is the
                // order the combo shows.
                return new List<KeyValuePair<NatureDocumentGedValeur, string>>()
                           {
                               new KeyValuePair<NatureDocumentGedValeur, string>(NatureDocumentGedValeur.FactureAvoirFournisseur, "Facture/avoir fournisseur"),
                               new KeyValuePair<NatureDocumentGedValeur, string>(NatureDocumentGedValeur.FactureAvoirClient, "Facture/avoir client"),
                               new KeyValuePair<NatureDocumentGedValeur, string>(NatureDocumentGedValeur.AutreDocument, "Autre document"),
                               new KeyValuePair<NatureDocumentGedValeur, string>(NatureDocumentGedValeur.ReleveBancaire, "Relevé bancaire"),
                           };
            }
        }

        /// <summary>
        /// récupère la Liste nature documents ged (pour les combo).
        /// </summary>
        public static List<KeyValuePair<NatureDocumentGedValeur, string>> ListeNatureDocumentGedAvecValeurInconnue
        {
            get
            {
                // This read gets a private copy of the four natures, so the Insert below changes
                // only this copy and never the list other callers receive.
                List<KeyValuePair<NatureDocumentGedValeur, string>> listeRecherche = GedOutil.ListeNatureDocumentGed;
                // Inconnue is placed first with an empty label, so a combo bound to this list
                // shows a blank choice ahead of the four natures, five entries in all.
                listeRecherche.Insert(0, new KeyValuePair<NatureDocumentGedValeur, string>(NatureDocumentGedValeur.Inconnue, string.Empty));
                return listeRecherche;
            }
        }

        /// <summary>
        /// récupère le Dictionnaire nature ged (pour les combo).
        /// </summary>
        public static Dictionary<NatureDocumentGedValeur, string> DictionnaireNatureDocumentGed
        {
            get
            {
                // A new dictionary is built on every read from the five-entry list with Inconnue,
                // so it also has five keys and can map Inconnue to an empty label.
                Dictionary<NatureDocumentGedValeur, string> dico = new Dictionary<NatureDocumentGedValeur, string>();
                foreach (var entry in ListeNatureDocumentGedAvecValeurInconnue)
                {
                    // Dictionary.Add throws ArgumentException on a repeated key, so each nature
                    // may appear only once in ListeNatureDocumentGed.
                    dico.Add(entry.Key, entry.Value);
                }
                return dico;
            }
        }

        /// <summary>
        /// récupère la Liste index ged (pour les combo).
        /// </summary>
        public static List<KeyValuePair<IndexGedValeur, string>> ListeIndexGed
        {
            get
            {
                // The 29 entries are listed in display order; unlike the nature list, no Inconnue
                // entry is offered here.
                return new List<KeyValuePair<IndexGedValeur, string>>()
                           {
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.ReferenceTechnique, "Référence technique du dossier"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.ReferenceMetier, "Référence du dossier"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.IdentifiantDocument, "Identifiant"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.NatureDocument, "Nature"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.IdentifiantTiers, "Tiers"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.DateHeureArrivee, "Date et heure d'arrivée"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.DateHeureDerniereModification, "Date et heure de dernière modification"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.DateReception, "Date de réception"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.Periode, "Période"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.DateDocument, "Date du document"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.DateEcheance, "Date d'échéance"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.DateDebutReleve, "Date de début de relevé"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.DateFinReleve, "Date de fin de relevé"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.MontantTTC, "Montant TTC"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.MontantTVA, "Montant TVA"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.MontantHT, "Montant HT"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.SoldeDebutReleve, "Solde de début de relevé"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.SoldeFinReleve, "Solde de fin de relevé"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.FactureOuAvoir, "Facture ou avoir"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.PieceExterne, "Pièce externe"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.PieceInterne, "Pièce interne"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.Devise, "Devise"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.EmisOuRecu, "Emis ou reçu"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.CreePar, "Envoyé par"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.ModifiePar, "Modifié par"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.DureeMinimumDeConservation, "Durée minimum de conservation (en années)"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.EnCoursDeModification, "En cours de modification"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.Annotation, "Annotation"),
                               new KeyValuePair<IndexGedValeur, string>(IndexGedValeur.DateExercice, "Date de l'exercice"),
                           };
            }
        }

        /// <summary>
        /// récupère le Dictionnaire index ged (pour les combo).
        /// </summary>
        public static Dictionary<IndexGedValeur, string> DictionnaireIndexGed
        {
            get
            {
                // Only the index values listed in ListeIndexGed become keys, so reading this
                // dictionary's indexer with any other IndexGedValeur throws KeyNotFoundException.
                Dictionary<IndexGedValeur, string> dico = new Dictionary<IndexGedValeur, string>();
                foreach (var entry in ListeIndexGed)
                {
                    // Add throws on a repeated key, so an index added twice to ListeIndexGed would
                    // make every read of this property fail.
                    dico.Add(entry.Key, entry.Value);
                }
                return dico;
            }
        }

        /// <summary>
        /// Récupère le type du fichier réel : permet de savoir si la tete du fichier correspond au type de l'extention
        /// (par exemple le fichier.pdf est réellement un pdf)
        /// </summary>
        /// <param name="pCheminFichier"></param>
        /// <returns></returns>
        public static DocumentGedBase.TypeDeFluxValeur RecupererTypeFluxReel(string pCheminFichier)
        {
            // Inconnu is the starting value, so it is what the caller gets back if the detection
            // below throws.
            DocumentGedBase.TypeDeFluxValeur typeFichier = DocumentGedBase.TypeDeFluxValeur.Inconnu;
            try
            {
                // The type comes from FichiersOutils.GetFileType rather than from the file name,
                // which is what lets this result disagree with RecupererTypeFlux.
                TypeFichierValeurs type = FichiersOutils.GetFileType(pCheminFichier);
                // Only PDF, TIFF, BMP, JPEG and PNG are mapped; every other detected type, and any
                // Word or Excel content, ends as Inconnu.
                switch (type)
                {
                    case TypeFichierValeurs.PDF:
                        typeFichier = DocumentGedBase.TypeDeFluxValeur.PDF;
                        break;
                    case TypeFichierValeurs.TIFF:
                        typeFichier = DocumentGedBase.TypeDeFluxValeur.TIFF;
                        break;
                    case TypeFichierValeurs.BMP:
                        typeFichier = DocumentGedBase.TypeDeFluxValeur.BMP;
                        break;
                    case TypeFichierValeurs.JPEG:
                        typeFichier = DocumentGedBase.TypeDeFluxValeur.JPEG;
                        break;
                    case TypeFichierValeurs.PNG:
                        typeFichier = DocumentGedBase.TypeDeFluxValeur.PNG;
                        break;
                    default:
                        typeFichier = DocumentGedBase.TypeDeFluxValeur.Inconnu;
                        break;
                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so the method still returns normally,
                // with Inconnu.
                Loggers.Default.Error(e, "GedOUtil.RecupererTypeFlux({0})", pCheminFichier);
            }
            return typeFichier;
        }

        /// <summary>
        /// suivant le format du fichier
        /// </summary>
        /// <param name="pCheminFichier"></param>
        /// <returns></returns>
        public static DocumentGedBase.TypeDeFluxValeur RecupererTypeFlux(string pCheminFichier)
        {
            // Inconnu is also what a caught exception leaves behind.
            DocumentGedBase.TypeDeFluxValeur typeFichier = DocumentGedBase.TypeDeFluxValeur.Inconnu;
            try
            {
                // Matching is on the upper-cased extension, so letter case does not matter:
                // "scan.Tif" gives ".TIF" and maps to TIFF. A path with no extension gives an
                // empty string and falls to Inconnu.
                switch (System.IO.Path.GetExtension(pCheminFichier).ToUpper())
                {
                    // Several spellings share a case: .TIF and .TIFF both give TIFF, .JPG and
                    // .JPEG both give JPEG, .DOC and .DOCX both give DOC.
                    case ".PDF":
                        typeFichier = DocumentGedBase.TypeDeFluxValeur.PDF;
                        break;
                    case ".TIFF":
                    case ".TIF":
                        typeFichier = DocumentGedBase.TypeDeFluxValeur.TIFF;
                        break;
                    case ".JPEG":
                    case ".JPG":
                        typeFichier = DocumentGedBase.TypeDeFluxValeur.JPEG;
                        break;
                    case ".BMP":
                        typeFichier = DocumentGedBase.TypeDeFluxValeur.BMP;
                        break;
                    case ".PNG":
                        typeFichier = DocumentGedBase.TypeDeFluxValeur.PNG;
                        break;
                    case ".DOC":
                    case ".DOCX":
                        typeFichier = DocumentGedBase.TypeDeFluxValeur.DOC;
                        break;
                    case ".EXCEL":
                    case ".XLSX":
                        typeFichier = DocumentGedBase.TypeDeFluxValeur.XLS;
                        break;
                    default:
                        typeFichier = DocumentGedBase.TypeDeFluxValeur.Inconnu;
                        break;
                }
            }
            catch (Exception e)
            {
                // As in RecupererTypeFluxReel, the failure is logged and Inconnu is returned
                // instead of an exception.
                Loggers.Default.Error(e, "GedOUtil.RecupererTypeFlux({0})", pCheminFichier);
            }
            return typeFichier;
        }

        /// <summary>
        /// Teste si le fichier est corrompu ou pas : si dans ce cas là, le fichier n'a pas le bon format d'un dossier
        /// </summary>
        /// <param name="pNomFichier"></param>
        /// <returns>true si corrompu</returns>
        public static bool TesterFichierEstCorrompu(string pNomFichier)
        {
            // True whenever the extension-based type and the content-based type differ. A Word or
            // Excel file is not compared, because content detection never returns DOC or XLS.
            // Two Inconnu results compare equal, so they count as not corrupt.
            DocumentGedBase.TypeDeFluxValeur typeFlux = RecupererTypeFlux(pNomFichier);
            // Returning early here also skips RecupererTypeFluxReel entirely for these files.
            if (typeFlux == DocumentGedBase.TypeDeFluxValeur.DOC || typeFlux == DocumentGedBase.TypeDeFluxValeur.XLS)
            {
                return false;
            }
            // For example "facture.pdf" whose content is detected as JPEG gives PDF against JPEG
            // and is reported corrupt, while "photo.jpg" detected as JPEG gives JPEG against JPEG
            // and is not.
            return typeFlux != RecupererTypeFluxReel(pNomFichier);
        }

        #endregion
    }


    /// <summary>
    /// Contient les références du fichier
    /// </summary>
    [Serializable]
    public abstract class GedPaireInfo
    {
        /// <summary>
        /// Récupère ou initialise
        /// </summary>
        public string ReferenceTechnique
        {
            get;
            set;
        }

        /// <summary>
        /// Récupère ou inintiailise
        /// </summary>
        public string ReferenceMetier
        {
            get;
            set;
        }

        /// <summary>
        /// Récupère ou initialise
        /// </summary>
        public string IdDocument
        {
            get;
            set;
        }

        /// <summary>
        /// The three values are stored exactly as passed, with no check for null or empty strings.
        /// </summary>
        public GedPaireInfo(string pReferenceTechnique, string pReferenceMetier, string pIdDocument)
        {
            ReferenceTechnique = pReferenceTechnique;
            ReferenceMetier = pReferenceMetier;
            IdDocument = pIdDocument;
        }
    }

    /// <summary>
    /// Adds an optional exercise date and a file type to the three references held by GedPaireInfo.
    /// </summary>
    [Serializable]
    public class GedPaireInfoDateExercice : GedPaireInfo
    {
        /// <summary>
        /// Récupère ou initialise
        /// </summary>
        public DateTime? DateExercice
        {
            get;
            set;
        }

        /// <summary>
        /// Récupère ou initialise
        /// </summary>
        public string TypeFichier
        {
            get;
            set;
        }

        /// <summary>
        /// This overload always stores a date, since its parameter cannot be null, and leaves
        /// TypeFichier null.
        /// </summary>
        public GedPaireInfoDateExercice(string pReferenceTechnique, string pReferenceMetier, string pIdDocument, DateTime pDateExercice)
            : base(pReferenceTechnique, pReferenceMetier, pIdDocument)
        {
            DateExercice = pDateExercice;
        }

        /// <summary>
        /// Construit l'objet à partir des paramètres de la méthode.
        /// </summary>
        /// <param name="pReferenceTechnique"></param>
        /// <param name="pReferenceMetier"></param>
        /// <param name="pIdDocument"></param>
        /// <param name="pDateExercice"></param>
        /// <param name="pTypeFichier"></param>
        public GedPaireInfoDateExercice(string pReferenceTechnique, string pReferenceMetier, string pIdDocument, DateTime? pDateExercice, string pTypeFichier)
            : base(pReferenceTechnique, pReferenceMetier, pIdDocument)
        {
            // Here the date may be null, so a caller can give a file type for a document that has
            // no exercise date.
            DateExercice = pDateExercice;
            TypeFichier = pTypeFichier;
        }
    }
    
}
