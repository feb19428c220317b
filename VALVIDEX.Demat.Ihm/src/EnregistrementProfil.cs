using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Demat;
using VALVIDEX.Global.Metier.Contrats.Ged;
using VALVIDEX.Global.Metier.Contrats.GestionTiers;
using VALVIDEX.Global.Metier.Contrats.OCR;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.OCR;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Services;
using VALVIDEX.Numerisation.Visionneuse;
using VALVIDEX.Workflow.Ihm;

namespace VALVIDEX.Demat.Ihm
{
    /// <summary>
    /// Formulaire de paramétrage des fournisseurs.
    /// </summary>
    public partial class EnregistrementProfil : VALVIDEXForm
    {
        #region proprietes
        private IB2BMetierContrat _serviceOcr = null;
        private Dictionary<Int32, String> _listeProfil;
        private Dictionary<Int32, String> _listeProfilsExistants;
        private Dictionary<OcrIndexDocumentValeur, String> _listeParam;
        private VisionneuseVALVIDEX _visionneuseDocReference = null;
        private VisionneuseVALVIDEX _visionneuseDocEnCours = null;
        private OcrCaracteristiquesProfil _caracProfil;
        private List<OcrIndex> _listIndex;
        private List<Rectangle> _listZoneAncre;
        private List<Rectangle> _listZoneDonnee;
        private List<Int32> _listNumeroPageZone;
        private List<String> _listValeurAncre;
        private List<String> _listValeurDonnee;
        private List<String> _listNomIndex;
        private List<Boolean> _listSemantique;
        private Byte[] _tiffBytes;
        /// <summary>Identifiant du document en cours.</summary>
        private String _idDocumentB2B;
        private Int32 _idProfilSelectionne;
        private Int32 _idProfil;
        private String _nouveauNomProfil;
        private Boolean _estDoubleVisionneuse;
        private Boolean _estProfilAutreUtilisateur;
        private DocumentGedBase _documentEnCours;
        private Size _tailleVisionneuses;
        private String _sirenEmetteur;
        private String _tvaIntracomEmetteur;
        private String _telEmetteur;
        private String _iban;
        private IMetierContratBase _serviceGed;
        private IMetierContratBase _serviceGestionTiers;
        private IMetierContratBase _serviceDemat;

        /// <summary>
        /// Each service is created on first use and kept for the life of the form.
        /// </summary>
        private IGedMetierContrat ServiceGed
        {
            get
            {
                if (_serviceGed == null)
                {
                    _serviceGed = MetierFabrique.CreerContrat<IGedMetierContrat>();
                }

                return (IGedMetierContrat)_serviceGed;
            }
        }
        private IGestionTiersMetierContrat ServiceGestionTiers
        {
            get
            {
                if (_serviceGestionTiers == null)
                {
                    _serviceGestionTiers = MetierFabrique.CreerContrat<IGestionTiersMetierContrat>();
                }

                return (IGestionTiersMetierContrat)_serviceGestionTiers;
            }
        }

        /// <summary>
        /// OCR
        /// </summary>
        private IB2BMetierContrat ServiceB2B
        {
            get
            {
                if (_serviceOcr == null)
                {
                    _serviceOcr = MetierFabrique.CreerContrat<IB2BMetierContrat>();
                }
                return _serviceOcr;
            }
        }

        private IDematMetierContrat ServiceDemat
        {
            get
            {
                if (_serviceDemat == null)
                {
                    _serviceDemat = MetierFabrique.CreerContrat<IDematMetierContrat>();
                }

                return (IDematMetierContrat)_serviceDemat;
            }
        }

        /// <summary>
        /// Permet d'indiquer si la page est en mode double visionneuse (si c'est depuis l'enregistrement, la modif ou de l'index en exécution manuelle).
        /// Remarque : Décomposition du paramètre EstEnregistrement.
        /// </summary>
        public Boolean DoubleVisionneuse { get; set; }
        #endregion

        #region constructeurs

