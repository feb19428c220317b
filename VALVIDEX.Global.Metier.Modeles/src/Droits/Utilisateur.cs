/*
 * Represents an application user with identity, contact details, mail server settings, an external
 * flag and two rights flags, and notifies bound views through ModeleBase.OnPropertyChanged. Each
 * setter raises notifications only when the value actually changes. Derived properties such as
 * NomComplet and Interne are notified alongside the fields they depend on. Two users are equal
 * when their logins are equal, and ==, != and GetHashCode follow that same rule.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.Droits
{
    #region Usings

    using VALVIDEX.Framework.Commun.Modeles;
    #endregion

[Serializable]
public class Utilisateur : ModeleBase, IEquatable<Utilisateur>
{
    #region Champs

    private int _identifiant;
    private string _nom;
    private string _prenom;
    private string _login;
    private string _eMail;
    private string _telephone;
    private bool _estExterne;
    private bool _estValvidex;

    private string _serveurPop;
    private string _serveurSmtp;
    private string _nomDuCompteMessagerie;

    private DateTime? _dateDeSuppression;

    private bool _droitModifProfil;
    private bool _droitISAGIGestionProfil;


    #endregion

    #region Constructeurs

    /// <summary>
    /// DroitISAGIGestionProfil starts true for a new user; every other flag starts false.
    /// </summary>
    public Utilisateur()
    {
        _droitISAGIGestionProfil = true;
    }

    /// <summary>
    /// Copies the fields directly, so no change notification is raised. Every field is copied
    /// except _dateDeSuppression, which stays null.
    /// </summary>
    public Utilisateur(Utilisateur pUtilisateur)
    {
        _identifiant = pUtilisateur._identifiant;
        _nom = pUtilisateur._nom;
        _prenom = pUtilisateur._prenom;
        _login = pUtilisateur._login;
        _eMail = pUtilisateur._eMail;
        _telephone = pUtilisateur._telephone;
        _estExterne = pUtilisateur._estExterne;
        _estValvidex = pUtilisateur._estValvidex;
        _serveurPop = pUtilisateur._serveurPop;
        _serveurSmtp = pUtilisateur._serveurSmtp;
        _nomDuCompteMessagerie = pUtilisateur._nomDuCompteMessagerie;
        _droitModifProfil = pUtilisateur._droitModifProfil;
        _droitISAGIGestionProfil = pUtilisateur._droitISAGIGestionProfil;
    }

    #endregion

    #region Proprietes

    public int Identifiant
    {
        get { return _identifiant; }
        set 
        {
            if (_identifiant != value)
            {
                _identifiant = value;
                OnPropertyChanged("Identifiant");
            }
        }
    }

    public string Nom
    {
        get { return _nom; }
        set
        {
            // Also raises NomComplet, because that property is built from Nom and Prenom.
            if (_nom != value)
            {
                _nom = value;
                OnPropertyChanged("Nom");
                OnPropertyChanged("NomComplet");
            }
        }
    }

    public string Prenom
    {
        get { return _prenom; }
        set
        {
            if (_prenom != value)
            {
                _prenom = value;
                OnPropertyChanged("Prenom");
                OnPropertyChanged("NomComplet");
            }
        }
    }

    /// <summary>
    /// Joins Prenom and Nom with a space when both are present, and otherwise concatenates them. So
    /// P and N give P N, only N gives N, and two nulls give an empty string.
    /// </summary>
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

    public string Login
    {
        get { return _login; }
        set
        {
            if (_login != value)
            {
                _login = value;
                OnPropertyChanged("Login");
            }
        }
    }

    public string EMail
    {
        get { return _eMail; }
        set
        {
            if (_eMail != value)
            {
                _eMail = value;
                OnPropertyChanged("EMail");
            }
        }
    }

    public string Telephone
    {
        get { return _telephone; }
        set 
        {
            if (_telephone != value)
            {
                _telephone = value;
                OnPropertyChanged("Telephone");
            }
        }
    }


    /// <summary>
    /// Also notifies Interne, which is computed from the same field.
    /// </summary>
    public bool Externe
    {
        get { return _estExterne; }
        set 
        {
            if (_estExterne != value)
            {
                _estExterne = value;
                OnPropertyChanged("Externe");
                OnPropertyChanged("Interne");
            }
        }
    }

    /// <summary>
    /// Inverse view of _estExterne with no field of its own. The setter acts when _estExterne
    /// equals the new value, meaning Interne currently differs from it, and then notifies both
    /// Externe and Interne.
    /// </summary>
    public bool Interne
    {
        get { return !(_estExterne); }
        set 
        {
            if (_estExterne == value)
            {
                _estExterne = !value;
                OnPropertyChanged("Externe");
                OnPropertyChanged("Interne");
            }
        }
    }

    public bool VALVIDEX
    {
        get { return _estValvidex; }
        set 
        {
            if (_estValvidex != value)
            {
                _estValvidex = value;
                OnPropertyChanged("VALVIDEX");
            }
        }
    }


    public string ServeurPop
    {
        get { return _serveurPop; }
        set 
        {
            if (_serveurPop != value)
            {
                _serveurPop = value;
                OnPropertyChanged("ServeurPop");
            }
        }
    }

    public string ServeurSmtp
    {
        get { return _serveurSmtp; }
        set 
        {
            if (_serveurSmtp != value)
            {
                _serveurSmtp = value;
                OnPropertyChanged("ServeurSmtp");
            }
        }
    }

    public string NomDuCompteMessagerie
    {
        get { return _nomDuCompteMessagerie; }
        set 
        {
            if (_nomDuCompteMessagerie != value)
            {
                _nomDuCompteMessagerie = value;
                OnPropertyChanged("NomDuCompteMessagerie");
            }
        }
    }

    public DateTime? DateDeSuppression
    {
        get { return _dateDeSuppression; }
        set 
        {
            if (_dateDeSuppression != value)
            {
                _dateDeSuppression = value;
                OnPropertyChanged("DateDeSuppression");
            }
        }
    }

    public bool DroitModifProfil
    {
        get { return _droitModifProfil; }
        set
        {
            if (_droitModifProfil != value)
            {
                _droitModifProfil = value;
                OnPropertyChanged("DroitModifProfil");
            }
        }
    }

    public bool DroitISAGIGestionProfil
    {
        get { return _droitISAGIGestionProfil; }
        set
        {
            if (_droitISAGIGestionProfil != value)
            {
                _droitISAGIGestionProfil = value;
                OnPropertyChanged("DroitISAGIGestionProfil");
            }
        }
    }

    #endregion

    #region Implementation IEquatable

    /// <summary>
    /// Only Login is compared, so two users with the same login but different names or identifiers
    /// are equal, and two null logins are equal.
    /// </summary>
    public bool Equals(Utilisateur other)
    {
        if (other == null)
        {
            return false;
        }

        return (Login == other.Login);
    }

    public override bool Equals(object obj)
    {
        Utilisateur objetUtilisateur = obj as Utilisateur;
        if (objetUtilisateur == null)
        {
            return false;
        }

        return Equals(objetUtilisateur);
    }

    /// <summary>
    /// This hash comes from the login, matching the equality rule.
    /// </summary>
    public override int GetHashCode()
    {
        return (_login == null) ? 0 : _login.GetHashCode();
    }

    /// <summary>
    /// Returns NomComplet, so a user without names prints as an empty string.
    /// </summary>
    public override string ToString()
    {
        return NomComplet;
    }

    /// <summary>
    /// The casts to object compare references and avoid a recursive call into this operator; two
    /// nulls are equal, and one null is not.
    /// </summary>
    public static bool operator ==(Utilisateur pUtil1, Utilisateur pUtil2)
    {
        if (((object)pUtil1 == null) && ((object)pUtil2 == null))
        {
            return true;
        }

        if (((object)pUtil1 == null) || ((object)pUtil2 == null))
        {
            return false;
        }

        return pUtil1.Equals(pUtil2);
    }

    /// <summary>
    /// Negates == with the arguments swapped, which gives the same result because == is symmetric.
    /// </summary>
    public static bool operator !=(Utilisateur pUtil1, Utilisateur pUtil2)
    {
        return !(pUtil2 == pUtil1);
    }

    #endregion
}

}
