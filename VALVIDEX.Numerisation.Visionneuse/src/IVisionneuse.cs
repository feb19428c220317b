using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;


namespace VALVIDEX.Numerisation.Visionneuse
{
    /// <summary>
    /// Délégué permettant de récupérer la val associée à la zone donnée (l'implementation est externe).
    /// </summary>
    public delegate string CallbackRecupererValeurZone(string pIdDocument, ReferenceTechnique pReferenceTechnique, int pNumPage, Rectangle pZone);


    /// <summary>
    /// Interface de la visionneuse
    /// </summary>
    public interface IVisionneuse
    {
        /// <summary>
        /// Ouvrir un document à partir de nom fichier avec choix de mode OCR ou immeuble
        /// </summary>
        void OuvrirDocument(string pNomFichier, bool pModeOCR);

        /// <summary>
        /// Ouvrir un document à partir de la reférernce, identifiant du document et choix du mode OCR ou immeuble
        /// </summary>
        void OuvrirDocument(ReferenceTechnique pReferenceTechnique,string pIdDocument, bool pModeOCR, bool pLectureSeule);
        
        /// <summary>
        /// Ouvrir un document à partir de l'identifiant du document et choix du mode OCR ou immeuble
        /// </summary>
        void OuvrirDocument(DocumentGedBase pDocumentGed, bool pAvecRetourOCR, bool pModeOCR);

        /// <summary>
        /// Sert pour fermer un document.
        /// </summary>
        /// <param name="pRenvoyerDocumentALOcr">Sert pour dans le cas de l'utilisation de la recup partielle.<br/>
        /// Quand ce parametre est à true on renvoi le docuemnt au Hot Folder afin qu'il soit traité à nouveau.</param>
        void FermerDocument(bool pRenvoyerDocumentALOcr);

        /// <summary>
        /// Selectionner zone donnée et zone ancre à partir de liste de rectangle, de numpage et d'un mode d'affichage
        /// </summary>
        void SelectionnerZone(List<Rectangle> pTabRectangleAncre, List<Rectangle> pTabRectangleDonnee, List<int> pListNumeroPage, TypeSelectionZoneValeur pModeAffichage);

        /// <summary>
        /// Selectionner zone donnée reconnues et zone donnée non reconnue à partir de deux tableaux de liste d'entier des rectangles
        /// </summary>
        void SelectionnerZoneReconnuNonReconnu(List<int> pListNumeroPageDonneeReconnu, List<int> pListNumeroPageDonneeNonReconnu, List<Rectangle> pTabRectangleDonneeReconnu, List<Rectangle> pTabRectangleDonneeNonReconnu);

        /// <summary>
        /// Permet de sélectionner une zonne ancre et une zone donnée
        /// </summary>
        /// <param name="pInverserCouleurAncreDonnee">Permet de permutter les couleurs définies par défaut, si true:<br/>
        /// - Ancre deviendra Jaune.<br/>
        /// - La Donnée deviendra verte.</param>
        void SelectionnerZone(Rectangle pRectangleAncre, Rectangle pRectangleDonnee, int pNumpage, bool pSemantique, bool pSelectionConsultation, bool pAfficherValeurSelection, bool pInverserCouleurAncreDonnee);

        /// <summary>
        /// Permet d'ouvrir la visionneuse
        /// </summary>
        void OuvrirVisionneuse(IntPtr pHandleFenetreAssociee, int pLargeurMiniFenetreAssociee);

        /// <summary>
        /// Permet de fermer la visionneuse
        /// </summary>
        void FermerVisionneuse();

        /// <summary>
        /// Definir si la visionneuse est l'active
        /// </summary>
        void SetActif(bool pActif);

        /// <summary>
        /// Récupérer et activer la form parent de la visionneuse
        /// </summary>
        Form MdiParent { get;set; }

        /// <summary>
        /// Récupere et active le mode dock de la visionneuse
        /// </summary>
        DockStyle Dock { get;set; }

        /// <summary>
        /// Récupere et active la taille de la visionneuse
        /// </summary>
        Size Size { get;set; }

        /// <summary>
        /// Récupere et active la position de la visionneuse
        /// </summary>
        Point Location { get;set; }