        /// <summary>
        /// Constructeur de la fenetre de presentation de EnregistrementProfil
        /// En cas d'erreur l'exception est gérée et affichée à l'utilisateur.
        /// </summary>
        /// <param name="pIdProfil">Identifiant du profil à sélectionner dans le combobox.</param>
        /// <param name="pDocument">Représente les informations du document à analyser.</param>
        /// <param name="pEmetteur">Nom de l'émetteur correspondant au document en cours.</param>
        /// <param name="pListIndex">Liste des index si le document est reconnu.</param>
        /// <param name="pSIREN_Emetteur">SIREN Emetteur correspondant au document en cours.</param>
        /// <param name="pTVAIntracomEmetteur">TVA Intracom Emetteur correspondant au document en cours.</param>
        private EnregistrementProfil(Int32 pIdProfil, DocumentGedBase pDocument, String pEmetteur, List<OcrIndex> pListIndex, String pSIREN_Emetteur, String pTVAIntracomEmetteur, String pTelEmetteur, String pNumIBAN, String pRefDossierProfil, Boolean pEstDoubleVisionneuse)
        {
            // The zone, value and name lists are filled in the order of pListIndex. MAJListAncre
            // relies on that order matching the viewer rows.
            try
            {
                _listZoneAncre = new List<Rectangle>();
                _listZoneDonnee = new List<Rectangle>();
                _listNumeroPageZone = new List<Int32>();
                _listValeurAncre = new List<String>();
                _listValeurDonnee = new List<String>();
                _listNomIndex = new List<String>();
                _listSemantique = new List<Boolean>();
                _estDoubleVisionneuse = pEstDoubleVisionneuse;

                InitializeComponent();

                if (pListIndex != null)
                {
                    _listIndex = pListIndex;
                    foreach (OcrIndex index in pListIndex)
                    {
                        _listZoneAncre.Add(index.RectangleAncre);
                        _listZoneDonnee.Add(index.RectangleValeur);
                        _listNumeroPageZone.Add(index.Page);
                        _listValeurAncre.Add(index.TexteAncre);
                        _listValeurDonnee.Add(index.Valeur);
                        _listNomIndex.Add(EnumOutil.Chaine<OcrIndexDocumentValeur>(index.Identifiant));
                        // The viewer's semantic flag is the inverse of the geographic flag.
                        _listSemantique.Add(!index.Geographique);
                    }
                    lblAffichageEmetteur.Visible = !String.IsNullOrEmpty(pEmetteur);
                    lblEmetteur.Text = pEmetteur;
                }

                _idProfil = pIdProfil;
                // Composite key "IdDocument/ReferenceTechnique": 42 and "ABC" give "42/ABC". It is
                // sent with every learning call.
                _idDocumentB2B = pDocument.IdDocument + "/" + pDocument.ReferenceTechnique;
                DoubleVisionneuse = pEstDoubleVisionneuse;
                _documentEnCours = pDocument;
                _sirenEmetteur = pSIREN_Emetteur;
                _tvaIntracomEmetteur = pTVAIntracomEmetteur;
                _telEmetteur = pTelEmetteur;
                _iban = pNumIBAN;

                // Also covers a null index list, where the issuer label is never filled and its
                // caption stays hidden.
                lblAffichageEmetteur.Visible = !String.IsNullOrEmpty(lblEmetteur.Text);

                RecupererProfils(_sirenEmetteur, _tvaIntracomEmetteur, _telEmetteur, _iban);

                // Places the window above the screen while it loads. Shown moves it to the
                // top-left corner and maximises it once a reference viewer exists.
                Top = (-Height * 2);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "EnregistrementProfil.EnregistrementProfil({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7})",
                    pIdProfil, pDocument.ReferenceTechnique, pDocument.IdDocument, pEmetteur, pSIREN_Emetteur, pTVAIntracomEmetteur, pTelEmetteur, pNumIBAN);

                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// Récupère les profits déjà présents en base pour le SIREN, la TVA Intracom, le tel émetteur et le numéro IBAN s'ils sont renseignés.
        /// </summary>
        /// <param name="pSIREN_Emetteur">SIREN Emetteur correspondant au document en cours.</param>
        /// <param name="pTVAIntracomEmetteur">TVA Intracom Emetteur correspondant au document en cours.</param>
        /// <param name="pNumIBAN">Numéro IBAN</param>
        private void RecupererProfils(String pSIREN_Emetteur, String pTVAIntracomEmetteur, String pTelEmetteur, String pNumIBAN)
        {
            // Rebuilds the profile list and the issuer lookup, enables the buttons, then filters
            // out the profiles the current folder may not edit. Called again after a rename or a
            // deletion.
            if (_listeProfil == null)
            {
                _listeProfil = new Dictionary<Int32, String>();
            }
            else
            {
                _listeProfil.Clear();
            }

            // Only identifiers that are neither null nor empty go into the lookup. When all four
            // are missing, the dictionary is empty.
            _listeParam = new Dictionary<OcrIndexDocumentValeur, String>();
            if (!String.IsNullOrEmpty(pSIREN_Emetteur))
            {
                _listeParam.Add(OcrIndexDocumentValeur.SIREN_EMETTEUR, pSIREN_Emetteur);
            }
            if (!String.IsNullOrEmpty(pTVAIntracomEmetteur))
            {
                _listeParam.Add(OcrIndexDocumentValeur.TVA_INTRACOM_EMETTEUR, pTVAIntracomEmetteur);
            }
            if (!String.IsNullOrEmpty(pTelEmetteur))
            {
                _listeParam.Add(OcrIndexDocumentValeur.TELEPHONE_EMETTEUR, pTelEmetteur);
            }
            if (!String.IsNullOrEmpty(pNumIBAN))
            {
                _listeParam.Add(OcrIndexDocumentValeur.IBAN_EMETTEUR, pNumIBAN);
            }

            // Double viewer: profiles are looked up from the issuer identifiers, and the out
            // parameter replaces the dictionary prepared above. Otherwise they come from the
            // document's own OCR info, keeping only those that ProfilExiste can still load.
            if (DoubleVisionneuse)
            {
                //On recupere les profils correspond au fournisseur qui matche avec le SIREN
                ServiceB2B.RecupererProfils(Environnement.InfoCabinet, _listeParam, out _listeProfil);

                btnEnregistrer.Enabled = Environnement.UtilisateurCourant.DroitModifProfil;
                // The combo and the rename, save-as and delete buttons need at least one profile
                // as well as the edit right.
                Boolean estValable = _listeProfil.Count != 0 && Environnement.UtilisateurCourant.DroitModifProfil;

                cboProfil.Enabled = btnRenommer.Enabled = btnEnregistrerSous.Enabled = btnSupprimerProfil.Enabled = estValable;
            }
            else
            {
                //On récupère les profils de l'objet document pour savoir s'ils sont présents en base.
                OcrInfosDocument documentOcr;
                Boolean resultat = ServiceB2B.DebutRecupererInfosDocument(Environnement.InfoCabinet, _documentEnCours.ReferenceTechnique, _documentEnCours.IdDocument, out documentOcr);
                if (resultat && documentOcr.ListInfosProfil != null && documentOcr.ListInfosProfil.Count != 0)
                {
                    foreach (OcrInfosProfil profil in documentOcr.ListInfosProfil)
                    {
                        if (ProfilExiste(profil))
                        {
                            _listeProfil.Add(profil.Identifiant, profil.Nom);
                        }
                    }
                }

                // On active les boutons de sauvegarde car il s'agit d'une création donc d'un profil vierge.
                btnEnregistrerSous.Enabled = btnEnregistrer.Enabled = btnSupprimerProfil.Enabled = cboProfil.Enabled = btnRenommer.Enabled = _listeProfil.Count != 0 && Environnement.UtilisateurCourant.DroitModifProfil;
            }

            // On liste les profils existants pour éviter les doublons lors des sauvegardes (lorsque l'on enregistre un profil existant, on utilise une
            // méthode de MAJ, mais pour la création, on permet à l'utilisateur de saisir le nom du profil et de vérifier ses doublons).
            _listeProfilsExistants = _listeProfil;

            // -1 means no profile is selected. btnEnregistrer turns it into a new profile.
            _idProfilSelectionne = -1;

            // S'il n'y a pas de profil en liste
            Dictionary<Int32, String> listeProfilsAutorisationDossier = new Dictionary<Int32, String>(_listeProfil);
            if (_listeProfil.Count == 0)
            {
                _estProfilAutreUtilisateur = false;
            }
            else
            {
                // Set as soon as any profile was found, even if filtering removes them all. Shown
                // then displays the "other user" message instead of an empty viewer.
                _estProfilAutreUtilisateur = true;
                // On récupère les noms des dossiers utilisés par les profils pour les comparer avec le dossier en cours
                foreach (Int32 idProfil in _listeProfil.Keys)
                {
                    // Overwrites _caracProfil for each profile. The selection handler reloads it
                    // for the chosen one.
                    ServiceB2B.RecupererCaracteristiques(Environnement.InfoCabinet, idProfil, out _caracProfil);
                    // Si les caractéristiques du profil proviennent d'un utilisateur externe et que le nom du dossier est strictement identique 
                    // ou que la reference du dossier est différente du dossier en cours.
                    if ((ServiceGlobal.EstVersionCabinet && !String.IsNullOrEmpty(_caracProfil.ReferenceDossier)) || 
                        (!ServiceGlobal.EstVersionCabinet && _caracProfil.ReferenceDossier != Environnement.DossierCourant.ReferenceTechnique.Nom))
                    {
                        // Removal is done on the copy taken before the loop, because removing from
                        // _listeProfil while enumerating its keys would throw.
                        listeProfilsAutorisationDossier.Remove(idProfil);
                    }
                }
                // _listeProfilsExistants still refers to the unfiltered dictionary. Save As
                // therefore checks new names against every profile found for this issuer, while
                // Rename checks against this filtered one.
                _listeProfil = listeProfilsAutorisationDossier;
                if (_listeProfil != null && _listeProfil.Count != 0)
                {
                    cboProfil.DisplayMember = "Value";
                    cboProfil.ValueMember = "Key";
                    cboProfil.DataSource = new BindingSource(_listeProfil, null);
                    // Subscribed after the data source is bound, so binding does not trigger a
                    // load before the viewers exist.
                    cboProfil.SelectedIndexChanged += new EventHandler(cboProfil_SelectedIndexChanged);
                }
            }
        }

        /// <summary>
        /// Vérifie si le profil associé au document en cours de démat existe en base.
        /// </summary>
        /// <param name="pOcrInfoProfil">Information du profil.</param>
        private Boolean ProfilExiste(OcrInfosProfil pOcrInfoProfil)
        {
            // True only when the characteristics load and are not null.
            return ServiceB2B.RecupererCaracteristiques(Environnement.InfoCabinet, pOcrInfoProfil.Identifiant, out OcrCaracteristiquesProfil ocrCaracteristiquesProfil) && ocrCaracteristiquesProfil != null;
        }

        /// <summary>
        /// Afficher la fenetre de EnregistrementProfil
        /// </summary>
        /// <param name="pIdProfil">Identifiant du profil à sélectionner dans le combobox.</param>
        /// <param name="pDocument">Représente les informations du document à analyser.</param>
        /// <param name="pEmetteur">Nom de l'émetteur correspondant au document en cours.</param>
        /// <param name="pListIndex">Liste des index si le document est reconnu.</param>
        /// <param name="pSIREN_Emetteur">SIREN Emetteur correspondant au document en cours.</param>
        /// <param name="pTVAIntracomEmetteur">TVA Intracom Emetteur correspondant au document en cours.</param>
        /// <param name="pNumIBAN">Numéro IBAN</param>
        /// <param name="pRefDossierProfil">Référence du dossier à associer au profil.</param>
        /// <param name="pEstDoubleVisonneuse">Permet d'indiquer si on souhaite afficher le document sur deux visionneuses pour la sélection des index (EstEnregistrement = EstEnregistrement && Document.Default.EstVisionneuseOCR).</param>
        /// <returns>True si l'index n'a pas été abandonné.</returns>
        public static Boolean Afficher(Int32 pIdProfil, DocumentGedBase pDocument, String pEmetteur, List<DonneesProfil> pListIndex, String pSIREN_Emetteur, String pTVAIntracomEmetteur, String pTelEmetteur, String pNumIBAN, String pRefDossierProfil, Boolean pEstDoubleVisonneuse)
        {
            // Stays null when no index list is given, and the constructor then leaves the index
            // lists empty.
            List<OcrIndex> listIndex = null;
            Boolean resultat = false;
            try
            {
                if (pListIndex != null)
                {
                    listIndex = new List<OcrIndex>();
                    OcrIndex index;
                    foreach (DonneesProfil ocrIndex in pListIndex)
                    {
                        index = new OcrIndex();
                        // Identifiant holds the numeric value of an OcrIndexDocumentValeur.
                        index.Identifiant = (OcrIndexDocumentValeur)ocrIndex.Identifiant;
                        index.Page = ocrIndex.NumeroPage;
                        // Edges become location and size: left 100, top 50, right 300, bottom 80
                        // give Rectangle(100, 50, 200, 30).
                        index.RectangleAncre = new Rectangle(ocrIndex.RectAncreGauche, ocrIndex.RectAncreHaut, ocrIndex.RectAncreDroite - ocrIndex.RectAncreGauche,
                            ocrIndex.RectAncreBas - ocrIndex.RectAncreHaut);
                        index.RectangleValeur = new Rectangle(ocrIndex.RectValeurGauche, ocrIndex.RectValeurHaut, ocrIndex.RectValeurDroite -
                            ocrIndex.RectValeurGauche, ocrIndex.RectValeurBas - ocrIndex.RectValeurHaut);
                        index.TexteAncre = ocrIndex.TexteAncre;
                        index.Geographique = ocrIndex.EstGeographique;
                        index.Valeur = ocrIndex.Valeur;
                        listIndex.Add(index);
                    }
                }

                using (EnregistrementProfil formEnregistrementProfil = new EnregistrementProfil(pIdProfil, pDocument, pEmetteur, listIndex, pSIREN_Emetteur, pTVAIntracomEmetteur, pTelEmetteur, pNumIBAN, pRefDossierProfil, pEstDoubleVisonneuse))
                {
                    DialogResult resultDialog = formEnregistrementProfil.ShowDialog();
                    // Any result other than Abort or Cancel counts as kept, including the OK set
                    // by "Ne pas enregistrer".
                    resultat = (resultDialog != DialogResult.Abort) && (resultDialog != DialogResult.Cancel);
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "EnregistrementProfil.Afficher({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7})", pIdProfil, pDocument.ReferenceTechnique, pDocument.IdDocument, pEmetteur, pSIREN_Emetteur, pTVAIntracomEmetteur, pTelEmetteur, pNumIBAN);
                AfficheException.Afficher(ex);
            }
            return resultat;
        }
        #endregion

        /// <summary>
        /// Selection du type de document à classer
        /// On assure la validation des index correspondant
        /// En cas d'erreur l'exception est gérée et affichée à l'utilisateur.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">evenement</param>
        private void cboProfil_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Needs _visionneuseDocReference, which Shown creates before the first call.
                _visionneuseDocReference.AfficherMessageBarreEtatVisionneuse("");
                if (cboProfil.SelectedIndex != -1)
                {
                    // Fresh lists, so the zones of the previously selected profile are not shown
                    // again.
                    _listZoneAncre = new List<Rectangle>();
                    _listZoneDonnee = new List<Rectangle>();
                    _listNumeroPageZone = new List<Int32>();
                    _listValeurAncre = new List<String>();
                    _listValeurDonnee = new List<String>();
                    _listNomIndex = new List<String>();
                    _listSemantique = new List<Boolean>();

                    _idProfilSelectionne = (Int32)cboProfil.SelectedValue;
                    ServiceB2B.RecupererCaracteristiques(Environnement.InfoCabinet, _idProfilSelectionne, out _caracProfil);
                    // Non-cabinet version: a profile from another folder is shown as invalid and
                    // can only be saved under a new name.
                    if (!ServiceGlobal.EstVersionCabinet && _caracProfil.ReferenceDossier != Environnement.DossierCourant.ReferenceTechnique.Nom)
                    {
                        _visionneuseDocReference.AfficherMessageVisionneuse(TypeMessageValeur.Profil_Non_Affichable_Cours);
                        btnRenommer.Enabled = false;
                        btnEnregistrer.Enabled = false;
                        btnEnregistrerSous.Enabled = true;
                    }
                    else
                    {
                        if (ServiceGlobal.EstVersionCabinet && !String.IsNullOrEmpty(_caracProfil.ReferenceDossier))
                        {
                            // Désactive les boutons d'édition car le profil ne peut pas être modifié
                            btnRenommer.Enabled = false;
                            btnEnregistrer.Enabled = false;
                            btnEnregistrerSous.Enabled = true;

                            // Message profil d'un autre utilisateur externe
                            _visionneuseDocReference.AfficherMessageBarreEtatVisionneuse("Le profil de référence ne peut pas être modifié, il appartient à un utilisateur externe.");
                        }
                        else
                        {
                            // Active les boutons pour le renommer
                            btnRenommer.Enabled = btnEnregistrer.Enabled = btnSupprimerProfil.Enabled = btnEnregistrerSous.Enabled = Environnement.UtilisateurCourant.DroitModifProfil;
                        }

                        // The viewer opens documents by path, so the profile image is first
                        // written to a temporary .tif file.
                        String nomFichierTemp = FichiersOutils.GetTempFileName(Path.GetTempPath(), String.Empty, "tif");
                        using (FileStream fichier = new FileStream(nomFichierTemp, FileMode.Create))
                        {
                            fichier.Write(_caracProfil.TiffBytes, 0, _caracProfil.TiffBytes.Length);
                            fichier.Close();
                        }

                        foreach (OcrIndex index in _caracProfil.ListeIndex)
                        {
                            // Document type and issuer short indexes are not drawn on the
                            // reference image.
                            if (index.Identifiant != OcrIndexDocumentValeur.FACTURE_AVOIR && index.Identifiant != OcrIndexDocumentValeur.ShortIndexEmetteur)
                            {
                                _listZoneAncre.Add(index.RectangleAncre);
                                _listZoneDonnee.Add(index.RectangleValeur);
                                _listNumeroPageZone.Add(index.Page);
                                _listValeurAncre.Add(index.TexteAncre);
                                _listValeurDonnee.Add(index.Valeur);
                                _listNomIndex.Add(EnumOutil.Chaine<OcrIndexDocumentValeur>(index.Identifiant));
                                _listSemantique.Add(false);
                            }
                        }

                        _visionneuseDocReference.OuvrirDocument(nomFichierTemp, true);
                        _visionneuseDocReference.SelectionnerZone(_listZoneAncre, _listZoneDonnee, _listNumeroPageZone, TypeSelectionZoneValeur.PROFILS);
                        _visionneuseDocReference.RemplirIndexDocument(false, "Ancre associée", "Donnée associée", _listNomIndex, _listValeurAncre, _listValeurDonnee, _listSemantique);
                    }
                }
                else
                {
                    // No selection: only Save As stays available.
                    _visionneuseDocReference.AfficherMessageVisionneuse(TypeMessageValeur.Profil_Non_Affichable_Cours);
                    btnRenommer.Enabled = false;
                    btnEnregistrer.Enabled = false;
                    btnEnregistrerSous.Enabled = true;
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "EnregistrementProfil.cboProfil_SelectedIndexChanged(...)");
                AfficheException.Afficher(exception);
            }
        }

