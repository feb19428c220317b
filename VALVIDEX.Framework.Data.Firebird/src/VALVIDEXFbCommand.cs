/*
 * Wraps one FbCommand that is bound to the connection and transaction of a VALVIDEXFbTransaction.
 * Callers set its text, type and parameters through pass-through properties, then execute or
 * prepare it. Each execution method calls LoggerCommande first and then calls straight into
 * FbCommand. None of them catches anything, so driver exceptions reach the caller unchanged, and
 * VALVIDEXFbTransaction is where they get wrapped.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Framework.Data.Firebird
{
  /// <summary>
  /// Classe de gestion des requêtes avec Firebird.
  /// </summary>
  public class VALVIDEXFbCommand : IDisposable
  {
    #region <PROPRIETES>
    /// <summary>
    /// Private, so callers reach the driver command only through the properties and methods below.
    /// </summary>
    private FbCommand Commande { get; set; }

    public string CommandText
    {
      get { return Commande.CommandText; }
      set { Commande.CommandText = value; }
    }

    public CommandType CommandType
    {
      get { return Commande.CommandType; }
      set { Commande.CommandType = value; }
    }

    /// <summary>
    /// Returns the live collection of the single reused FbCommand, so parameters added for one
    /// execution remain for the next unless cleared.
    /// </summary>
    public FbParameterCollection Parameters
    {
      get
      {
        return Commande.Parameters;
      }
    }
    #endregion

    #region <CONSTRUCTOR>
    /// <summary>
    /// Constructeur d'VALVIDEXFbCommand.
    /// </summary>
    /// <param name="pTransaction">Transaction sur laquelle la requête est traitée.</param>
    public VALVIDEXFbCommand(VALVIDEXFbTransaction pTransaction)
    {
      // Needs a transaction whose Connexion is already open and whose Transaction has begun;
      // VALVIDEXFbTransaction.Initialiser creates its command only after both steps.
      Commande = pTransaction.Connexion.CreateCommand();
      // Binding the transaction makes every execution run inside the wrapper's transaction, which
      // is what its CommitRetaining and RollbackRetaining calls act on.
      Commande.Transaction = pTransaction.Transaction;
    } 
    #endregion

    #region <METHODS
    public int ExecuteNonQuery()
    {
      LoggerCommande(Commande);
      return Commande.ExecuteNonQuery();
    }

    public object ExecuteScalar()
    {
      LoggerCommande(Commande);
      return Commande.ExecuteScalar();
    }

    /// <summary>
    /// The returned reader is not tracked here, so the caller must close or dispose it.
    /// </summary>
    public FbDataReader ExecuteReader()
    {
      LoggerCommande(Commande);
      return Commande.ExecuteReader();
    }

    public FbDataReader ExecuteReader(CommandBehavior pCommandeBeavior)
    {
      LoggerCommande(Commande);
      return Commande.ExecuteReader(pCommandeBeavior);
    }

    public void Prepare()
    {
      LoggerCommande(Commande);
      Commande.Prepare();
    }

    private void LoggerCommande(FbCommand pCommande)
    {

    }

    /// <summary>
    /// Disposes only the underlying FbCommand; the connection and transaction belong to
    /// VALVIDEXFbTransaction and stay open.
    /// </summary>
    public void Dispose()
    {
      Commande.Dispose();
    } 
    #endregion
  }
}
