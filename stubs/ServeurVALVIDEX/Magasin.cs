using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.Metier.Contrats.Upload;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.GestionTiers;
using VALVIDEX.Global.Metier.Modeles.JeDeclare;
using VALVIDEX.Global.Metier.Modeles.OCR;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Serveur;
using VALVIDEX.Global.Metier.Modeles.Workflow;

namespace ServeurVALVIDEX
{
    /// <summary>
    /// Document conservé par le serveur : ses index, son fichier, sa place dans le workflow.
    /// </summary>
    public class FicheDocument
    {
        public DocumentGedBase Document;
        /// <summary>Contenu du fichier (lisible aussi une fois le flux fermé).</summary>
        public MemoryStream Flux;
        public bool Supprime;
        /// <summary>Statut dans le workflow, null pour un document déposé seulement en GED.</summary>
        public WFDocument.StatutValeur? Statut;
        public int IdLot;
        public DateTime DateLot;
    }

    /// <summary>
    /// Utilisateur conservé avec l'empreinte salée de son mot de passe et ses dossiers.
    /// </summary>
    public class FicheUtilisateur
    {
        public Utilisateur Utilisateur;
        public string Sel;
        public string Empreinte;
        public List<string> References = new List<string>();
    }

    /// <summary>
    /// Profil OCR appris sur un document : l'émetteur qu'il reconnaît, ses index et l'image apprise.
    /// </summary>
    public class FicheProfil
    {
        public int Id;
        public string Nom;
        public ReferenceTechnique Reference;
        public string IdDocument;
        public Dictionary<OcrIndexDocumentValeur, string> Emetteur;
        public List<OcrIndex> Index;
        public byte[] Image;
    }

    /// <summary>
    /// Flux mémoire lisible à distance : Read rend le tampon rempli à l'appelant distant.
    /// </summary>
    public class FluxLecture : MemoryStream
    {
        public FluxLecture(byte[] pContenu) : base(pContenu) { }

        public override int Read([In, Out] byte[] buffer, int offset, int count)
        {
            return base.Read(buffer, offset, count);
        }
    }

    /// <summary>
    /// Tout ce que le serveur conserve, en mémoire, partagé par les contrats (accès sous Verrou).
    /// </summary>
    public static class Magasin
    {
        public static readonly object Verrou = new object();
        private static int _dernierId;

        public static readonly List<FicheDocument> Documents = new List<FicheDocument>();
        public static readonly List<Dossier> Dossiers = new List<Dossier>();
        public static readonly List<FicheUtilisateur> Utilisateurs = new List<FicheUtilisateur>();
        /// <summary>Abonnements aux notifications : "idUtilisateur|référence technique".</summary>
        public static readonly HashSet<string> Notifications = new HashSet<string>();
        public static readonly List<ClbMessage> Messages = new List<ClbMessage>();
        public static readonly Dictionary<int, byte[]> FichiersPiecesJointes = new Dictionary<int, byte[]>();
        public static readonly List<ParametrageDocument> Parametrages = new List<ParametrageDocument>();
        public static readonly List<ParametrageReference> ParametragesReference = new List<ParametrageReference>();
        public static readonly Dictionary<string, ResultatLectureReleve> Releves = new Dictionary<string, ResultatLectureReleve>();
        public static readonly List<ProfilB2B> ProfilsB2B = new List<ProfilB2B>();
        public static readonly List<FicheProfil> ProfilsOcr = new List<FicheProfil>();
        public static readonly Dictionary<OcrIndexDocumentValeur, List<OcrIExpression_Ancre>> Dictionnaire = new Dictionary<OcrIndexDocumentValeur, List<OcrIExpression_Ancre>>();
        public static readonly List<AuthentificationJedeclare> ComptesJeDeclare = new List<AuthentificationJedeclare>();
        public static DateTime? HeureRecuperationJeDeclare;
        /// <summary>Registre des versions des serveurs installés.</summary>
        public static readonly List<VALVIDEXServeurVersion> Versions = new List<VALVIDEXServeurVersion>();
        /// <summary>Version de ce serveur d'applications (serveur Demat), donnée au démarrage.</summary>
        public static Version VersionServeurDemat;
        public static readonly List<Tiers> Tiers = new List<Tiers>();
        /// <summary>Ordre de passage à l'OCR des lots, par identifiant de lot.</summary>
        public static readonly Dictionary<int, int> OrdreLots = new Dictionary<int, int>();
        public static bool DroitGestionProfils;