        /// <summary>
        /// Passer la visionneuse dock en mode zone documentaire
        /// </summary>
        void AfficherVisionneuseSimplifiee();

        /// <summary>
        /// Passer la visionneuse dock normale en mode zone documentaire uniquement
        /// </summary>
        void AfficherVisionneuseSansTitre();

        /// <summary>
        /// Recupere le nom du document en cours
        /// </summary>
        string NomFichierEnCours { get; }

        /// <summary>
        /// Indique si les ancres ont été modifiées
        /// </summary>
        bool ModificationEffectuee { get; }

        /// <summary>
        /// Donne la liste des index d'ancre supprimées
        /// </summary>
        List<bool> AncreSupprimee { get; }

        /// <summary>
        /// Enregistre le document
        /// </summary>
        void EnregistrerDocument();

        /// <summary>
        /// Permet de récupérer une image de la visionneuse et des ancres et données sélectionnées comme encrée de la donnée par exemple
        /// </summary>
        string EnregistrerImage(string pRepertoire, string pNomImage);

        /// <summary>
        /// Afficher message dans la visionneuse
        /// </summary>
        void AfficherMessageVisionneuse(TypeMessageValeur pMessage);

        /// <summary>
        /// Permet d'afficher un message dans la barre d'état (status strip).<br/>
        /// Par défaut le contenu de la barre d'état est le chemin du fichier affiché.<br/>
        /// L'utilisateur peut enregister un autre message qui sera affiche pendant 4 secondes pour le retour vers le chemin du fichier.<br/>
        /// Ecrit sans barre d'outils (mode minimal)
        /// </summary>
        /// <param name="pMessage">Nom du fichier actuel ou message à afficher temporairement dans la visionneuse</param>
        void AfficherMessageBarreEtatVisionneuse(string pMessage);

        /// <summary>
        /// Permet de remplir le tableau d'indexation
        /// </summary>
        void RemplirIndexDocument(bool pVisible, string pEnTeteAncre, string pEnTeteDonnee, List<string> pNomIndex, List<string> pValeurAncre, List<string> pValeurDonnee, List<bool> pSemantique);
           

    }

    /// <summary>
    /// Display mode given to the list-based SelectionnerZone overload.
    /// </summary>
    public enum TypeSelectionZoneValeur
    {
        /// <summary>
        /// INCONNU is pinned to -1, so default(TypeSelectionZoneValeur) is BASIQUE (0), not
        /// INCONNU. An unset field or a zero read back therefore counts as the basic mode.
        /// </summary>
        INCONNU = -1,
        /// <summary>
        /// The implicit numbering continues from -1: BASIQUE = 0, PROFILS = 1, MOTS_MULTI_TAUX = 2.
        /// Inserting a member above the last one shifts every later value, which matters wherever
        /// the mode is stored or passed as an int.
        /// </summary>
        BASIQUE,
        PROFILS,
        MOTS_MULTI_TAUX
    }

    /// <summary>
    /// Picks which status picture AfficherMessageVisionneuse shows. The Resources bitmap names
    /// differ from these members in case and spelling, for example Reverence, Inacessible and
    /// supprime. So a member name cannot be passed unchanged to ResourceManager.GetObject; each
    /// member needs an explicit mapping to its bitmap.
    /// </summary>
    public enum TypeMessageValeur
    {
        /// <summary>
        /// This first member is 0 and so is default(TypeMessageValeur). A message that is never set
        /// therefore reads as "no reference" rather than as an absent value.
        /// </summary>
        Document_Inaccessible_Aucune_Reference,
        /// <summary>
        /// Members are numbered implicitly from 0 in declaration order. Add new messages at the end
        /// so that stored or exchanged integer values keep their meaning.
        /// </summary>
        Document_Inaccessible_Mot_De_Passe, 
        Document_Inaccessible_Mot_De_Passe_Entreprise,
        Document_Inaccessible_Serveur_Inaccessible,
        Document_Supprime,
        Format_Inconnu,
        Profil_Non_Affichable_Cours,
        Profil_Non_Affichable_Long,
        Visionneuse_Acrobat,
        Visionneuse_Excel,
        Visionneuse_Excel_Non_Installable, 
        Visionneuse_Word,
        Visionneuse_Word_Non_Installable,
    }

   
}
