/*
 * Runs the inherited Firebird provider's checks and operations against a database picked per call.
 * Each public method first fills the connection-string template kept at construction with the
 * caller's parameter, then hands the remaining arguments to the inherited overload. The inherited
 * ChaineDeConnexion property is shared state that each call overwrites. It therefore keeps the
 * last formatted value after the call returns, and InitialiserChaineDeConnexion must run before
 * each delegation.
 */
using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Data.Contrats;
using System.Reflection;
using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Framework.Data.Firebird
{
  public class FirebirdDataDistantProvider : FirebirdDataProvider, IDataDistantContratBase
  {
    /// <summary>
    /// Set once in the constructor and never reassigned, so every call formats the same template
    /// and not the string produced by an earlier call.
    /// </summary>
    private readonly string _modeleChaineDeConnexion;

    public FirebirdDataDistantProvider(string pChaineDeConnexion)
      : base(pChaineDeConnexion)
    {
      // Reads the property as the base constructor set it, not the raw argument, so the template
      // is whatever the base class stored.
      _modeleChaineDeConnexion = ChaineDeConnexion;
    }

    public bool TestConnexion(string pParametreConnexion)
    {
      InitialiserChaineDeConnexion(pParametreConnexion);
      // This class has no parameterless TestConnexion, so the call binds to the inherited overload
      // and does not recurse; the same holds for each two-step method below.
      return TestConnexion();
    }

    public bool TableExiste(string pParametreConnexion, string pNomTable)
    {
      InitialiserChaineDeConnexion(pParametreConnexion);
      return TableExiste(pNomTable);
    }

    public bool GenerateurExiste(string pParametreConnexion, string pNomGenerateur)
    {
      InitialiserChaineDeConnexion(pParametreConnexion);
      return GenerateurExiste(pNomGenerateur);
    }

    public bool DeclencheurExiste(string pParametreConnexion, string pNomDeclencheur)
    {
      InitialiserChaineDeConnexion(pParametreConnexion);
      return DeclencheurExiste(pNomDeclencheur);
    }

    public bool ChampExiste(string pParametreConnexion, string pNomTable, string pNomChamp)
    {
      InitialiserChaineDeConnexion(pParametreConnexion);
      return ChampExiste(pNomTable, pNomChamp);
    }

    public bool IndexExiste(string pParametreConnexion, string pNomTable, string pNomIndex)
    {
      InitialiserChaineDeConnexion(pParametreConnexion);
      return IndexExiste(pNomTable, pNomIndex);
    }

    public bool ProcedureExiste(string pParametreConnexion, string pNomProcedure)
    {
      InitialiserChaineDeConnexion(pParametreConnexion);
      return ProcedureExiste(pNomProcedure);
    }

    public bool VueExiste(string pParametreConnexion, string pNomVue)
    {
      InitialiserChaineDeConnexion(pParametreConnexion);
      return VueExiste(pNomVue);
    }

    public bool ExceptionExiste(string pParametreConnexion, string pNomException)
    {
      InitialiserChaineDeConnexion(pParametreConnexion);
      return ExceptionExiste(pNomException);
    }

    public List<string> ListeChampsTable(string pParametreConnexion, string pNomTable)
    {
      InitialiserChaineDeConnexion(pParametreConnexion);
      return ListeChampsTable(pNomTable);
    }

    public bool InitialiserBaseDeDonneesDistante(string pParametreConnexion)
    {
      InitialiserChaineDeConnexion(pParametreConnexion);
      // Passes the freshly formatted ChaineDeConnexion explicitly, while the Assembly overload
      // below depends only on the property having just been set.
      return this.InitialiserBaseDeDonnees(this.ChaineDeConnexion);
    }

    public bool InitialiserBaseDeDonneesDistante(string pParametreConnexion, Assembly pAssembly)
    {
      InitialiserChaineDeConnexion(pParametreConnexion);
      // InitialiserBaseDeDonneesAssembly takes no connection string, so it works only because the
      // line above has already updated ChaineDeConnexion.
      return this.InitialiserBaseDeDonneesAssembly(pAssembly);
    }

    public Version LireVersion(string pParametreConnexion, string pNomGroupeMigration)
    {
      InitialiserChaineDeConnexion(pParametreConnexion);
      return LireVersion(pNomGroupeMigration);
    }

    public void SupprimerProceduresStockees(string pParametreConnexion)
    {
      // The log entry is written before the connection string is switched.
      Loggers.Default.Info("FirebirdDataDistantProvider.SupprimerProceduresStockees");
      InitialiserChaineDeConnexion(pParametreConnexion);
      this.SupprimerProceduresStockees();
    }

    public void EnregistrerNumeroVersion(string pParametreConnexion, string pNomGroupeMigration, Version pVersion)
    {
      InitialiserChaineDeConnexion(pParametreConnexion);
      this.EnregistrerNumeroVersion(pNomGroupeMigration, pVersion);
    }

    /// <summary>
    /// ChaineDeConnexion is used as a format string and the parameter fills its placeholder, e.g.
    /// "database={0}" with "srv:db.fdb" gives "database=srv:db.fdb". The template given at
    /// construction is kept, so each call with another parameter formats it afresh.
    /// </summary>
    private void InitialiserChaineDeConnexion(string pParametreConnexion)
    {
      // A null or empty parameter leaves ChaineDeConnexion unchanged, so it may still hold a
      // string formatted by an earlier call rather than the template.
      if (!String.IsNullOrEmpty(pParametreConnexion))
      {
        ChaineDeConnexion = String.Format(_modeleChaineDeConnexion, pParametreConnexion);
      }
    }
  }
}
