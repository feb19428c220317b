/*
 * Holds the parameters for a certificate: a common name, a password, and the issuer's name,
 * department, locality and country. Each value is read and written through a plain property with
 * no checks.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.Ebics
{
    #region Usings

    

    #endregion

[Serializable]
public class ParametrageCertificat
{
    #region Constructeurs

    public ParametrageCertificat()
    {
    
    }

    /// <summary>
    /// Assigns each argument to its field in order; the password is kept as given and is returned
    /// by MotDePasse.
    /// </summary>
    public ParametrageCertificat(string pNomCourant, string pMotDePasse, string pNomEmetteur, string pDepartementEmetteur, string pLocaliteEmetteur, string pPaysEmetteur)
    {
        _nomCourant = pNomCourant;
        _motDePasse = pMotDePasse;
        _nomEmetteur = pNomEmetteur;
        _departementEmetteur = pDepartementEmetteur;
        _localiteEmetteur = pLocaliteEmetteur;
        _paysEmetteur = pPaysEmetteur;
    }

    #endregion

    #region Attributs

    /// <summary>
    /// Every field stays null when the parameterless constructor is used, and ToString then prints
    /// empty text in those places around the fixed mask.
    /// </summary>
    private string _nomCourant;
    private string _motDePasse;
    private string _nomEmetteur;
    private string _departementEmetteur;
    private string _localiteEmetteur;
    private string _paysEmetteur;

    #endregion

    #region Proprietes

    public string NomCourant
    {
        get { return _nomCourant; }
        set { _nomCourant = value; }
    }

    public string MotDePasse
    {
        get { return _motDePasse; }
        set { _motDePasse = value; }
    }

    public string NomEmetteur
    {
        get { return _nomEmetteur; }
        set { _nomEmetteur = value; }
    }

    public string DepartementEmetteur
    {
        get { return _departementEmetteur; }
        set { _departementEmetteur = value; }
    }

    public string LocaliteEmetteur
    {
        get { return _localiteEmetteur; }
        set { _localiteEmetteur = value; }
    }

    public string PaysEmetteur
    {
        get { return _paysEmetteur; }
        set { _paysEmetteur = value; }
    }

    #endregion

    /// <summary>
    /// Joins all six fields with spaces, the password being replaced by a mask so its text is not
    /// written.
    /// </summary>
    public override string ToString()
    {
        return String.Format("{0} {1} {2} {3} {4} {5}", NomCourant, "****", NomEmetteur, DepartementEmetteur, LocaliteEmetteur, PaysEmetteur);
    }
}
}