        /// <summary>
        /// Nouvel identifiant, unique pour tout le serveur.
        /// </summary>
        public static int NouvelId()
        {
            return ++_dernierId;
        }

        public static bool Meme(ReferenceTechnique pReference1, ReferenceTechnique pReference2)
        {
            return string.Equals(pReference1.Nom, pReference2.Nom, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Document non supprimé de cette référence et de cet identifiant, null s'il n'existe pas.
        /// </summary>
        public static FicheDocument Trouver(ReferenceTechnique pReference, string pIdDocument)
        {
            return Documents.FirstOrDefault(f => !f.Supprime && Meme(f.Document.ReferenceTechnique, pReference) && f.Document.IdDocument == pIdDocument);
        }

        /// <summary>
        /// Contenu envoyé par morceaux (UploadOutil) sous cette clé, retiré de l'attente ; null si la longueur diffère.
        /// </summary>
        public static byte[] Recevoir(string pCleFlux, long pLongueurFlux)
        {
            Stream vFlux;
            lock (UploadOutil.DictionnaireUpload)
            {
                if (pCleFlux == null || !UploadOutil.DictionnaireUpload.TryGetValue(pCleFlux, out vFlux))
                    return null;
                UploadOutil.DictionnaireUpload.Remove(pCleFlux);
            }
            byte[] vContenu = ((MemoryStream)vFlux).ToArray();
            return vContenu.Length == pLongueurFlux ? vContenu : null;
        }

        /// <summary>
        /// Flux en lecture sur un contenu, pour un poste distant.
        /// </summary>
        public static RemotingStream Lire(byte[] pContenu)
        {
            return new RemotingStream(new FluxLecture(pContenu));
        }

        /// <summary>
        /// Version inscrite la plus récente pour ce type de serveur, null si aucune.
        /// </summary>
        public static Version VersionServeur(VALVIDEXServeurType pType)
        {
            return Versions.Where(v => v.TypeServeur == pType).Select(v => v.ServeurVersion).OrderByDescending(v => v).FirstOrDefault();
        }

        /// <summary>
        /// Statut d'entrée dans le workflow d'un document de cette référence et de cette nature, selon son paramétrage :
        /// à l'OCR si l'OCR est demandé (ou sans paramétrage), sinon en attente d'indexation par qui le traite.
        /// </summary>
        public static WFDocument.StatutValeur StatutInitial(ReferenceTechnique pReference, NatureDocumentGedValeur pNature)
        {
            ParametrageDocument vParametrage = Parametrages.FirstOrDefault(p => p.ReferenceTechnique == pReference.Nom && p.Nature == pNature);
            if (vParametrage == null || vParametrage.Ocr)
                return WFDocument.StatutValeur.EnAttenteOCR;
            return vParametrage.TraitePar == InterneExterneValeur.Externe
                ? WFDocument.StatutValeur.EnAttenteIndexationExterneSansRetourOCR
                : WFDocument.StatutValeur.EnAttenteIndexationInterneSansRetourOCR;
        }

        /// <summary>
        /// Empreinte salée d'un mot de passe (SHA-256).
        /// </summary>
        public static string Empreinte(string pSel, string pMotDePasse)
        {
            using (SHA256 vSha = SHA256.Create())
            {
                return Convert.ToBase64String(vSha.ComputeHash(Encoding.UTF8.GetBytes(pSel + (pMotDePasse ?? string.Empty))));
            }
        }
    }
}
