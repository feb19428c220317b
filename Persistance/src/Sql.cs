using System;
using System.Configuration;
using System.Data.SqlClient;

/// <summary>
/// Couche objet d'accès à la base SQL Server des statistiques.
/// </summary>
public class Sql
{
    /// <summary>
    /// Clé de configuration (appSettings du fichier de configuration du programme) qui remplace le serveur écrit dans le code.
    /// </summary>
    private const string _cstCleServeur = "Persistance.Serveur";

    public SqlConnection _sqlConnect;

    private string _chaineConnexion;

    /// <summary>
    /// Prépare la chaîne de connexion au serveur et à la base donnés.
    /// </summary>
    public void Initialisation(string pServeur, string pBase, string pUtilisateur, string pMotDePasse)
    {
        ExeConfigurationFileMap fichier = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
        KeyValueConfigurationElement reglage = ConfigurationManager.OpenMappedExeConfiguration(fichier, ConfigurationUserLevel.None).AppSettings.Settings[_cstCleServeur];
        string serveur = reglage == null ? null : reglage.Value;
        SqlConnectionStringBuilder chaine = new SqlConnectionStringBuilder();
        chaine.DataSource = string.IsNullOrEmpty(serveur) ? pServeur : serveur;
        chaine.InitialCatalog = pBase;
        chaine.UserID = pUtilisateur;
        chaine.Password = pMotDePasse;
        _chaineConnexion = chaine.ConnectionString;
    }

    /// <summary>
    /// Ouvre la connexion ; retourne false si le serveur ne répond pas.
    /// </summary>
    public bool Connection()
    {
        try
        {
            _sqlConnect = new SqlConnection(_chaineConnexion);
            _sqlConnect.Open();
            return true;
        }
        catch (Exception)
        {
            _sqlConnect = null;
            return false;
        }
    }

    /// <summary>
    /// Ferme la connexion ouverte.
    /// </summary>
    public void Déconnection()
    {
        if (_sqlConnect != null)
        {
            _sqlConnect.Close();
            _sqlConnect = null;
        }
    }
}
