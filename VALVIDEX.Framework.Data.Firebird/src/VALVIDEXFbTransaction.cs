/*
 * Owns one Firebird connection, one transaction and a default command, all opened in the
 * constructor. ExecuteNonQuery and ExecuteScalar run a command, then call CommitRetaining on
 * success or RollbackRetaining on failure. Either way the transaction context stays usable for the
 * next statement. Failures are logged twice and rethrown as VALVIDEXFrameworkException. Dispose
 * closes the chain in order: command, final commit (with rollback if the commit fails),
 * transaction, then connection.
 */
using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;
using FirebirdSql.Data.FirebirdClient;

namespace VALVIDEX.Framework.Data.Firebird
{
  public class VALVIDEXFbTransaction: IDisposable
  {
    #region <ATTRIBUTS>
    /// <summary>
    /// Static, so every instance shares the list that ListeProceduresNonTrace builds lazily.
    /// </summary>
    private static List<string> _listeProceduresNonTrace = null;
    #endregion

    #region <PROPERTIES>
    public string ChaineDeConnexion { get; set; }
    /// <summary>
    /// The one-argument constructor leaves this unset, so Initialiser passes the property's default
    /// value to BeginTransaction.
    /// </summary>
    public FbTransactionOptions OptionsTransaction { get; set; }
    public FbTransaction Transaction { get; set; }
    public FbConnection Connexion { get; set; }
    /// <summary>
    /// Default command used by the parameterless ExecuteNonQuery, ExecuteScalar and Prepare, and
    /// disposed first in Dispose.
    /// </summary>
    public VALVIDEXFbCommand Commande { get; set; }
    #endregion

    #region <CONSTRUCTORS>
    /// <summary>
    /// Opens the connection and starts the transaction at once, so a failure here surfaces as
    /// VALVIDEXFrameworkException from the constructor.
    /// </summary>
    public VALVIDEXFbTransaction(string pChaineConnexion)
    {
      this.ChaineDeConnexion = pChaineConnexion;
      this.Initialiser();
    }

    public VALVIDEXFbTransaction(string pChaineConnexion, FbTransactionOptions pOptionsTransaction)
    {
      this.ChaineDeConnexion = pChaineConnexion;
      // Must be assigned before Initialiser, because BeginTransaction reads it there.
      this.OptionsTransaction = pOptionsTransaction;
      this.Initialiser();
    }
    #endregion

    #region <METHODS>
    private void Initialiser()
    {
      try
      {
        this.Connexion = new FbConnection(this.ChaineDeConnexion);
        this.Connexion.Open();
        this.Transaction = this.Connexion.BeginTransaction(this.OptionsTransaction);

        // Created last because the VALVIDEXFbCommand constructor reads both Connexion and
        // Transaction from this object.
        Commande = new VALVIDEXFbCommand(this);
      }
      catch (Exception ex)
      {
        Loggers.Default.Error(ex, "VALVIDEXFbTransaction.Initialiser()");
        throw new VALVIDEXFrameworkException("VALVIDEXFbTransaction.Initialiser()", ex);
      }
    }

    private FbCommand GetCommande()
    {
      FbCommand command = null;
      try
      {
        // Reaches the connection through Transaction.Connection rather than Connexion, and binds
        // the new command to the same transaction.
        command = this.Transaction.Connection.CreateCommand();
        command.Transaction = this.Transaction;
      }
      catch (Exception ex)
      {
        Loggers.Default.Error(ex, "VALVIDEXFbTransaction.GetCommade()");
        throw new VALVIDEXFrameworkException("VALVIDEXFbTransaction.GetCommade", ex);
      }
      return command;
    }

    /// <summary>
    /// Private and called only from Dispose; a failed commit is rolled back inside a TraceFonction
    /// scope, then wrapped by the outer catch.
    /// </summary>
    private void Commit()
    {
      try
      {
        try
        {
          this.Transaction.Commit();
        }
        catch (Exception ex)
        {
          using (new TraceFonction(TraceFonctionValeur.Erreur))
          {
            this.Transaction.Rollback();
            Loggers.Default.Error(ex, "Rollback VALVIDEXFbTransaction.Commit()");
          }
          throw ex;
        }
      }
      catch (Exception ex)
      {
        Loggers.Default.Error(ex, "VALVIDEXFbTransaction.Commit()");
        throw new VALVIDEXFrameworkException("VALVIDEXFbTransaction.Commit()", ex);
      }
    }

