/*
 * Holds the connection settings for one cabinet: its identifier and password, server host and
 * port, connection type, protocol version and a few flags. Several getters derive and cache
 * values. NomComplet builds a Tcp address from server and port, and EstConnecte judges whether a
 * connection is configured. The protocol version is kept both as a Version and as a string, each
 * filled from the other on read or through EcrireProtocole.
 */
using System;
using VALVIDEX.Framework.Commun.Fabrique;

namespace VALVIDEX.Global.Metier.Modeles.Dispatching
{
    #region Usings

    

    #endregion

[Serializable]
public class InfoCabinet
{
    #region Attributs

    private const string _tcpFormat = "Tcp://{0}:{1}";

    private string _nomComplet;

    private bool? _estConnecte;

    private string _serveur;

    private Version _protocoleServeur;

    private string _protocoleServeurChaine;

    #endregion

    #region Proprietes

    /// <summary>
    /// Fills the string from the Version when the string is empty and the version has a non-zero
    /// major number, then keeps it.
    /// </summary>
    public string ProtocoleServeurChaine
    {
        get
        {
            if (string.IsNullOrEmpty(_protocoleServeurChaine) && _protocoleServeur != null && _protocoleServeur.Major != 0)
            {
                _protocoleServeurChaine = _protocoleServeur.ToString();
            }
            return _protocoleServeurChaine;
        }
        set
        {
            _protocoleServeurChaine = value;
        }
    }

    /// <summary>
    /// Re-parses the stored string only when a Version exists with major 0 and a string is present;
    /// new Version throws on text it cannot parse.
    /// </summary>
    public Version ProtocoleServeur
    {
        get
        {
            if (_protocoleServeur != null && _protocoleServeur.Major == 0 && _protocoleServeurChaine != null)
            {
                _protocoleServeur = new Version(_protocoleServeurChaine);
            }
            return _protocoleServeur;
        }
        set
        {
            _protocoleServeur = value;
        }
    }

    /// <summary>
    /// Recomputed only when both IDCabinet and PassCabinet are non-empty, giving true when a server
    /// and a non-zero port are set. Otherwise the last value is returned, which is null if it was
    /// never computed.
    /// </summary>
    public bool? EstConnecte
    {
        get
        {
            if (!string.IsNullOrEmpty(IDCabinet) && !(string.IsNullOrEmpty(PassCabinet)))
            {
                _estConnecte = (!string.IsNullOrEmpty(_serveur) && Port != 0);
            }

            return _estConnecte;
        }
    }

    public bool NumeroSerieAutorise
    {
        get;
        set;
    }

    public string IDCabinet
    {
        get;
        set;
    }

    public string PassCabinet
    {
        get;
        set;
    }

    public string Serveur
    {
        get { return _serveur; }
        set
        {
            _serveur = value;
        }
    }

    public int Port
    {
        get;
        set;
    }

    public string NomComplet
    {
        get
        {
            if (!string.IsNullOrEmpty(_serveur) && Port != 0)
            {
                _nomComplet = string.Format(_tcpFormat, _serveur, Port);
            }

            return _nomComplet;
        }
    }

    public bool SupprimerCGV
    {
        get;
        set;
    }

    public LocalRemotingValeur TypeConnexion
    {
        get;
        set;
    }

    #endregion

    #region Constructeurs

    public InfoCabinet()
    {
    }

    public InfoCabinet(string pIDCabinet, string pPassCabinet)
    {
        IDCabinet = pIDCabinet;
        PassCabinet = pPassCabinet;
        TypeConnexion = LocalRemotingValeur.Remoting;
    }

    public InfoCabinet(LocalRemotingValeur pTypeConnexion)
    {
        TypeConnexion = pTypeConnexion;
    }

    public InfoCabinet(string pIDCabinet, string pPassCabinet, LocalRemotingValeur pTypeConnexion)
    {
        IDCabinet = pIDCabinet;
        PassCabinet = pPassCabinet;

        TypeConnexion = pTypeConnexion;
    }

    public InfoCabinet(string pIDCabinet, string pPassCabinet, string pServeur, int pPort)
    {
        IDCabinet = pIDCabinet;
        PassCabinet = pPassCabinet;

        _serveur = pServeur;
        Port = pPort;

        TypeConnexion = LocalRemotingValeur.Remoting;
    }

    public InfoCabinet(string pIDCabinet, string pPassCabinet, string pServeur, int pPort, LocalRemotingValeur pTypeConnexion)
    {
        IDCabinet = pIDCabinet;
        PassCabinet = pPassCabinet;

        _serveur = pServeur;
        Port = pPort;

        TypeConnexion = pTypeConnexion;
    }

    /// <summary>
    /// Copies the identifiers, server, port, version, connection type and SupprimerCGV, but not
    /// NumeroSerieAutorise or the protocol string.
    /// </summary>
    public InfoCabinet(InfoCabinet pInfoCabinet)
    {
        IDCabinet = pInfoCabinet.IDCabinet;
        PassCabinet = pInfoCabinet.PassCabinet;
        _serveur = pInfoCabinet.Serveur;
        Port = pInfoCabinet.Port;
        ProtocoleServeur = pInfoCabinet.ProtocoleServeur;

        TypeConnexion = pInfoCabinet.TypeConnexion;

        SupprimerCGV = pInfoCabinet.SupprimerCGV;
    }

    #endregion

    #region Methodes Publiques

    public void EcrireProtocole()
    {
        if (ProtocoleServeur != null)
        {
            ProtocoleServeurChaine = ProtocoleServeur.ToString();
        }
    }

    public override string ToString()
    {
        string valeurDeRetour = string.Format("{0}-{1}", IDCabinet, TypeConnexion);

        if (!string.IsNullOrEmpty(IDCabinet))
        {
            if (!string.IsNullOrEmpty(NomComplet))
            {
                valeurDeRetour = string.Format("{0}-{1} {2}", IDCabinet, TypeConnexion, NomComplet);
            }
        }
        else
        {
            valeurDeRetour = string.Format("** IDCabinet {0} **", TypeConnexion);
        }

        return valeurDeRetour;
    }
    #endregion
}

}