        /// <summary>
        /// Met à jour un profil
        /// En cas d'erreur l'exception est gérée et affichée à l'utilisateur.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">evenement</param>
        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            try
            {
                //Appprend le profil et l'enregistre en base si on clique sur le bouton enregistrer
                if (_visionneuseDocEnCours != null)
                {
                    String nomProfil;
                    // No profile is selected, so the profile is created under id 0 with a default
                    // name that depends on whether the user is external.
                    if(_idProfilSelectionne == -1)
                    {
                        _idProfilSelectionne = 0;
                        if(Environnement.UtilisateurCourant.Externe)
                        {
                            nomProfil = "Défaut externe";
                        }
                        else
                        {
                            nomProfil = "Défaut";
                        }
                        
                    }else
                    {
                        nomProfil = cboProfil.Text;
                    }
                    // Checked before the document is closed, so refusing an empty profile leaves
                    // the viewer open.
                    if(!MAJListAncre())
                    {
                        MessageOutil.VALVIDEXAttention("Impossible d'enregistrer un profil vide.");
                        return;
                    }
                    // The path is taken before FermerDocument, and the file is then read back from
                    // disk.
                    String filePath = _visionneuseDocEnCours.NomFichierEnCours;
                    _visionneuseDocEnCours.FermerDocument(false);
                    Boolean resultatApprentissage;
                    using (FileStream fichier = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        _tiffBytes = new Byte[fichier.Length];
                        fichier.Read(_tiffBytes, 0, (Int32)fichier.Length);
                        // Si on est sur un utilisateur externe, on envoit une ReferenceTechnique vide sinon on envoit celle du dossier courant.
                        ReferenceTechnique reference = ServiceGlobal.EstVersionCabinet ? new ReferenceTechnique(String.Empty) : Environnement.DossierCourant.ReferenceTechnique;
                        // The cabinet version saves with an empty folder reference, which
                        // RecupererProfils does not hide in that version. _idProfilSelectionne is
                        // passed by ref, and its value after the call is the one linked to the
                        // issuer below.
                        resultatApprentissage = ServiceB2B.ApprendProfil(Environnement.InfoCabinet, _listeParam, _idDocumentB2B, ref _idProfilSelectionne, nomProfil, _tiffBytes, _listIndex, reference);
                    }
                    if (!resultatApprentissage)
                    {
                        MessageOutil.VALVIDEXErreur("Erreur lors de l'enregistrement du profil.");
                    }
                    else
                    {
                        // On met à jour la relation du profil avec l'émetteur.
                        ServiceDemat.InsererModifierProfilB2B(Environnement.InfoCabinet, _idProfilSelectionne, nomProfil, Environnement.UtilisateurCourant.Identifiant, lblEmetteur.Text);
                    }
                    Loggers.Default.Debug("EnregistrementProfil.btnEnregistrer_Click({0}, {1}, {2}, {3})", _idDocumentB2B, _idProfilSelectionne, nomProfil, resultatApprentissage);
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "EnregistrementProfil.btnEnregistrer_Click({0}, {1}, {2})", _idDocumentB2B, _idProfilSelectionne, cboProfil.SelectedText);
                AfficheException.Afficher(exception);
            }
        }

        /// <summary>
        /// Lorsque l'on clique sur le bouton enregistrer sous, ouvre la fenêtre demandant de saisir le nom du profil.
        /// Met ensuite à jour le profil.
        /// Avec le nom un nom identique, c'est le même profil qui est mis à jour.
        /// En cas d'erreur l'exception est gérée et affichée à l'utilisateur.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">evenement</param>
        private void btnEnregistrerSous_Click(object sender, EventArgs e)
        {
            // 0 makes this a new profile rather than an update of the selected one.
            Int32 idProfilSaisi = 0;
            try
            {
                // The name check uses the unfiltered list, so a name already used in another
                // folder is also caught.
                _nouveauNomProfil = SaisieNomProfil.Afficher(_listeProfilsExistants);

                if (!String.IsNullOrEmpty(_nouveauNomProfil))
                {
                    //Appprend le profil et l'enregistre en base si on clique sur le bouton enregistrer
                    if (!MAJListAncre())
                    {
                        MessageOutil.VALVIDEXAttention("Impossible d'enregistrer un profil vide.");
                        return;
                    }
                    Boolean resultatApprentissage;
                    using (FileStream fichier = new FileStream(_visionneuseDocEnCours.NomFichierEnCours, FileMode.Open, FileAccess.Read))
                    {
                        _tiffBytes = new Byte[fichier.Length];
                        fichier.Read(_tiffBytes, 0, (Int32)fichier.Length);
                        ReferenceTechnique reference = ServiceGlobal.EstVersionCabinet ? new ReferenceTechnique(String.Empty) : Environnement.DossierCourant.ReferenceTechnique;
                        resultatApprentissage = ServiceB2B.ApprendProfil(Environnement.InfoCabinet, _listeParam, _idDocumentB2B, ref idProfilSaisi, _nouveauNomProfil, _tiffBytes, _listIndex, reference);
                    }
                    if (!resultatApprentissage)
                    {
                        MessageOutil.VALVIDEXErreur("Erreur lors de l'enregistrement du profil.");
                    }
                    else
                    {
                        // On met à jour la relation du profil avec l'émetteur.
                        ServiceDemat.InsererModifierProfilB2B(Environnement.InfoCabinet, idProfilSaisi, _nouveauNomProfil, Environnement.UtilisateurCourant.Identifiant, lblEmetteur.Text);
                    }
                    Loggers.Default.Debug("EnregistrementProfil.btnEnregistrerSous_Click({0}, {1}, {2})", _idDocumentB2B, _nouveauNomProfil, resultatApprentissage);
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "EnregistrementProfil.btnEnregistrerSous_Click({0}, {1})", _idDocumentB2B, _nouveauNomProfil);
                AfficheException.Afficher(exception);
            }
        }

        /// <summary>
        /// Effectue le redimensionnement des visionneuses lorsque la fenêtre est redimensionnée.
        /// </summary>
        /// <param name="sender">Le composant ayant déclenché l'évènement.</param>
        /// <param name="e">Les informations liées à l'évènement.</param>
        private void EnregistrementProfil_SizeChanged(Object sender, EventArgs e)
        {
            try
            {
                // Half the window width after a 20 px margin: a width of 1084 gives 532 per
                // viewer, at the window's full height.
                _tailleVisionneuses.Width = (Size.Width - 20) / 2;
                _tailleVisionneuses.Height = Size.Height;
                if (_documentEnCours != null && DoubleVisionneuse)
                {
                    if (_visionneuseDocReference != null)
                    {
                        _visionneuseDocReference.Size = _tailleVisionneuses;
                    }
                    if (_visionneuseDocEnCours != null)
                    {
                        _visionneuseDocEnCours.Size = _tailleVisionneuses;
                    }
                    lblRef.Width = _tailleVisionneuses.Width;
                    lblFact.Left = lblRef.Width + 2;
                    lblFact.Width = _tailleVisionneuses.Width;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "EnregistrementProfil_SizeChanged({0}, {1})", sender, e);
            }
        }

        /// <summary>
        /// Permet de renommer le profil sélectionné.
        /// </summary>
        /// <param name="sender">Le composant ayant déclenché l'évènement.</param>
        /// <param name="e">Les informations liées à l'évènement.</param>
        private void btnRenommer_Click(object sender, EventArgs e)
        {
            try
            {
                _nouveauNomProfil = SaisieNomProfil.Afficher(_listeProfil);
                if (!String.IsNullOrEmpty(_nouveauNomProfil))
                {
                    // Reuses the stored image, indexes and folder reference of the selected
                    // profile, so only the name changes.
                    Boolean resultatApprentissage = ServiceB2B.ApprendProfil(Environnement.InfoCabinet, _listeParam, _idDocumentB2B, ref _idProfilSelectionne,
                                                                                _nouveauNomProfil, _caracProfil.TiffBytes, _caracProfil.ListeIndex, new ReferenceTechnique(_caracProfil.ReferenceDossier));
                    if (!resultatApprentissage)
                    {
                        MessageOutil.VALVIDEXErreur("Erreur lors de l'enregistrement du profil.");
                        Loggers.Default.Debug("EnregistrementProfil.btnRenommer_Click({0}, {1}, {2}, {3})", _idDocumentB2B, _idProfilSelectionne, _nouveauNomProfil, resultatApprentissage);
                    }
                    else
                    {
                        // On met à jour la relation du profil avec l'émetteur.
                        ServiceDemat.InsererModifierProfilB2B(Environnement.InfoCabinet, _idProfilSelectionne, _nouveauNomProfil, Environnement.UtilisateurCourant.Identifiant, lblEmetteur.Text);
                    }
                    // Reloaded right away so the combo shows the new name.
                    RecupererProfils(_sirenEmetteur, _tvaIntracomEmetteur, _telEmetteur, _iban);
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "EnregistrementProfil.btnRenommer_Click({0}, {1}, {2})", _idDocumentB2B, _idProfilSelectionne, _nouveauNomProfil);
                AfficheException.Afficher(ex);
            }
        }

        /// <summary>
        /// Evenement lancé lors de la fermeture de la fenêtre d'enregistrement du profil.
        /// </summary>
        /// <param name="sender">Le composant ayant déclenché l'évènement.</param>
        /// <param name="e">Les informations liées à l'évènement.</param>
        private void EnregistrementProfil_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Abort comes from the Fermer button and Cancel from closing the window. Both ask for
            // confirmation, and refusing keeps the form open with its viewers loaded.
            if (DialogResult == DialogResult.Abort || DialogResult == DialogResult.Cancel)
            {
                if (!MessageOutil.VALVIDEXQuestion("Souhaitez-vous abandonner la gestion du profil en cours ?"))
                {
                    e.Cancel = true;
                    return;
                }
            }
            // On ferme les visionneuses lorsqu'on ferme la fenêtre.
            if (_visionneuseDocReference != null)
            {
                _visionneuseDocReference.FermerVisionneuse();
            }
            if (_visionneuseDocEnCours != null)
            {
                _visionneuseDocEnCours.FermerVisionneuse();
            }
        }

        /// <summary>
        /// Suppression du fichier afin de libérer les ressources associées au programme.
        /// </summary>
        /// <param name="sender">Le composant ayant déclenché l'évènement.</param>
        /// <param name="e">Les informations liées à l'évènement.</param>
        private void SuppressionFichier_DoWork(Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Up to 10 attempts with a 500 ms pause after each failed delete, so about 5 s at
            // most. Stops as soon as the file no longer exists. e.Argument must be the file path.
            Int32 nbTentative = 0;
            while (File.Exists((String)e.Argument) && nbTentative < 10)
            {
                nbTentative++;
                try
                {
                    File.Delete((String)e.Argument);
                }
                catch (Exception)
                {
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// Evènement du petit lagage à l'ouverture.
        /// </summary>
        /// <param name="sender">Le composant ayant déclenché l'évènement.</param>
        /// <param name="e">Les informations liées à l'évènement.</param>
        private void EnregistrementProfil_Shown(Object sender, EventArgs e)
        {
            try
            {
                SizeChanged += new EventHandler(EnregistrementProfil_SizeChanged);

                if (_documentEnCours != null && DoubleVisionneuse)
                {
                    _visionneuseDocEnCours = new VisionneuseVALVIDEX(true);

                    _visionneuseDocEnCours.AfficherVisionneuseSimplifiee();
                    // The form is an MDI container, so both viewers are hosted as MDI children
                    // docked left and right.
                    _visionneuseDocEnCours.MdiParent = this;
                    _visionneuseDocEnCours.Dock = DockStyle.Right;
                    _visionneuseDocEnCours.OuvrirDocument(_documentEnCours, true, true);
                    _visionneuseDocEnCours.SelectionnerZone(_listZoneAncre, _listZoneDonnee, _listNumeroPageZone, TypeSelectionZoneValeur.PROFILS);
                    _visionneuseDocEnCours.RemplirIndexDocument(true, "Ancre associée", "Donnée associée", _listNomIndex, _listValeurAncre, _listValeurDonnee, _listSemantique);
                }

                Loggers.Default.Debug("EnregistrementProfil_Shown : nb de profils : {0}", _listeProfil.Count);

                if (_listeProfil.Count != 0)
                {
                    CreerVisionneuseDocReference();
                    // -1 means the caller asked for no particular profile, so the first one is
                    // shown.
                    if (_idProfil != -1)
                    {
                        cboProfil.SelectedValue = _idProfil;
                    }
                    else
                    {
                        cboProfil.SelectedIndex = 0;
                    }
                    // Called directly because setting SelectedIndex or SelectedValue to the item
                    // already selected raises no change event, and binding the data source already
                    // selects the first item.
                    cboProfil_SelectedIndexChanged(null, null);
                }
                else if (_estProfilAutreUtilisateur)
                {
                    CreerVisionneuseDocReference();
                    _visionneuseDocReference.AfficherMessageVisionneuse(TypeMessageValeur.Profil_Non_Affichable_Long);
                }

                if (_visionneuseDocReference != null)
                {
                    Top = 0;
                    Left = 0;
                    WindowState = FormWindowState.Maximized;
                    EnregistrementProfil_SizeChanged(null, null);
                    // Single viewer: only the reference profile is shown, so the current-document
                    // caption and the save buttons are hidden.
                    if (_visionneuseDocEnCours == null)
                    {
                        lblFact.Visible = pnlEnregistrement.Visible = false;
                        lblFact.Location = lblRef.Location;
                        _visionneuseDocReference.Dock = DockStyle.Fill;
                        lblRef.Width = _visionneuseDocReference.Size.Width;

                        //On Active ou desactive le bouton de suppression des fichiers selon une granularité DemAt
                        btnSupprimerProfil.Enabled = Environnement.UtilisateurCourant.DroitModifProfil;

                        // Bouton fermer un peu plus à l'intérieur de la petite visionneuse.
                        pnlAbandonner.Location = new Point(_visionneuseDocReference.Location.X + _visionneuseDocReference.Size.Width - (pnlAbandonner.Width + 10), pnlAbandonner.Location.Y);

                        // Redimensionnement de la fenêtre.
                        Size = new Size(_tailleVisionneuses.Width + 22, _tailleVisionneuses.Height);
                        // Size max de la fenetre EnregistrementProfil à partir deSize de visionneuse pour interdire l'agrandissement de la fenétre (pb de visu des visio), c'est qu'on ne peut pas faire autrement
                        this.MaximumSize = this.Size;
                    }
                }
            }
            catch (Exception exception)
            {
                Loggers.Default.Error(exception, "EnregistrementProfil.EnregistrementProfil_Shown(...)");
                AfficheException.Afficher(exception);
            }
        }
        /// <summary>
        /// Permet de créer la visionneuse associée au profil.
        /// </summary>
        private void CreerVisionneuseDocReference()
        {
            _visionneuseDocReference = new VisionneuseVALVIDEX(true);
            _visionneuseDocReference.AfficherVisionneuseSimplifiee();
            _visionneuseDocReference.OuvrirDocument(String.Empty, true);
            _visionneuseDocReference.MdiParent = this;
            _visionneuseDocReference.Dock = DockStyle.Left;
        }

        /// <summary>
        /// Applies the deletions made in the current-document viewer to _listIndex before saving.
        /// Row i of the viewer's AncreSupprimee and DonneeSupprimee matches _listIndex[i], in the
        /// order the constructor used to fill the viewer lists. Returns false, leaving _listIndex
        /// untouched, when no index that arrived geographic still has its anchor or its data.
        /// Callers then refuse to save an empty profile.
        /// </summary>
        private Boolean MAJListAncre()
        {
            Boolean auMoinsAncreNonSupprimee = false;

            //On s'assure qu'un index obligatoire géographique soit bien associé
            for (Int32 i = 0; i < _visionneuseDocEnCours.AncreSupprimee.Count; i++)
            {
                // Only indexes that arrive geographic count here. One such index that still has
                // its anchor, its data, or both is enough.
                if (_listIndex[i].Geographique)
                {
                    if(_visionneuseDocEnCours.AncreSupprimee[i]==false || _visionneuseDocEnCours.DonneeSupprimee[i]==false)//S'il existe au moins un index geographique associé, nous pouvons enregistrer le profil
                    {
                        auMoinsAncreNonSupprimee = true;
                    }
                }
            }
            if(!auMoinsAncreNonSupprimee)
            {
                return false;
            }

            for (Int32 i = 0; i < _visionneuseDocEnCours.AncreSupprimee.Count; i++)
            {
                
                if(_visionneuseDocEnCours.AncreSupprimee[i])//Si l'ancre a été supprimée
                {
                    _listIndex[i].RectangleAncre = Rectangle.Empty;//on retire l'ancre
                    _listIndex[i].TexteAncre = String.Empty;
                    if(_visionneuseDocEnCours.DonneeSupprimee[i])//si la donnée a été supprimée
                    {
                        // RectangleAncre was set to Empty two lines above, so this clears the
                        // value rectangle too.
                        _listIndex[i].RectangleValeur = _listIndex[i].RectangleAncre;//on retire la donnée
                        _listIndex[i].Valeur = String.Empty;
                    }

                }

                if(_listIndex[i].RectangleAncre == Rectangle.Empty)
                {
                    _listIndex[i].TexteAncre = String.Empty;
                }
                //Les index qui ne sont pas geographiques n'ont pas besoin d'ancre
                if(!_listIndex[i].Geographique)
                {
                    _listIndex[i].RectangleAncre = Rectangle.Empty;
                    _listIndex[i].TexteAncre = String.Empty;

                    // RectangleAncre is Empty at this point, so the value rectangle is cleared as
                    // well.
                    _listIndex[i].RectangleValeur = _listIndex[i].RectangleAncre;
                    _listIndex[i].Valeur = String.Empty;
                }
                
                // Runs last, so these Geographique values are the ones that get saved. The checks
                // above use the flag as it came in.
                switch (_listIndex[i].Identifiant)
                {
                    case OcrIndexDocumentValeur.FACTURE_AVOIR:
                    case OcrIndexDocumentValeur.ShortIndexEmetteur:
                    case OcrIndexDocumentValeur.NUM_PIECE_EXTERNE:
                    case OcrIndexDocumentValeur.DATE_DOCUMENT:
                    case OcrIndexDocumentValeur.TOTAL_TC:
                    case OcrIndexDocumentValeur.TOTAL_HT:
                    case OcrIndexDocumentValeur.DEVISE:
                    case OcrIndexDocumentValeur.NomSociete:
                    case OcrIndexDocumentValeur.DATE_ECHEANCE:
                    case OcrIndexDocumentValeur.NumeroCommande:
                    case OcrIndexDocumentValeur.NumeroTiers:
                    case OcrIndexDocumentValeur.REFERENCE_CLIENT:
                    case OcrIndexDocumentValeur.RIB:
                    case OcrIndexDocumentValeur.RIBInterBancaire:
                    case OcrIndexDocumentValeur.VosRef:
                    case OcrIndexDocumentValeur.NosRef:
                    case OcrIndexDocumentValeur.BIC:
                    case OcrIndexDocumentValeur.DateHeureDocument:
                        _listIndex[i].Geographique = true;
                        break;

                    // Issuer identifiers never keep zones and are always saved as non-geographic.
                    // They are the values sent through _listeParam to find profiles.
                    case OcrIndexDocumentValeur.SIREN_EMETTEUR:
                    case OcrIndexDocumentValeur.TVA_INTRACOM_EMETTEUR:
                    case OcrIndexDocumentValeur.TELEPHONE_EMETTEUR:
                    case OcrIndexDocumentValeur.IBAN_EMETTEUR:
                        _listIndex[i].RectangleAncre = Rectangle.Empty;
                        _listIndex[i].TexteAncre = String.Empty;
                        // Copies the Empty anchor into the value rectangle to clear it.
                        _listIndex[i].RectangleValeur = _listIndex[i].RectangleAncre;
                        _listIndex[i].Valeur = String.Empty;
                        _listIndex[i].Geographique = false;
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Evenement un clique d'une touche pour les visionneuses.
        /// </summary>
        /// <param name="sender">objet emmeteur.</param>
        /// <param name="e">KeyEventArgs.</param>
        private void EnregistrementProfil_KeyDown(Object sender, KeyEventArgs e)
        {
            if (_visionneuseDocEnCours != null)
            {
                _visionneuseDocEnCours.GererToucheEnfoncee(e.KeyValue, e.Control);
            }
            if (_visionneuseDocReference != null)
            {
                _visionneuseDocReference.GererToucheEnfoncee(e.KeyValue, e.Control);
            }
        }

        /// <summary>
        /// Suppression du profil sélectionné. Une messageBox demandera une confirmation de l'utilisateur avant la suppression en base.
        /// </summary>
        /// <param name="sender">L'objet ayant émis l'anénement.</param>
        /// <param name="e">Les informations sur l'évènement.</param>
        private void btnSupprimerProfil_Click(Object sender, EventArgs e)
        {
            if (MessageOutil.VALVIDEXQuestion("Voulez vous supprimer ce profil ?"))
            {
                // The list is reloaded after deletion so the combo no longer offers the deleted
                // profile.
                ServiceB2B.SupprimerProfil(Environnement.InfoCabinet, _idProfilSelectionne);
                RecupererProfils(_sirenEmetteur, _tvaIntracomEmetteur, _telEmetteur, _iban);
            }
        }
        #region ProprietesIndex

        /// <summary>
        /// Classe de stockage contenant les informations envoyées au service B2B
        /// </summary>
        public class DonneesProfil
        {
            /// <summary>
            /// Edge coordinates, not width and height. Afficher converts them into rectangles.
            /// </summary>
            private Int32 _identifiant;
            private Int32 _numeroPage;
            private Int32 _rectAncreGauche;
            private Int32 _rectAncreHaut;
            private Int32 _rectAncreDroite;
            private Int32 _rectAncreBas;
            private Int32 _rectValeurGauche;
            private Int32 _rectValeurHaut;
            private Int32 _rectValeurDroite;
            private Int32 _rectValeurBas;
            private String _texteAncre;
            private String _valeur;
            private Boolean _estGeographique;

            /// <summary>Indique que le mode de l'index est géographique.</summary>
            public Boolean EstGeographique
            {
                get { return _estGeographique; }
                set { _estGeographique = value; }
            }
            public String Valeur
            {
                get { return _valeur; }
                set { _valeur = value; }
            }
            /// <summary>Valeur du rectangle d'ancrage (Y)</summary>
            public Int32 RectValeurBas
            {
                get { return _rectValeurBas; }
                set { _rectValeurBas = value; }
            }
            /// <summary>Valeur du rectangle d'ancrage (X)</summary>
            public Int32 RectValeurDroite
            {
                get { return _rectValeurDroite; }
                set { _rectValeurDroite = value; }
            }
            /// <summary>Valeur du rectangle d'ancrage (Y)</summary>
            public Int32 RectValeurHaut
            {
                get { return _rectValeurHaut; }
                set { _rectValeurHaut = value; }
            }
            /// <summary>Valeur du rectangle d'ancrage (X)</summary>
            public Int32 RectValeurGauche
            {
                get { return _rectValeurGauche; }
                set { _rectValeurGauche = value; }
            }
            /// <summary>Valeur du rectangle d'ancrage (Y)</summary>
            public Int32 RectAncreBas
            {
                get { return _rectAncreBas; }
                set { _rectAncreBas = value; }
            }
            /// <summary>Valeur du rectangle d'ancrage (X)</summary>
            public Int32 RectAncreDroite
            {
                get { return _rectAncreDroite; }
                set { _rectAncreDroite = value; }
            }
            /// <summary>Valeur du rectangle d'ancrage (Y)</summary>
            public Int32 RectAncreHaut
            {
                get { return _rectAncreHaut; }
                set { _rectAncreHaut = value; }
            }
            /// <summary>Valeur du rectangle d'ancrage (X)</summary>
            public Int32 RectAncreGauche
            {
                get { return _rectAncreGauche; }
                set { _rectAncreGauche = value; }
            }
            /// <summary> Numéro de la page pour lequel l'index est valable </summary>
            public Int32 NumeroPage
            {
                get { return _numeroPage; }
                set { _numeroPage = value; }
            }
            public Int32 Identifiant
            {
                get { return _identifiant; }
                set { _identifiant = value; }
            }
            /// <summary> Texte associé à l'ancrage </summary>
            public String TexteAncre
            {
                get { return _texteAncre; }
                set { _texteAncre = value; }
            }
        }

        #endregion
    }
}