    public int ExecuteNonQuery()
    {
      return this.ExecuteNonQuery(this.Commande);
    }

    public int ExecuteNonQuery(VALVIDEXFbCommand pCommande)
    {
      int retour = -1;
      try
      {
        try
        {
          // Because this check sits inside the inner try, a null command also triggers
          // RollbackRetaining before the exception is wrapped.
          if (pCommande == null)
            throw new ArgumentNullException("VALVIDEXFbTransaction.ExecuteNonQuery(pCommand)");
          retour = pCommande.ExecuteNonQuery();
          // Commits this statement's work at once while keeping the transaction context open, so
          // the same Transaction and Commande can run further statements.
          this.Transaction.CommitRetaining();
        }
        catch (Exception ex)
        {
          // Undoes work done since the last retaining commit, which after the line above is only
          // the failed statement.
          this.Transaction.RollbackRetaining();
          Loggers.Default.Error(ex, "Rollback VALVIDEXFbTransaction.Commit()");
          throw ex;
        }
      }
      catch (Exception ex)
      {
        Loggers.Default.Error(ex, "VALVIDEXFbTransaction.ExecuteNonQuery(VALVIDEXFbCommand)");
        throw new VALVIDEXFrameworkException("VALVIDEXFbTransaction.ExecuteNonQuery(VALVIDEXFbCommand)", ex);
      }
      return retour;
    }

    public object ExecuteScalar()
    {
      return this.ExecuteScalar(this.Commande);
    }

    public object ExecuteScalar(VALVIDEXFbCommand pCommande)
    {
      object retour = null;
      try
      {
        // Unlike ExecuteNonQuery, this check sits outside the inner try, so a null command is
        // wrapped without any RollbackRetaining call.
        if (pCommande == null)
          throw new ArgumentNullException("VALVIDEXFbTransaction.ExecuteScalar(pCommand)");

        try
        {
          retour = pCommande.ExecuteScalar();
          this.Transaction.CommitRetaining();
        }
        catch (Exception ex)
        {
          this.Transaction.RollbackRetaining();
          Loggers.Default.Error(ex, "Rollback VALVIDEXFbTransaction.Commit()");
          throw ex;
        }
      }
      catch (Exception ex)
      {
        Loggers.Default.Error(ex, "VALVIDEXFbTransaction.ExecuteScalar(VALVIDEXFbCommand)");
        throw new VALVIDEXFrameworkException("VALVIDEXFbTransaction.ExecuteScalar(VALVIDEXFbCommand)", ex);
      }
      return retour;
    }

    private void LoggerCommande(VALVIDEXFbCommand pCommande)
    {

    }

    public void Prepare()
    {
      Prepare(Commande);
    }

    public void Prepare(VALVIDEXFbCommand pCommande)
    {
      try
      {
        if (pCommande == null)
          throw new ArgumentNullException("VALVIDEXFbTransaction.Prepare(VALVIDEXFbCommand)");

        // No commit or rollback follows, since preparing changes no data; errors are only logged
        // and wrapped.
        pCommande.Prepare();
      }
      catch (Exception ex)
      {
        Loggers.Default.Error(ex, "VALVIDEXFbTransaction.Prepare(VALVIDEXFbCommand)");
        throw new VALVIDEXFrameworkException("VALVIDEXFbTransaction.Prepare(VALVIDEXFbCommand)", ex);
      }
    }

    public void Dispose()
    {
      try
      {
        // The command goes first, and the final Commit then makes durable anything not yet covered
        // by a retaining commit before the transaction and connection are released.
        this.Commande.Dispose();
        this.Commit();
        this.Transaction.Dispose();
        this.Connexion.Dispose();
      }
      catch (Exception ex)
      {
        Loggers.Default.Error(ex, "VALVIDEXFbTransaction.Dispose()");
        throw new VALVIDEXFrameworkException("VALVIDEXFbTransaction.Dispose()", ex);
      }
    }
    #endregion

    #region <PROPERTIES>
    private static List<string> ListeProceduresNonTrace
    {
      get
      {
        // Built on first access with two procedure names and then reused by every later access in
        // the process.
        if (_listeProceduresNonTrace == null)
        {
          _listeProceduresNonTrace = new List<string>();
          _listeProceduresNonTrace.Add("WF_INDEX_AAJOUTER");
          _listeProceduresNonTrace.Add("WF_SELECT_FIRST_DOC_OCR");
        }
        return _listeProceduresNonTrace;
      }
    } 
    #endregion
  }
}
