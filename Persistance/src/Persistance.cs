/*
 * Opens a database connection through an Sql object and records a statistics row with a stored
 * procedure. The destination comes from BaseDestination, set by the constructor or the property,
 * and picks the server settings. Callers call Connexion first, then espace_client_ajouter_Stat,
 * then Deconnexion. The insert returns an empty string on success and a message text otherwise.
 */
using System;
using System.Data;
using System.Data.SqlClient;

public class Persistance
{
    /// <summary>
    /// MINI_APP is the only value, so it is also what BaseDestination holds after the parameterless
    /// constructor.
    /// </summary>
    public enum DestinationConnexion { MINI_APP }

    private SqlDataReader _sqlRdr;
    private Sql sql;

    private string _login;
    private string _mdp;

    public DestinationConnexion BaseDestination { get; set; }

    public Persistance()
    {
        this.Init();
    }
    public Persistance(DestinationConnexion baseDest)
    {
        this.Init();
        this.BaseDestination = baseDest;
    }

    public void Init()
    {
        sql = new Sql();
    }

    /// <summary>
    /// Fonction de connexion à la base
    /// </summary>
    /// <returns>Retourne true si on a réussi à se connecter</returns>
    public Boolean Connexion()
    {
        // Delegates with empty login and password.
        return (Connexion("", ""));
    }

    public Boolean Connexion(string login, string mdp)
    {
        if (login == null)
            login = "";
        if (mdp == null)
            mdp = "";

        _login = login;
        _mdp = mdp;

        // Disconnects before initialising, so a repeated call starts again from a new
        // initialisation.
        sql.Déconnection();

        // For a destination the switch does not handle, no initialisation runs and Connection uses
        // whatever state sql already holds.
        switch (this.BaseDestination)
        {
            //Connection à la base serveur
            case DestinationConnexion.MINI_APP:
                sql.Initialisation("db-server.example", "MINI_APP", "<db-user>", "<db-password>");
                break;
        }
        return sql.Connection();            
    }

    /// <summary>
    /// Envoi la déconnexion à la couche objet Sql
    /// </summary>
    public void Deconnexion()
    {
        sql.Déconnection();
    }

    public string espace_client_ajouter_Stat(Stat stat)
    {
        string msg = "";

        // Only a null connection object is rejected here; a closed connection still reaches
        // ExecuteNonQuery, and the catch returns that error's message.
        if (sql._sqlConnect == null)
            return "Pas de connexion à la base";

        SqlCommand apckset_commande = new SqlCommand();
        apckset_commande.Connection = sql._sqlConnect;
        apckset_commande.CommandType = CommandType.StoredProcedure;
        apckset_commande.CommandText = "dbo.Log_AddStat";
        apckset_commande.Parameters.AddWithValue("@Cabinet", stat.Cabinet);
        apckset_commande.Parameters.AddWithValue("@Licence", stat.Licence);
        apckset_commande.Parameters.AddWithValue("@Societe", stat.Societe);
        apckset_commande.Parameters.AddWithValue("@Certificat", stat.Certificat);
        apckset_commande.Parameters.AddWithValue("@CAT1", stat.Categorie1);
        apckset_commande.Parameters.AddWithValue("@CAT2", stat.Categorie2);
        apckset_commande.Parameters.AddWithValue("@CAT3", stat.Categorie3);
        apckset_commande.Parameters.AddWithValue("@CAT4", stat.Categorie4);
        apckset_commande.Parameters.AddWithValue("@TYPE", stat.Type);
        apckset_commande.Parameters.AddWithValue("@DATE", stat.Date);

        try
        {
            // ExecuteNonQuery returns the rows affected; 0, or -1 when the procedure sets NOCOUNT
            // ON, both give "Pas de ligne."
            if (apckset_commande.ExecuteNonQuery() > 0)
            {
                msg = "";
            }
            else
            {
                msg = "Pas de ligne.";
            }
        }
        catch (Exception ex)
        {
            // Errors come back as text instead of being thrown, so callers must check for a
            // non-empty result.
            msg = ex.Message;
        }
        return msg;
    }
}
