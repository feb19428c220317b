/*
 * Lightweight user record with login, last name and first name. NomComplet is built the same way
 * as in Utilisateur: a space goes between the names only when both are non-empty.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.Droits
{
    #region Usings

    

    #endregion

[Serializable]
public class UtilisateurLight
{
    #region Proprietes

    public string Login
    {
        get;
        set;
    }

    public string Nom
    {
        get;
        set;
    }

    public string Prenom
    {
        get;
        set;
    }

    public string NomComplet
    {
        get
        {
            if (!String.IsNullOrEmpty(Prenom) && !String.IsNullOrEmpty(Nom))
            {
                return String.Format("{0} {1}", Prenom, Nom);
            }

            return String.Format("{0}{1}", Prenom, Nom);
        }
    }

    #endregion

    #region Constructeurs

    public UtilisateurLight()
    {
    }

    /// <summary>
    /// The order of the arguments is login, then Nom, then Prenom.
    /// </summary>
    public UtilisateurLight(string pLogin, string pNom, string pPrenom)
    {
        Login = pLogin;
        Nom = pNom;
        Prenom = pPrenom;
    }

    #endregion
}
}
