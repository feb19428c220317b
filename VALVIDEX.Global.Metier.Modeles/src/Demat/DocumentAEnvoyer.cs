/*
 * Holds one pending send of a numbered document as a plain serializable record. It carries the
 * document, the current user, the folder and GED lot it belongs to, how many times it has been
 * sent, the send time and a session user name. Every property reads and writes its backing field
 * with no checks, so null references and any count are accepted.
 */
using System;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Workflow;
using VALVIDEX.Framework.Commun;

namespace VALVIDEX.Global.Metier.Modeles.Demat
{
    #region Usings

    

    #endregion

[Serializable]
public class DocumentAEnvoyer
{
    #region Attributs

    private DocumentAIntegrerNumerote _document;
    private Utilisateur _utilisateurCourant;
    private Dossier _dossierCourant;
    private LotGed _lot;
    private int _nombresDEnvoisDuDocument;
    private DateTime _heureEnvoi;
    private string _userNameSession;
    private string _nomFichierTemporaireAEnvoyer;

    #endregion

    #region Proprietes

    public Utilisateur UtilisateurCourant
    {
        get { return _utilisateurCourant; }
        set { _utilisateurCourant = value; }
    }

    public Dossier DossierCourant
    {
        get { return _dossierCourant; }
        set { _dossierCourant = value; }
    }

    public DocumentAIntegrerNumerote Document
    {
        get { return _document; }
        set { _document = value; }
    }

    public LotGed Lot
    {
        get { return _lot; }
        set { _lot = value; }
    }

    public int NombresDEnvoisDuDocument
    {
        get { return _nombresDEnvoisDuDocument; }
        set { _nombresDEnvoisDuDocument = value; }
    }

    public DateTime HeureEnvoi
    {
        get { return _heureEnvoi; }
        set { _heureEnvoi = value; }
    }

    public string UserNameSession
    {
        get { return _userNameSession; }
        set { _userNameSession = value; }
    }

    public string NomFichierTemporaireAEnvoyer
    {
        get { return _nomFichierTemporaireAEnvoyer; }
        set { _nomFichierTemporaireAEnvoyer = value; }
    }
    
    #endregion

    #region Constructeurs

    /// <summary>
    /// Leaves every field at its default: null references, a send count of 0 and DateTime.MinValue
    /// for HeureEnvoi.
    /// </summary>
    public DocumentAEnvoyer()
    {
    }

    /// <summary>
    /// Fills every field except the temporary file name, which stays null until
    /// NomFichierTemporaireAEnvoyer is set; pSession lands in UserNameSession. The Utilisateur
    /// passed in is a class instance and is shared by reference, not copied.
    /// </summary>
    public DocumentAEnvoyer(DocumentAIntegrerNumerote pDocument, Utilisateur pUtilisateurCourant, Dossier pDossierCourant, LotGed pLot, int pNombresDEnvoisDuDocument, System.DateTime pHeureEnvoi, string pSession)
    {
        _document = pDocument;
        _utilisateurCourant = pUtilisateurCourant;
        _dossierCourant = pDossierCourant;
        _lot = pLot;
        _nombresDEnvoisDuDocument = pNombresDEnvoisDuDocument;
        _heureEnvoi = pHeureEnvoi;
        _userNameSession = pSession;
    }

    #endregion
}
}
