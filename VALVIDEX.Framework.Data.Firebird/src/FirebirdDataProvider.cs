/*
 * Keeps a Firebird database in shape for derived data providers. It checks that the server
 * answers, builds missing schema objects from SQL scripts embedded in an assembly, and offers
 * catalog lookups, version records and a few maintenance operations. The constructor tests the
 * connection once per process through the static EstConnecte, then calls InitialiserBaseDeDonnees
 * once per object kind. That method reads an XML index resource and, for each listed object, asks
 * the matching ...Existe method whether the catalog already holds it. LireCommandesXml and
 * DonnerCommandesDuFichier split the scripts of missing objects into commands, and all queued
 * commands run in one transaction. Each existence check has three overloads (own connection,
 * caller's connection, caller's connection and command), and the first two delegate to the third.
 * Failures are logged and rethrown wrapped in a data exception.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Xml;

using VALVIDEX.Framework.Supervision;
using VALVIDEX.Framework.Data.Contrats;
using VALVIDEX.Framework.Data.Modeles;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Framework.Supervision.Diagnostics;

using FirebirdSql.Data.FirebirdClient;

namespace VALVIDEX.Framework.Data.Firebird
{
    /// <summary>
    /// Classe de base pour la gestion des données stockées dans une base de donnée Firebird
    /// </summary>
    /// <remarks>
    /// <para>Numéros des séries d'erreurs gérées par cette classe :</para>
    /// <para> - {LogSerie50101 VALVIDEX.Framework.Data.FirebirdDataProvider : Erreurs de la forme "VALVIDEXDataException(FirebirdDataProvider.{Méthode}), Exception"}</para>
    /// </remarks>
    public abstract class FirebirdDataProvider : MarshalByRefObject, IDataContratBase, IDataContratInitialisation, IEnumerable
    {
        #region Enum
        /// <summary>
        /// Valeurs des type d'un champ de la table RDB$FIELDS
        /// </summary>
        /// <remarks>
        /// <para>
        /// https://www.firebirdsql.org/file/documentation/drivers_documentation/dotnet/FirebirdClientDocumentation/html/cf3899a6-9a5f-2524-9ddc-ba14fda458b4.htm
        /// </para>
        /// </remarks>
        private enum RDB_FIELD_TYPE_VALEUR
        {
            SMALLINT = 7,

            INTEGER = 8,

            QUAD = 9,

            FLOAT = 10,

            D_FLOAT = 11,

            DATE = 12,

            TIME = 13,

            /// <summary>
            /// CHAR()
            /// </summary>
            CHAR = 14,

            INT64 = 16,

            DOUBLE = 27,

            TIMESTAMP = 35,

            /// <summary>
            /// VARCHAR()
            /// </summary>
            VARCHAR = 37,

            CSTRING = 40,

            BLOB = 261,
        }
        #endregion

        #region Private
        /// <summary>
        /// Identifier last recorded by BaseDeDonneesDossiersEstInitialisee. It is per instance,
        /// unlike the static flags.
        /// </summary>
        private string _baseDeDonneesInitialisee;
        /// <summary>
        /// Static, so it is shared by every provider in the process. It is set to true once the
        /// constructor has updated the schema.
        /// </summary>
        private static bool? _estInitialise = null;

        /// <summary>
        /// Signature shared by the single-string overloads of DomaineExiste, ExceptionExiste,
        /// GenerateurExiste, TableExiste, DeclencheurExiste and ProcedureExiste. This lets
        /// InitialiserBaseDeDonnees pass them as method groups to LireCommandesXml, which calls the
        /// one it receives with the object name read from the XML index.
        /// </summary>
        private delegate bool _EstCeQueCaExiste(string pNom);
        #endregion

        #region Propriétés
        /// <summary>
        /// Exposes the process-wide flag with a public setter. A null value means no constructor in
        /// this process has finished the schema update, for example because the connection test
        /// failed or a script threw.
        /// </summary>
        public static bool? EstInitialise
        {
            get { return _estInitialise; }
            set { _estInitialise = value; }
        }

        /// <summary>
        /// Null until the first constructor runs, then holds that constructor's connection test
        /// result for the whole process. Setting it back to null from outside makes the next
        /// constructor run the test again, with its retry delay of up to about five minutes.
        /// </summary>
        public static bool? EstConnecte { get; set; }
        #endregion

        /// <summary>
        /// Tests the server connection only once per process, since EstConnecte is static. After
        /// that, every instance reuses the stored result. Domains, generators, tables and
        /// procedures are then created in that order, so each step can depend on the objects
        /// created before it. Exceptions and triggers are not part of this sequence.
        /// </summary>
        public FirebirdDataProvider(string pChaineDeConnexion)
            : base()
        {
            // Stored before the connection test and the schema update because both read
            // _chaineDeConnexion rather than taking the string as an argument.
            _chaineDeConnexion = pChaineDeConnexion;
            
            // Tester la connexion uniquement lors de l'initialisation
            Assembly aAssembly = Assembly.GetExecutingAssembly();
            // If the first test fails, EstConnecte stays false for the life of the process, and
            // later instances skip both the retry and the schema update.
            if (!EstConnecte.HasValue)
            {
                // When the server does not answer, this call blocks the constructing thread for
                // the whole retry period before returning false.
                EstConnecte = TesterConnexionFirebird(aAssembly, DataInitialisationValeur.Tous);
            }

            // Lorsque la connexion est ok
            if (EstConnecte.Value)
            {
                // Mettre à jour la structure de la base de données
                InitialiserBaseDeDonnees(aAssembly, DataInitialisationValeur.Domaines);
                // aAssembly comes from GetExecutingAssembly, which returns the assembly holding
                // this base class, so these scripts are read from that assembly even when a
                // derived provider lives elsewhere. Each call opens its own connection and commits
                // on its own. If a later kind fails, the objects committed by earlier calls stay
                // in place, and the wrapped exception leaves the constructor with EstInitialise
                // unchanged.
                InitialiserBaseDeDonnees(aAssembly, DataInitialisationValeur.Générateurs);
                InitialiserBaseDeDonnees(aAssembly, DataInitialisationValeur.Tables);
                InitialiserBaseDeDonnees(aAssembly, DataInitialisationValeur.Procédures_stockées);
                // Reached only when all four passes returned without throwing.
                EstInitialise = true;
            }
        }

        #region Méthodes générales de gestion de la base de données
        /// <summary>
        /// Read directly by the existence checks, the initialisation and the listing methods.
        /// LireVersion, EnregistrerNumeroVersion and the maintenance methods go through the
        /// property instead, but both paths yield the same value.
        /// </summary>
        private string _chaineDeConnexion;
        /// <summary>
        /// The protected setter is used by InitialiserBaseDeDonnees(string, Assembly), so every
        /// later call on the same instance targets the new database.
        /// </summary>
        public string ChaineDeConnexion
        {
            get { return _chaineDeConnexion; }
            protected set { _chaineDeConnexion = value; }
        }
        #region MarshalByRefObject



        #endregion

        #region IDataContratBase

        /// <summary>
        /// Converts any failure into false. TableExiste logs and throws a wrapped exception, which
        /// is caught here, logged once more and swallowed.
        /// </summary>
        public bool TestConnexion()
        {
            bool aRetour = false;

            try
            {
                // Any query succeeds when the server is reachable, whether or not a table called
                // "test" exists. Only exceptions mark the connection as failed.
                TableExiste("test");
                // Reached only when the catalog query executed. The count it returned is
                // discarded.
                aRetour = true;
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.TestConnexion()");
            }

            return aRetour;
        }

        /// <summary>
        /// Opens a fresh connection for this single lookup. The three-argument overload opens it,
        /// and disposing the using block closes it again, so nothing stays open after the call.
        /// </summary>
        public bool TableExiste(string pNomTable)
        {
            bool aRetour = false;

            try
            {
                using (FbConnection aConnexion = new FbConnection(_chaineDeConnexion))
                using (FbCommand aCommande = aConnexion.CreateCommand())
                {
                    aRetour = TableExiste(aConnexion, aCommande, pNomTable);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.TableExiste({0})", pNomTable);

                // The three-argument overload has already logged and wrapped the error, so a
                // failure here appears twice in the log and arrives wrapped twice.
                throw new VALVIDEXDataException("FirebirdDataProvider.TableExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Reuses the caller's connection but creates and disposes its own command. The connection
        /// is opened if needed and left open for the caller to close.
        /// </summary>
        public bool TableExiste(System.Data.Common.DbConnection pConnexion, string pNomTable)
        {
            bool aRetour = false;

            try
            {
                // The cast throws when the connection is not a Firebird connection. That exception
                // is caught below and wrapped like a query failure.
                using (FbCommand aCommande = (FbCommand)pConnexion.CreateCommand())
                {
                    aRetour = TableExiste(pConnexion, aCommande, pNomTable);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.TableExiste(DbConnection, {0})", pNomTable);

                throw new VALVIDEXDataException("FirebirdDataProvider.TableExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Counts matching rows in the system table RDB$RELATIONS. The name is passed as CHAR(31),
        /// so it must be given exactly as stored in the catalog, which is normally upper case for
        /// unquoted identifiers. The caller's command text and parameters are overwritten. The
        /// connection is opened here if it is not already open, and it is not closed here.
        /// </summary>
        public bool TableExiste(System.Data.Common.DbConnection pConnexion, System.Data.Common.DbCommand pCommande, string pNomTable)
        {
            bool aRetour = false;

            try
            {        
                (pCommande as FbCommand).CommandText = "SELECT COUNT(RDB$RELATION_NAME) FROM RDB$RELATIONS WHERE RDB$RELATION_NAME=@NOM";
                (pCommande as FbCommand).CommandType = CommandType.Text;

                // When the caller's command is not an FbCommand, the as-cast yields null and the
                // assignments above fail with a null reference, which the catch wraps.
                FbCommand aCommande = ((pCommande as FbCommand));

                // The command may come from the caller with parameters left by an earlier lookup.
                // Clearing them before adding @NOM keeps a single parameter of that name on the
                // command.
                aCommande.Parameters.Clear();
                // Sent as CHAR(31). The catalog name column is also CHAR, so SQL blank padding
                // lets a short name such as "CLIENTS" match the padded stored value.
                aCommande.Parameters.Add("@NOM", FbDbType.Char, 31).Value = pNomTable;

                // Any state other than Open, including Closed, leads to an Open call. The method
                // never closes the connection, so the wrapper overloads rely on their using blocks
                // for that.
                if (pConnexion.State != ConnectionState.Open)
                {
                    pConnexion.Open();
                }

                // COUNT is a BIGINT in dialect 3 and is converted to an int. Any nonzero count means the object exists.
                aRetour = (Convert.ToInt32(aCommande.ExecuteScalar()) != 0);                                                
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.TableExiste(DbConnection, DbCommand, {0})", pNomTable);

                throw new VALVIDEXDataException("FirebirdDataProvider.TableExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Same three-step delegation as TableExiste, applied to generators. It is used as the
        /// existence check for Generateur nodes of the XML index.
        /// </summary>
        public bool GenerateurExiste(string pNomGenerateur)
        {
            bool aRetour = false;

            try
            {
                using (FbConnection aConnexion = new FbConnection(_chaineDeConnexion))
                using (FbCommand aCommande = aConnexion.CreateCommand())
                {
                    // The connection created above is opened inside the called overload and closed
                    // when the using block disposes it.
                    aRetour = GenerateurExiste(aConnexion, aCommande, pNomGenerateur);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.GenerateurExiste({0})", pNomGenerateur);

                throw new VALVIDEXDataException("FirebirdDataProvider.GenerateurExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Caller-supplied connection, private command. The connection is opened on demand and left
        /// open.
        /// </summary>
        public bool GenerateurExiste(System.Data.Common.DbConnection pConnexion, string pNomGenerateur)
        {
            bool aRetour = false;

            try
            {
                using (FbCommand aCommande = (FbCommand)pConnexion.CreateCommand())
                {
                    aRetour = GenerateurExiste(pConnexion, aCommande, pNomGenerateur);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.GenerateurExiste(DbConnection, {0})", pNomGenerateur);

                throw new VALVIDEXDataException("FirebirdDataProvider.GenerateurExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// RDB$GENERATORS holds the generators (sequences) of the database. The name must match the
        /// stored, normally upper-case, form.
        /// </summary>
        public bool GenerateurExiste(System.Data.Common.DbConnection pConnexion, System.Data.Common.DbCommand pCommande, string pNomGenerateur)
        {
            bool aRetour = false;

            try
            {
                (pCommande as FbCommand).CommandText = "SELECT COUNT(RDB$GENERATOR_NAME) FROM RDB$GENERATORS WHERE RDB$GENERATOR_NAME=@NOM";
                (pCommande as FbCommand).CommandType = CommandType.Text;

                FbCommand aCommande = ((pCommande as FbCommand));

                // Cleared so that a command reused across lookups does not accumulate several @NOM
                // parameters.
                aCommande.Parameters.Clear();
                aCommande.Parameters.Add("@NOM", FbDbType.Char, 31).Value = pNomGenerateur;

                if (pConnexion.State != ConnectionState.Open)
                {
                    pConnexion.Open();
                }

                // A count of zero gives false and any positive count gives true. The COUNT result
                // is never null, so Convert.ToInt32 always has a number to convert.
                aRetour = (Convert.ToInt32(aCommande.ExecuteScalar()) != 0);
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.GenerateurExiste(DbConnection, DbCommand, {0})", pNomGenerateur);

                throw new VALVIDEXDataException("FirebirdDataProvider.GenerateurExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Existence check for Trigger nodes of the XML index. It opens its own connection through
        /// the three-argument overload, which this using block then closes.
        /// </summary>
        public bool DeclencheurExiste(string pNomDeclencheur)
        {
            bool aRetour = false;

            try
            {
                using (FbConnection aConnexion = new FbConnection(_chaineDeConnexion))
                using (FbCommand aCommande = aConnexion.CreateCommand())
                {
                    aRetour = DeclencheurExiste(aConnexion, aCommande, pNomDeclencheur);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.DeclencheurExiste({0})", pNomDeclencheur);

                throw new VALVIDEXDataException("FirebirdDataProvider.DeclencheurExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Lets a caller run several trigger lookups on one open connection while a new command is
        /// created and disposed for each call.
        /// </summary>
        public bool DeclencheurExiste(System.Data.Common.DbConnection pConnexion, string pNomDeclencheur)
        {
            bool aRetour = false;

            try
            {
                using (FbCommand aCommande = (FbCommand)pConnexion.CreateCommand())
                {
                    aRetour = DeclencheurExiste(pConnexion, aCommande, pNomDeclencheur);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.DeclencheurExiste(DbConnection, {0})", pNomDeclencheur);

                throw new VALVIDEXDataException("FirebirdDataProvider.DeclencheurExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// The lookup covers every row of RDB$TRIGGERS, including system triggers, and is not
        /// restricted to a table. The name alone decides the result.
        /// </summary>
        public bool DeclencheurExiste(System.Data.Common.DbConnection pConnexion, System.Data.Common.DbCommand pCommande, string pNomDeclencheur)
        {
            bool aRetour = false;

            try
            {
                (pCommande as FbCommand).CommandText = "SELECT COUNT(RDB$TRIGGER_NAME) FROM RDB$TRIGGERS WHERE RDB$TRIGGER_NAME=@NOM";
                (pCommande as FbCommand).CommandType = CommandType.Text;

                FbCommand aCommande = ((pCommande as FbCommand));

                // Removes parameters left on a reused command so that the single @NOM parameter
                // added next is the one bound to the query.
                aCommande.Parameters.Clear();
                aCommande.Parameters.Add("@NOM", FbDbType.Char, 31).Value = pNomDeclencheur;

                if (pConnexion.State != ConnectionState.Open)
                {
                    pConnexion.Open();
                }

                aRetour = (Convert.ToInt32(aCommande.ExecuteScalar()) != 0);
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.DeclencheurExiste(DbConnection, DbCommand, {0})", pNomDeclencheur);

                throw new VALVIDEXDataException("FirebirdDataProvider.DeclencheurExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Column lookup with its own connection. Both names go to the three-argument overload, and
        /// a failure there is logged again here before being rewrapped.
        /// </summary>
        public bool ChampExiste(string pNomTable, string pNomChamp)
        {
            bool aRetour = false;

            try
            {
                using (FbConnection aConnexion = new FbConnection(_chaineDeConnexion))
                using (FbCommand aCommande = aConnexion.CreateCommand())
                {
                    aRetour = ChampExiste(aConnexion, aCommande, pNomTable, pNomChamp);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.ChampExiste({0}, {1})", pNomTable, pNomChamp);

                throw new VALVIDEXDataException("FirebirdDataProvider.ChampExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Caller's connection, private command. The connection is opened on demand and not closed.
        /// </summary>
        public bool ChampExiste(System.Data.Common.DbConnection pConnexion, string pNomTable, string pNomChamp)
        {
            bool aRetour = false;

            try
            {
                using (FbCommand aCommande = (FbCommand)pConnexion.CreateCommand())
                {
                    aRetour = ChampExiste(pConnexion, aCommande, pNomTable, pNomChamp);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.ChampExiste(DbConnection, {0}, {1})", pNomTable, pNomChamp);

                throw new VALVIDEXDataException("FirebirdDataProvider.ChampExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Both conditions must hold, so a column of the same name in another table does not count.
        /// The table and column names are compared in their stored form, usually upper case.
        /// </summary>
        public bool ChampExiste(System.Data.Common.DbConnection pConnexion, System.Data.Common.DbCommand pCommande, string pNomTable, string pNomChamp)
        {
            bool aRetour = false;

            try
            {
                (pCommande as FbCommand).CommandText = "SELECT COUNT(RDB$RELATION_NAME) FROM RDB$RELATION_FIELDS WHERE (RDB$RELATION_NAME=@NOM_TABLE) AND (RDB$FIELD_NAME=@NOM_CHAMP)";
                (pCommande as FbCommand).CommandType = CommandType.Text;

                FbCommand aCommande = ((pCommande as FbCommand));

                aCommande.Parameters.Clear();
                // Parameters are added in the same order as they appear in the SQL text, table
                // first, then column.
                aCommande.Parameters.Add("@NOM_TABLE", FbDbType.Char, 31).Value = pNomTable;
                aCommande.Parameters.Add("@NOM_CHAMP", FbDbType.Char, 31).Value = pNomChamp;

                if (pConnexion.State != ConnectionState.Open)
                {
                    pConnexion.Open();
                }

                aRetour = (Convert.ToInt32(aCommande.ExecuteScalar()) != 0);
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.ChampExiste(DbConnection, DbCommand, {0}, {1})", pNomTable, pNomChamp);

                throw new VALVIDEXDataException("FirebirdDataProvider.ChampExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Index lookup with its own short-lived connection, delegating to the three-argument
        /// overload.
        /// </summary>
        public bool IndexExiste(string pNomTable, string pNomIndex)
        {
            bool aRetour = false;

            try
            {
                using (FbConnection aConnexion = new FbConnection(_chaineDeConnexion))
                using (FbCommand aCommande = aConnexion.CreateCommand())
                {
                    aRetour = IndexExiste(aConnexion, aCommande, pNomTable, pNomIndex);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.IndexExiste({0}, {1})", pNomTable, pNomIndex);

                throw new VALVIDEXDataException("FirebirdDataProvider.IndexExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Caller's connection, private command, for index checks run alongside other catalog
        /// queries.
        /// </summary>
        public bool IndexExiste(System.Data.Common.DbConnection pConnexion, string pNomTable, string pNomIndex)
        {
            bool aRetour = false;

            try
            {
                using (FbCommand aCommande = (FbCommand)pConnexion.CreateCommand())
                {
                    aRetour = IndexExiste(pConnexion, aCommande, pNomTable, pNomIndex);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.IndexExiste(DbConnection, {0}, {1})", pNomTable, pNomIndex);

                throw new VALVIDEXDataException("FirebirdDataProvider.IndexExiste", aEx);
            }

            return aRetour;
        }


        /// <summary>
        /// Requires the index to belong to the given table. An index with that name that sits on
        /// another table, or a table name given in a different case, yields false.
        /// </summary>
        public bool IndexExiste(System.Data.Common.DbConnection pConnexion, System.Data.Common.DbCommand pCommande, string pNomTable, string pNomIndex)
        {
            bool aRetour = false;

            try
            {
                (pCommande as FbCommand).CommandText = "SELECT COUNT(RDB$INDEX_NAME) FROM RDB$INDICES WHERE (RDB$INDEX_NAME=@NOM_INDEX) AND (RDB$RELATION_NAME=@NOM_TABLE)";
                (pCommande as FbCommand).CommandType = CommandType.Text;

                FbCommand aCommande = ((pCommande as FbCommand));

                aCommande.Parameters.Clear();
                // The parameters are added in the order the SQL uses them, index name before table
                // name, while the method signature takes the table first.
                aCommande.Parameters.Add("@NOM_INDEX", FbDbType.Char, 31).Value = pNomIndex;
                aCommande.Parameters.Add("@NOM_TABLE", FbDbType.Char, 31).Value = pNomTable;

                if (pConnexion.State != ConnectionState.Open)
                {
                    pConnexion.Open();
                }

                aRetour = (Convert.ToInt32(aCommande.ExecuteScalar()) != 0);
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.IndexExiste(DbConnection, DbCommand, {0}, {1})", pNomTable, pNomIndex);

                throw new VALVIDEXDataException("FirebirdDataProvider.IndexExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Existence check for Procedure nodes of the XML index. It runs on a dedicated connection
        /// that the using block closes.
        /// </summary>
        public bool ProcedureExiste(string pNomProcedure)
        {
            bool aRetour = false;

            try
            {
                using (FbConnection aConnexion = new FbConnection(_chaineDeConnexion))
                using (FbCommand aCommande = aConnexion.CreateCommand())
                {
                    aRetour = ProcedureExiste(aConnexion, aCommande, pNomProcedure);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.ProcedureExiste({0})", pNomProcedure);

                throw new VALVIDEXDataException("FirebirdDataProvider.ProcedureExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Caller's connection, private command, for procedure checks run on a connection that is
        /// already open.
        /// </summary>
        public bool ProcedureExiste(System.Data.Common.DbConnection pConnexion, string pNomProcedure)
        {
            bool aRetour = false;

            try
            {
                using (FbCommand aCommande = (FbCommand)pConnexion.CreateCommand())
                {
                    aRetour = ProcedureExiste(pConnexion, aCommande, pNomProcedure);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.ProcedureExiste(DbConnection, {0})", pNomProcedure);

                throw new VALVIDEXDataException("FirebirdDataProvider.ProcedureExiste", aEx);
            }

            return aRetour;
        }


        /// <summary>
        /// Looks in RDB$PROCEDURES, the same table ListeProcedures reads to build its list of names
        /// to drop.
        /// </summary>
        public bool ProcedureExiste(System.Data.Common.DbConnection pConnexion, System.Data.Common.DbCommand pCommande, string pNomProcedure)
        {
            bool aRetour = false;

            try
            {
                (pCommande as FbCommand).CommandText = "SELECT COUNT(RDB$PROCEDURE_NAME) FROM RDB$PROCEDURES WHERE RDB$PROCEDURE_NAME=@NOM";
                (pCommande as FbCommand).CommandType = CommandType.Text;

                FbCommand aCommande = ((pCommande as FbCommand));

                aCommande.Parameters.Clear();
                // As in the other lookups, the name is sent as CHAR(31) so that it compares
                // against the padded catalog column.
                aCommande.Parameters.Add("@NOM", FbDbType.Char, 31).Value = pNomProcedure;

                if (pConnexion.State != ConnectionState.Open)
                {
                    pConnexion.Open();
                }

                aRetour = (Convert.ToInt32(aCommande.ExecuteScalar()) != 0);
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.ProcedureExiste(DbConnection, DbCommand, {0})", pNomProcedure);

                throw new VALVIDEXDataException("FirebirdDataProvider.ProcedureExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// View lookup on its own connection. It is not wired into InitialiserBaseDeDonnees, which
        /// has no case for views.
        /// </summary>
        public bool VueExiste(string pNomVue)
        {
            bool aRetour = false;

            try
            {
                using (FbConnection aConnexion = new FbConnection(_chaineDeConnexion))
                using (FbCommand aCommande = aConnexion.CreateCommand())
                {
                    aRetour = VueExiste(aConnexion, aCommande, pNomVue);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.VueExiste({0})", pNomVue);

                throw new VALVIDEXDataException("FirebirdDataProvider.VueExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Caller's connection, private command, delegating to the query overload.
        /// </summary>
        public bool VueExiste(System.Data.Common.DbConnection pConnexion, string pNomVue)
        {
            bool aRetour = false;

            try
            {
                using (FbCommand aCommande = (FbCommand)pConnexion.CreateCommand())
                {
                    aRetour = VueExiste(pConnexion, aCommande, pNomVue);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.VueExiste(DbConnection, {0})", pNomVue);

                throw new VALVIDEXDataException("FirebirdDataProvider.VueExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Views are detected through RDB$VIEW_RELATIONS, which holds one row per table a view
        /// uses. A view that references no table therefore reports false.
        /// </summary>
        public bool VueExiste(System.Data.Common.DbConnection pConnexion, System.Data.Common.DbCommand pCommande, string pNomVue)
        {
            bool aRetour = false;

            try
            {
                (pCommande as FbCommand).CommandText = "SELECT COUNT(RDB$VIEW_NAME) FROM RDB$VIEW_RELATIONS WHERE RDB$VIEW_NAME=@NOM";
                (pCommande as FbCommand).CommandType = CommandType.Text;

                FbCommand aCommande = ((pCommande as FbCommand));

                aCommande.Parameters.Clear();
                // The view name is compared with RDB$VIEW_NAME, so a view that uses several tables
                // contributes several rows, and the count is then greater than one but still gives
                // true.
                aCommande.Parameters.Add("@NOM", FbDbType.Char, 31).Value = pNomVue;

                if (pConnexion.State != ConnectionState.Open)
                {
                    pConnexion.Open();
                }

                aRetour = (Convert.ToInt32(aCommande.ExecuteScalar()) != 0);
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.VueExiste(DbConnection, DbCommand, {0})", pNomVue);

                throw new VALVIDEXDataException("FirebirdDataProvider.VueExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Existence check for Exception nodes of the XML index. It runs only when the
        /// initialisation type is Tous or Exceptions, which the constructor never passes.
        /// </summary>
        public bool ExceptionExiste(string pNomException)
        {
            bool aRetour = false;

            try
            {
                using (FbConnection aConnexion = new FbConnection(_chaineDeConnexion))
                using (FbCommand aCommande = aConnexion.CreateCommand())
                {
                    aRetour = ExceptionExiste(aConnexion, aCommande, pNomException);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.ExceptionExiste({0})", pNomException);

                throw new VALVIDEXDataException("FirebirdDataProvider.ExceptionExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Caller's connection, private command, for exception lookups.
        /// </summary>
        public bool ExceptionExiste(System.Data.Common.DbConnection pConnexion, string pNomException)
        {
            bool aRetour = false;

            try
            {
                using (FbCommand aCommande = (FbCommand)pConnexion.CreateCommand())
                {
                    aRetour = ExceptionExiste(pConnexion, aCommande, pNomException);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.ExceptionExiste(DbConnection, {0})", pNomException);

                throw new VALVIDEXDataException("FirebirdDataProvider.ExceptionExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// RDB$EXCEPTIONS holds the user-defined exceptions raised from procedures and triggers.
        /// The name is compared in its stored form.
        /// </summary>
        public bool ExceptionExiste(System.Data.Common.DbConnection pConnexion, System.Data.Common.DbCommand pCommande, string pNomException)
        {
            bool aRetour = false;

            try
            {
                (pCommande as FbCommand).CommandText = "SELECT COUNT(RDB$EXCEPTION_NAME) FROM RDB$EXCEPTIONS WHERE RDB$EXCEPTION_NAME=@NOM";
                (pCommande as FbCommand).CommandType = CommandType.Text;

                FbCommand aCommande = ((pCommande as FbCommand));

                aCommande.Parameters.Clear();
                aCommande.Parameters.Add("@NOM", FbDbType.Char, 31).Value = pNomException;

                if (pConnexion.State != ConnectionState.Open)
                {
                    pConnexion.Open();
                }

                aRetour = (Convert.ToInt32(aCommande.ExecuteScalar()) != 0);
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.ExceptionExiste(DbConnection, DbCommand, {0})", pNomException);

                throw new VALVIDEXDataException("FirebirdDataProvider.ExceptionExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Existence check for Domaine nodes of the XML index. The constructor calls it first,
        /// before generators, tables and procedures.
        /// </summary>
        public bool DomaineExiste(string pNomDomaine)
        {
            bool aRetour = false;

            try
            {
                using (FbConnection aConnexion = new FbConnection(_chaineDeConnexion))
                using (FbCommand aCommande = aConnexion.CreateCommand())
                {
                    aRetour = DomaineExiste(aConnexion, aCommande, pNomDomaine);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.DomaineExiste({0})", pNomDomaine);

                throw new VALVIDEXDataException("FirebirdDataProvider.DomaineExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// Caller's connection, private command, for domain lookups.
        /// </summary>
        public bool DomaineExiste(System.Data.Common.DbConnection pConnexion, string pNomDomaine)
        {
            bool aRetour = false;

            try
            {
                using (FbCommand aCommande = (FbCommand)pConnexion.CreateCommand())
                {
                    aRetour = DomaineExiste(pConnexion, aCommande, pNomDomaine);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.DomaineExiste(DbConnection, {0})", pNomDomaine);

                throw new VALVIDEXDataException("FirebirdDataProvider.DomaineExiste", aEx);
            }

            return aRetour;
        }

        /// <summary>
        /// A domain is looked up in RDB$FIELDS, which also contains the automatically generated
        /// domains behind column definitions.
        /// </summary>
        public bool DomaineExiste(System.Data.Common.DbConnection pConnexion, System.Data.Common.DbCommand pCommande, string pNomDomaine)
        {
            bool aRetour = false;

            try
            {
                (pCommande as FbCommand).CommandText = "SELECT COUNT(RDB$FIELD_NAME) FROM RDB$FIELDS WHERE RDB$FIELD_NAME=@NOM";
                (pCommande as FbCommand).CommandType = CommandType.Text;

                FbCommand aCommande = ((pCommande as FbCommand));

                aCommande.Parameters.Clear();
                // An automatically generated domain name is found here just as a named domain is,
                // so this check does not tell the two apart.
                aCommande.Parameters.Add("@NOM", FbDbType.Char, 31).Value = pNomDomaine;

                if (pConnexion.State != ConnectionState.Open)
                {
                    pConnexion.Open();
                }

                aRetour = (Convert.ToInt32(aCommande.ExecuteScalar()) != 0);
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.DomaineExiste(DbConnection, DbCommand, {0})", pNomDomaine);

                throw new VALVIDEXDataException("FirebirdDataProvider.DomaineExiste", aEx);
            }

            return aRetour;
        }

        #endregion
        /// <summary>
        /// Names read from CHAR catalog columns keep their trailing padding here, whereas
        /// ListeProcedures trims its names.
        /// </summary>
        public List<string> ListeChampsTable(string pNomTable)
        {
            // The list is created before the connection opens, so the method returns an empty list
            // for an unknown table and never returns null. Any failure throws instead.
            List<string> aRetour = null;

            try
            {
                aRetour = new List<string>();

                using (FbConnection aConnexion = new FbConnection(_chaineDeConnexion))
                using (FbCommand aCommande = aConnexion.CreateCommand())
                {
                    // The query has no ORDER BY, so the order of the names is whatever the server
                    // returns. The table name must be given in its stored form.
                    aCommande.CommandText = "SELECT RDB$FIELD_NAME FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME=@NOM";
                    aCommande.CommandType = CommandType.Text;
                    aCommande.Parameters.Add("@NOM", FbDbType.Char, 31).Value = pNomTable;

                    aConnexion.Open();

                    using (FbDataReader aLecteur = aCommande.ExecuteReader())
                    {
                        while (aLecteur.Read())
                        {
                            // GetString returns the CHAR column with its trailing blanks. For
                            // example, a column named ID comes back as "ID" followed by padding up
                            // to the column width.
                            aRetour.Add(aLecteur.GetString(0));
                        }
                    }
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.ListeChampsTable({0})", pNomTable);

                throw new VALVIDEXDataException("FirebirdDataProvider.ListeChampsTable", aEx);
            }

            return aRetour;
        }

        #region Fonctions
        #region Script d'initialisation de la base de données

        /// <summary>
        /// Returns true for resources outside the ".Sql." folder, and for XML files inside it.
        /// </summary>
        private bool FichierRessourcesSQL(string pNomFichier)
        {
            // For example, "Asm.Sql.Tables.CLIENTS.sql" gives false because it contains ".Sql."
            // and does not end in ".xml". "Asm.Sql.ListeScripts.xml" gives true, and so does
            // "Asm.Images.logo.png". Both comparisons ignore case.
            bool aResultat = (pNomFichier.IndexOf(".Sql.", StringComparison.InvariantCultureIgnoreCase) == -1 || pNomFichier.EndsWith(".xml", StringComparison.InvariantCultureIgnoreCase));

            return aResultat;
        }

        #region GenerateurExiste, TableExiste, TriggerExiste, ProcedureExiste

        /// <summary>
        /// With Tous every node kind is handled, in the order the nodes appear in the XML index.
        /// The script order inside that file therefore decides creation order, unlike the
        /// constructor, which forces its own order by calling one kind at a time.
        /// </summary>
        public bool InitialiserBaseDeDonneesAssembly(Assembly pAssembly)
        {
            return InitialiserBaseDeDonnees(pAssembly, DataInitialisationValeur.Tous);
        }

        /// <summary>
        /// Builds the creation commands for missing schema objects, using the index resource
        /// "&lt;assembly&gt;.Sql.ListeScripts.xml", then runs all of them in a single transaction.
        /// Either every queued command commits or none does. Any failure is logged and wrapped in
        /// VALVIDEXDataException.
        /// </summary>
        public bool InitialiserBaseDeDonnees(Assembly pAssembly, DataInitialisationValeur pTypeInitialisation)
        {
            bool aResultat = false;
            string aNomRessourceIndex = null;
            List<string> aCommandesAExecuter = null;
            List<string> aDebutDeCommandeAIgnorer = null;
            Stream aStream = null;
            string aNomEnCours = null;

            try
            {
                // The resource name is built from the assembly's simple name. For an assembly
                // named X.Data the index must be embedded as "X.Data.Sql.ListeScripts.xml", and
                // every script name is built the same way in DonnerCommandesDuFichier.
                aNomRessourceIndex = String.Concat(pAssembly.GetName().Name, ".Sql.ListeScripts.xml");
                VALVIDEXXmlDocument aDocumentXml = new VALVIDEXXmlDocument();
                aStream = pAssembly.GetManifestResourceStream(aNomRessourceIndex);

                // GetManifestResourceStream returns null for an unknown name. This check turns
                // that into an exception that the outer catch logs and wraps.
                if (aStream == null)
                {
                    throw new ApplicationException(String.Format("Ressource non trouvée : {0}", aNomRessourceIndex));
                }

                aDocumentXml.Load(aStream);
                // Collects the commands of every missing object across all nodes. Nothing is
                // executed until the whole index has been read, so an error while reading leaves
                // the database untouched.
                aCommandesAExecuter = new List<string>();
                // Every child of /Structure must be one of the handled tags. Any other element
                // name throws, which aborts the whole initialisation before anything has executed.
                XmlNodeList aListNoeuds = aDocumentXml.SimpleSelectSingleNode("/Structure", null, null, null).ChildNodes;

                try
                {
                    // ChildNodes also returns XML comment nodes, whose LocalName is "#comment".
                    // Such a node reaches the default branch and aborts the run like an unknown
                    // tag.
                    foreach (XmlNode aNoeud in aListNoeuds)
                    {
                        // Holds the node name for error logging. It is later reused to hold the
                        // SQL text being executed, so the outer log shows whichever of the two was
                        // set last.
                        aNomEnCours = aNoeud.LocalName;
                        switch (aNoeud.LocalName)
                        {
                            case "Domaine":
                                // This double negation means the node is processed when the type
                                // is Tous or Domaines. The Exception, Table, Trigger and Procedure
                                // cases follow the same pattern.
                                if (!((pTypeInitialisation != DataInitialisationValeur.Tous) && (pTypeInitialisation != DataInitialisationValeur.Domaines)))
                                {
                                    // The node's InnerXml is used as the object name. For example,
                                    // <Domaine>D_NOM</Domaine> checks DomaineExiste("D_NOM") and,
                                    // if it is missing, reads resource
                                    // "<assembly>.Sql.Domaines.D_NOM.sql". Whitespace around the
                                    // name would go into both the lookup and the resource name.
                                    LireCommandesXml(aNoeud.InnerXml, aCommandesAExecuter, pAssembly, "Sql.Domaines.{0}.sql", ';', null, DomaineExiste);
                                }                                
                                break;

                            case "Exception":
                                if (!((pTypeInitialisation != DataInitialisationValeur.Tous) && (pTypeInitialisation != DataInitialisationValeur.Exceptions)))
                                {
                                    // Exception scripts use ';' as their delimiter, like domains
                                    // and tables. A "SET TERM" line inside a script still switches
                                    // it.
                                    LireCommandesXml(aNoeud.InnerXml, aCommandesAExecuter, pAssembly, "Sql.Exceptions.{0}.sql", ';', null, ExceptionExiste);
                                }                                
                                break;

                            case "Generateur":
                                // Like the other object kinds, generators are read when the type
                                // is Tous or Générateurs.
                                if (!((pTypeInitialisation != DataInitialisationValeur.Tous) && (pTypeInitialisation != DataInitialisationValeur.Générateurs)))
                                {
                                    // The resource path contains accented letters, so the embedded
                                    // resource name has to carry the same characters for the
                                    // lookup to succeed.
                                    LireCommandesXml(aNoeud.InnerXml, aCommandesAExecuter, pAssembly, "Sql.Générateurs.{0}.sql", ';', null, GenerateurExiste);
                                }                                
                                break;

                            case "Table":
                                if (!((pTypeInitialisation != DataInitialisationValeur.Tous) && (pTypeInitialisation != DataInitialisationValeur.Tables)))
                                {
                                    // Table scripts may also contain trigger and generator
                                    // creation. Those commands are filtered out here, which leaves
                                    // them to the Generateur and Trigger passes. The list is built
                                    // once and reused for every table node.
                                    if (aDebutDeCommandeAIgnorer == null)
                                    {
                                        aDebutDeCommandeAIgnorer = new List<string>(4);
                                        aDebutDeCommandeAIgnorer.Add("CREATE TRIGGER");
                                        aDebutDeCommandeAIgnorer.Add("CREATE GENERATOR");
                                        aDebutDeCommandeAIgnorer.Add("CREATE OR ALTER TRIGGER");
                                        aDebutDeCommandeAIgnorer.Add("CREATE OR ALTER GENERATOR");
                                    }
                                    // The ignore list is matched anywhere inside a command, so a
                                    // table command whose text merely contains "CREATE TRIGGER" is
                                    // dropped as well.
                                    LireCommandesXml(aNoeud.InnerXml, aCommandesAExecuter, pAssembly, "Sql.Tables.{0}.sql", ';', aDebutDeCommandeAIgnorer, TableExiste);
                                }                                
                                break;

                            case "Trigger":
                                if (!((pTypeInitialisation != DataInitialisationValeur.Tous) && (pTypeInitialisation != DataInitialisationValeur.Déclencheurs)))
                                {
                                    // Trigger and procedure scripts use '^' as their default
                                    // delimiter because their bodies contain ';'.
                                    LireCommandesXml(aNoeud.InnerXml, aCommandesAExecuter, pAssembly, "Sql.Déclencheurs.{0}.trg", '^', null, DeclencheurExiste);
                                }                                
                                break;

                            case "Procedure":
                                if (!((pTypeInitialisation != DataInitialisationValeur.Tous) && (pTypeInitialisation != DataInitialisationValeur.Procédures_stockées)))
                                {
                                    // Procedure scripts use the ".sp" extension and, like trigger
                                    // scripts, the '^' delimiter.
                                    LireCommandesXml(aNoeud.InnerXml, aCommandesAExecuter, pAssembly, "Sql.Procédures_stockées.{0}.sp", '^', null, ProcedureExiste);
                                }                                
                                break;

                            default:
                                // Caught by the enclosing catch just below, which logs the
                                // assembly and this tag name, and then by the outer catch, which
                                // wraps it.
                                throw new NotImplementedException(String.Format("Balise \"{0}\" non implémentée", aNoeud.LocalName));
                        }
                    }
                }
                catch (Exception aEx)
                {
                    Loggers.Default.Error(aEx, "{0} {1}", pAssembly, aNomEnCours);
                    // Rethrows with the original stack so the outer catch can log it again and
                    // wrap it.
                    throw;
                }
                
                aDebutDeCommandeAIgnorer = null;


                // When nothing is missing, no connection is opened and the method still returns
                // true.
                if (aCommandesAExecuter.Count != 0)
                {
                    // One connection serves every queued command, so all of them see the same
                    // transaction.
                    using (FbConnection aConnexion = new FbConnection(_chaineDeConnexion))
                    using (FbCommand aCommande = aConnexion.CreateCommand())
                    {
                        try
                        {
                            aConnexion.Open();
                            // Every command is bound to this transaction, so the Commit below
                            // makes the whole batch permanent at once. A failure goes to the
                            // catch, which rolls back every command already run in the batch.
                            aCommande.Transaction = aConnexion.BeginTransaction();
                            aCommande.CommandType = CommandType.Text;                            

                            // Commands run in queue order, that is, XML node order first and then
                            // the order inside each script file.
                            foreach (string aCommandeEnCours in aCommandesAExecuter)
                            {
                                // Comment-only or blank fragments, such as the tail after the last
                                // delimiter, are skipped because the server would reject them as
                                // empty statements.
                                if (!CommandeEstVide(aCommandeEnCours))
                                {
                                    // Re-encodes the UTF-8 bytes of the command and reads them as
                                    // ISO-8859-1 before execution. Each non-ASCII character
                                    // therefore becomes two or more Latin-1 characters.
                                    aCommande.CommandText = aNomEnCours = Encoding.GetEncoding("ISO-8859-1").GetString(Encoding.UTF8.GetBytes(aCommandeEnCours));
                                    // Logs the converted text that is actually sent, not the
                                    // original script text.
                                    Loggers.Default.Debug("Commande à exécuter :\n" + aNomEnCours);
                                    aCommande.ExecuteNonQuery();
                                }
                            }

                            // Commits only after every command has run without error. Close is
                            // called explicitly here, and the using block disposes the connection
                            // afterwards either way.
                            aCommande.Transaction.Commit();
                            aConnexion.Close();
                        }
                        catch (Exception aEx)
                        {
                            // This rollback assumes BeginTransaction succeeded. If Open itself
                            // fails, Transaction is still null at this point.
                            aCommande.Transaction.Rollback();
                            // CommandText still holds the last command attempted, which is the one
                            // that failed. The format places the assembly name before that text.
                            Loggers.Default.Error(aEx, "Commande exécutée à partir de {1} :\n{0}\n", aCommande.CommandText, pAssembly.GetName().Name);
                            // Leaves this method's outer catch to log the failing name or command
                            // and wrap the error.
                            throw aEx;
                        }
                    }
                }

                // Also reached when the queue was empty, in which case no connection was opened.
                aResultat = true;
            }
            catch (Exception aEx)
            {
                // aNomEnCours holds either the last XML tag read or the last command converted for
                // execution, whichever was assigned most recently.
                Loggers.Default.Error(aEx, "{0}", aNomEnCours);
                Loggers.Default.Error(aEx, "FirebirdDataProvider.InitialiserBaseDeDonnees({0})", pAssembly.FullName);

                throw new VALVIDEXDataException("FirebirdDataProvider.InitialiserBaseDeDonnees", aEx);
            }

            return aResultat;
        }

        /// <summary>
        /// Retries opening a connection every 5 seconds. The counter is incremented before the
        /// check, and the loop runs while it is at most 60, so there are up to 61 failed attempts,
        /// roughly 5 minutes. Only the first failure is logged in full; later ones log just the
        /// attempt number.
        /// </summary>
        private bool TesterConnexionFirebird(Assembly pAssembly, DataInitialisationValeur pTypeInitialisation)
        {
            // Together with the 5000 ms pause after each failure, this bound sets the total wait:
            // 61 failures times 5 s, about 5 minutes before the method gives up.
            const int aLimiteCompteur = 60;
            int aCompteur = 0;
            bool aResultat = false;
            string aMsg = null;

            do
            {
                try
                {
                    // The connection is opened and disposed at once. Success only shows that a
                    // connection can be opened with this connection string.
                    using (FbConnection aConnexion = new FbConnection(_chaineDeConnexion))
                    {
                        aConnexion.Open();
                       
                        aResultat = true;
                    }
                }
                catch (Exception aEx)
                {
                    // aMsg is null until the first failure. An exception with an empty message
                    // leaves it empty, so the next failure is logged in full again.
                    if (string.IsNullOrEmpty(aMsg))
                    {
                        aMsg = aEx.Message;
                        if (pAssembly != null)
                        {
                            Loggers.Default.Error(aEx, "FirebirdDataProvider.InitialiserBaseDeDonnees({0}, {1})", pAssembly.FullName, pTypeInitialisation);
                        } else
                        {
                            Loggers.Default.Error(aEx, "FirebirdDataProvider.InitialiserBaseDeDonnees(null, null)");
                        }
                        Loggers.Default.Warning("FirebirdDataProvider.InitialiserBaseDeDonnees Message : {0}", aMsg);                        
                    }

                    // The pre-increment makes the first warning read 1. After the 61st failure the
                    // counter is 61 and the loop condition ends the retries.
                    Loggers.Default.Warning("Le service Firebird est introuvable test n°{0}", ++aCompteur);

                    // The thread also sleeps after the final failed attempt, before returning
                    // false.
                    System.Threading.Thread.Sleep(5000);
                }

            } while (!aResultat && aCompteur <= aLimiteCompteur);

            // True as soon as one attempt opens a connection, because the loop condition is
            // checked right after each attempt.
            return aResultat;
        }

        /// <summary>
        /// Switches this instance to another database for good before running the full
        /// initialisation on it. Every later call on the instance then uses the new connection
        /// string.
        /// </summary>
        public bool InitialiserBaseDeDonnees(string pChaineDeConnexion, Assembly pAssembly)
        {
            bool aResultat = false;

            try
            {
                // Assigned before the initialisation because InitialiserBaseDeDonnees reads the
                // field, not a parameter.
                ChaineDeConnexion = pChaineDeConnexion;
                ((IDataContratBase)this).InitialiserBaseDeDonneesAssembly(pAssembly);
                aResultat = true;
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.InitialiserBaseDeDonneesDossier({0}, {1})", pChaineDeConnexion, pAssembly.FullName);

                throw new VALVIDEXDataException("FirebirdDataProvider.InitialiserBaseDeDonneesDossier", aEx);
            }

            return aResultat;
        }

        #endregion

        #region Version

        /// <summary>
        /// Returns null when the VERSIONS_VERSION procedure yields no row for the migration group.
        /// Column ordinals are resolved before reading so that a missing output column fails even
        /// when there is no data.
        /// </summary>
        public Version LireVersion(string pNomGroupeMigration)
        {
            // Stays null when the procedure returns no row.
            Version aVersion = null;

            try
            {
                using (FbConnection aConnexion = new FbConnection(ChaineDeConnexion))
                using (FbCommand aCommande = aConnexion.CreateCommand())
                {
                    // Runs as a stored procedure call whose output parameters are read as columns
                    // of a result row.
                    aCommande.CommandText = "VERSIONS_VERSION";
                    aCommande.CommandType = CommandType.StoredProcedure;
                    // VarChar is given no size here, so the driver derives it from the value.
                    aCommande.Parameters.Add("@P_NOM", FbDbType.VarChar).Value = pNomGroupeMigration;

                    aConnexion.Open();

                    using (FbDataReader aLecteur = aCommande.ExecuteReader())
                    {
                        int aIndColMajeure = aLecteur.GetOrdinal("O_VERSION_MAJEURE");
                        int aIndColMineure = aLecteur.GetOrdinal("O_VERSION_MINEURE");
                        int aIndColRelease = aLecteur.GetOrdinal("O_VERSION_RELEASE");
                        int aIndColRevision = aLecteur.GetOrdinal("O_VERSION_REVISION");

                        // Only the first row is read. Any further rows the procedure might return
                        // are ignored.
                        if (aLecteur.Read())
                        {
                            // GetInt32 throws on a NULL column, and the Version constructor
                            // rejects negative numbers, so either case surfaces as a wrapped
                            // exception. Outputs 2, 1, 0, 5 give version 2.1.0.5.
                            aVersion = new Version(aLecteur.GetInt32(aIndColMajeure), aLecteur.GetInt32(aIndColMineure), aLecteur.GetInt32(aIndColRelease), aLecteur.GetInt32(aIndColRevision));
                        }
                    }
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.LireVersion({0})", pNomGroupeMigration);

                throw new VALVIDEXDataException("FirebirdDataProvider.LireVersion", aEx);
            }

            return aVersion;
        }

        /// <summary>
        /// Version.Build and Revision are -1 when the Version was created with fewer components,
        /// and -1 is stored as it is.
        /// </summary>
        public void EnregistrerNumeroVersion(string pNomGroupeMigration, Version pVersion)
        {
            // A null pVersion makes the parameter assignments throw a null reference, which is
            // wrapped like a database error.
            try
            {
                using (FbConnection aConnexion = new FbConnection(ChaineDeConnexion))
                using (FbCommand aCommande = aConnexion.CreateCommand())
                {
                    aCommande.CommandText = "VERSIONS_INSERER";
                    aCommande.CommandType = CommandType.StoredProcedure;
                    aCommande.Parameters.Add("@P_NOM", FbDbType.VarChar).Value = pNomGroupeMigration;
                    // For example, version 3.4 has Build and Revision equal to -1, so the
                    // procedure receives 3, 4, -1, -1.
                    aCommande.Parameters.Add("@P_VERSION_MAJEURE", FbDbType.Integer).Value = pVersion.Major;
                    aCommande.Parameters.Add("@P_VERSION_MINEURE", FbDbType.Integer).Value = pVersion.Minor;
                    aCommande.Parameters.Add("@P_VERSION_RELEASE", FbDbType.Integer).Value = pVersion.Build;
                    aCommande.Parameters.Add("@P_VERSION_REVISION", FbDbType.Integer).Value = pVersion.Revision;

                    aConnexion.Open();

                    // What VERSIONS_INSERER does with an existing row for the same group is up to
                    // that procedure. This method only executes it.
                    aCommande.ExecuteNonQuery();
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.EnregistrerNumeroVersion({0}, {1})", pNomGroupeMigration, pVersion);

                throw new VALVIDEXDataException("FirebirdDataProvider.EnregistrerNumeroVersion", aEx);
            }
        }

        #endregion        

        #endregion

        #region Scripts de mise à jour / maintenance 

        /// <summary>
        /// Returns true whenever the query runs, even when no column matches. In that case
        /// pNomDomaine stays null. The result is trimmed because RDB$FIELD_SOURCE is padded CHAR.
        /// </summary>
        public bool RecupererDomaine(string pNomTable, string pNomChamp, out string pNomDomaine)
        {
            // Assigned before the try so the out parameter is defined on every path, as the
            // compiler requires. It stays null when no column matches.
            pNomDomaine = null;
            bool aResultat = false;
            try
            {
                using (FbConnection aConnexion = new FbConnection(ChaineDeConnexion))
                {
                    aConnexion.Open();

                    // Read committed lets this catalog read see metadata committed by other
                    // transactions up to the moment it runs.
                    FbTransactionOptions aTransactionOptions = new FbTransactionOptions
                    {
                        TransactionBehavior = FbTransactionBehavior.ReadCommitted
                    };

                    using (FbTransaction aTransaction = aConnexion.BeginTransaction(aTransactionOptions))
                    {
                        try
                        {
                            using (FbCommand aCommande = aTransaction.Connection.CreateCommand())
                            {
                                aCommande.Transaction = aTransaction;
                                aCommande.CommandText = "SELECT RDB$FIELD_SOURCE FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = @NOM_TABLE AND(RDB$FIELD_NAME = @NOM_CHAMP)";
                                aCommande.CommandType = CommandType.Text;
                                aCommande.Parameters.Add("@NOM_TABLE", FbDbType.Char, 31).Value = pNomTable;
                                aCommande.Parameters.Add("@NOM_CHAMP", FbDbType.Char, 31).Value = pNomChamp;
                                // SingleRow asks for at most one row, so the loop body runs once
                                // at most and pNomDomaine gets the first match.
                                using (FbDataReader aLecteur = aCommande.ExecuteReader(CommandBehavior.SingleRow))
                                {
                                    while (aLecteur.Read())
                                    {
                                        pNomDomaine = aLecteur.GetString(0).Trim();
                                    }
                                }
                            }

                            // The transaction only read data. Committing it ends it before the
                            // connection is disposed.
                            aTransaction.Commit();
                        }
                        catch (Exception aEx)
                        {
                            aTransaction.Rollback();
                            Loggers.Default.Error(aEx, "Rollback()");
                            // The inner wrap is caught by the outer catch and wrapped again, so
                            // callers receive two layers of data exception.
                            throw new VALVIDEXDataException(aEx);
                        }
                    }
                }

                aResultat = true;
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.RecupererDomaine({0})", pNomTable);

                throw new VALVIDEXDataException("FirebirdDataProvider.RecupererDomaine", aEx);
            }
            return aResultat;
        }

        /// <summary>
        /// Fonction spécifique pour les champs Varchar. Je n'ai pas trouvé de procédure permettant la modification des  types de champs autre que Varchar
        /// </summary>
        public bool ChangerLongueurVarchar(string pNomDomaine, int pLongueur)
        {
            // Writes the length directly into the system table RDB$FIELDS, and only for a domain
            // whose type code is the VARCHAR member of RDB_FIELD_TYPE_VALEUR. A domain that is
            // missing or of another type is left alone, and the method still returns true.
            bool aResultat = false;
            int aLongueurActuelle = 0;

            try
            {
                using (FbConnection aConnexion = new FbConnection(ChaineDeConnexion))
                {
                    aConnexion.Open();
                    using (FbTransaction aTransaction = aConnexion.BeginTransaction())
                    {
                        try
                        {
                            using (FbCommand aCommande = aTransaction.Connection.CreateCommand())
                            {
                                aCommande.Transaction = aTransaction;
                                // The type code comes from the enum and is formatted into the SQL
                                // text as a number. The domain name itself is passed as a CHAR(31)
                                // parameter.
                                aCommande.CommandText = string.Format("SELECT RDB$FIELD_LENGTH FROM RDB$FIELDS WHERE RDB$FIELD_NAME=@NOM_DOMAINE AND  RDB$FIELD_TYPE = {0}", (int)RDB_FIELD_TYPE_VALEUR.VARCHAR);
                                aCommande.CommandType = CommandType.Text;
                                aCommande.Parameters.Add("@NOM_DOMAINE", FbDbType.Char, 31).Value = pNomDomaine;
                                using (FbDataReader aLecteur = aCommande.ExecuteReader(CommandBehavior.SingleRow))
                                {
                                    if (aLecteur.Read())
                                    {
                                        aLongueurActuelle = aLecteur.GetInt32(0);
                                        // CommitRetaining commits the read while keeping the
                                        // transaction open, so the update below runs in the same
                                        // transaction.
                                        aTransaction.CommitRetaining();
                                        // An update is needed only when the domain exists and its
                                        // current length differs from the requested one.
                                        aResultat = !(aLongueurActuelle == pLongueur);
                                    }
                                }
                            }

                            // Logs 0 as the current length when no VARCHAR domain was found,
                            // because aLongueurActuelle keeps its initial value.
                            Loggers.Default.Info("Longueur du domaine {0} = {1}", pNomDomaine, aLongueurActuelle);
                            Loggers.Default.Info("Nouvelle longueur = {0}", pLongueur);

                            // For example, with a current length of 50 and pLongueur 100 the
                            // update runs. With pLongueur 50 it is skipped, although the
                            // transaction is still committed.
                            if (aResultat)
                            {
                                using (FbCommand aCommande = aTransaction.Connection.CreateCommand())
                                {
                                    aCommande.Transaction = aTransaction;
                                    // pLongueur is an int, so the formatted text is limited to
                                    // digits and an optional minus sign. No range check is made
                                    // here, so zero or a negative length is written as given.
                                    aCommande.CommandText = string.Format("UPDATE RDB$FIELDS SET RDB$FIELD_LENGTH = {0}, RDB$CHARACTER_LENGTH = {0} WHERE RDB$FIELD_NAME = @NOM_DOMAINE AND  RDB$FIELD_TYPE = {1}", pLongueur, (int)RDB_FIELD_TYPE_VALEUR.VARCHAR);
                                    aCommande.CommandType = CommandType.Text;
                                    // A new command is used for the update, so the parameter list
                                    // starts empty and @NOM_DOMAINE is added again.
                                    aCommande.Parameters.Add("@NOM_DOMAINE", FbDbType.Char, 31).Value = pNomDomaine;
                                    aCommande.ExecuteNonQuery();
                                    aResultat = true;
                                    Loggers.Default.Info("Modification du domaine {0} = {1}", pNomDomaine, pLongueur);
                                }
                            }

                            // Commits the read and, when it ran, the update. On any error the
                            // catch rolls back, which undoes the update but not the read already
                            // committed by CommitRetaining.
                            aTransaction.Commit();
                        }
                        catch (Exception aEx)
                        {
                            aTransaction.Rollback();
                            Loggers.Default.Error(aEx, "Rollback()");
                            throw new VALVIDEXDataException(aEx);
                        }
                    }
                }

                // The return value is forced to true after any successful run, so callers cannot
                // tell whether the length actually changed.
                aResultat = true;
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.ChangerLongueurVarchar({0}, {1})", pNomDomaine, pLongueur);

                throw new VALVIDEXDataException("FirebirdDataProvider.RecupererDomaine", aEx);
            }
            return aResultat;
        }

        /// <summary>
        /// Resolves the column's domain, then changes that domain's length. Every column based on
        /// the same domain therefore gets the new length too.
        /// </summary>
        public bool ChangerLongueurVarchar(string pNomTable, string pNomChamp, int pLongueur)
        {
            bool aResultat = false;
            string aDomaine = null;

            try
            {
                Loggers.Default.Info("Modification longueur du champ {0} . {1} . {2} ", pNomTable, pNomChamp, pLongueur);
                // Because RecupererDomaine returns true even when nothing is found, the domain
                // name passed on can be null, and the lookup then matches no row.
                if (RecupererDomaine(pNomTable, pNomChamp, out aDomaine))
                {
                    // When the column was not found, aDomaine is null. The parameter then carries
                    // no name, and the result is simply the true returned by the domain overload.
                    aResultat = ChangerLongueurVarchar(aDomaine, pLongueur);
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.ChangerLongueurVarchar({0}, {1}, {2})", pNomTable, pNomChamp, pLongueur);

                throw new VALVIDEXDataException("FirebirdDataProvider.ChangerLongueurVarchar", aEx);
            }
            return aResultat;
        }

        /// <summary>
        /// Runs one statement under a read-committed transaction and commits it. Any error rolls
        /// the transaction back and is rethrown wrapped.
        /// </summary>
        public bool ExecuterRequete(string pRequete)
        {
            // The text is executed exactly as given, with no parameters, so it must be a single
            // statement that the server accepts on its own.
            bool aResultat = false;

            try
            {
                using (FbConnection aConnexion = new FbConnection(ChaineDeConnexion))
                {
                    aConnexion.Open();

                    FbTransactionOptions aTransactionOptions = new FbTransactionOptions
                    {
                        TransactionBehavior = FbTransactionBehavior.ReadCommitted
                    };

                    using (FbTransaction aTransaction = aConnexion.BeginTransaction(aTransactionOptions))
                    {
                        try
                        {
                            using (FbCommand aCommande = aConnexion.CreateCommand())
                            {
                                aCommande.Transaction = aTransaction;
                                aCommande.CommandText = pRequete;
                                aCommande.CommandType = CommandType.Text;
                                aCommande.ExecuteNonQuery();
                                // Set inside the command block and set again after the
                                // transaction, so the method either returns true or throws.
                                aResultat = true;
                            }

                            aTransaction.Commit();
                        }
                        catch (Exception aEx)
                        {
                            aTransaction.Rollback();
                            Loggers.Default.Error(aEx, "Rollback() ExecuterRequete({0})", pRequete);
                            // The outer catch wraps this again and logs the request a second time.
                            throw new VALVIDEXDataException(aEx);
                        }
                    }
                }

                aResultat = true;
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.ExecuterRequete({0})", pRequete);

                throw new VALVIDEXDataException("FirebirdDataProvider.ExecuterRequete", aEx);
            }
            return aResultat;
        }

        #endregion

        #region Information sur la base de données
        /// <summary>
        /// Lists every procedure in RDB$PROCEDURES, with names trimmed of their CHAR padding so
        /// they can be placed directly into DROP PROCEDURE.
        /// </summary>
        protected List<string> ListeProcedures()
        {
            List<string> aRetour = null;

            try
            {
                aRetour = new List<string>();

                using (FbConnection aConnexion = new FbConnection(_chaineDeConnexion))
                using (FbCommand aCommande = aConnexion.CreateCommand())
                {
                    aCommande.CommandText = "SELECT RDB$PROCEDURE_NAME FROM RDB$PROCEDURES";
                    aCommande.CommandType = CommandType.Text;

                    aConnexion.Open();

                    using (FbDataReader aLecteur = aCommande.ExecuteReader())
                    {
                        while (aLecteur.Read())
                        {
                            // Trim removes the padding from the CHAR column. For example,
                            // "MA_PROC" followed by blanks becomes "MA_PROC".
                            aRetour.Add(aLecteur.GetString(0).Trim());
                        }
                    }
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.ListeProcedures()");

                throw new VALVIDEXDataException("FirebirdDataProvider.ListeProcedures", aEx);
            }

            return aRetour;
        }

        #endregion
        #region Méthodes de suppression d'objets de la base de données (A UTILISER UNIQUEMENT EN CAS DE FORCE MAJEURE

        /// <summary>
        /// Supprimer la procédure stockée passée en paramètre
        /// </summary>
        protected void SupprimerProcedure(string pNomProcedure)
        {
            // Logged before the attempt so the log records which procedure was being dropped even
            // when the drop fails.
            Loggers.Default.Info(string.Format("FirebirdDataProvider.SupprimerProcedure {0}", pNomProcedure));
            try
            {
                using (FbConnection aConnexion = new FbConnection(_chaineDeConnexion))
                using (FbCommand aCommande = aConnexion.CreateCommand())
                {
                    // The procedure name is inserted directly into the DDL text, because object
                    // names cannot be passed as parameters.
                    aCommande.CommandText = string.Format("DROP PROCEDURE {0}", pNomProcedure);
                    aCommande.CommandType = CommandType.Text;

                    aConnexion.Open();

                    // If the server refuses the drop, for example because another object depends
                    // on this procedure, the error is wrapped. In SupprimerProceduresStockees that
                    // stops the loop, and the remaining procedures are left in place.
                    aCommande.ExecuteNonQuery();
                }
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.SupprimerProcedure({0})", pNomProcedure);

                throw new VALVIDEXDataException("FirebirdDataProvider.SupprimerProcedure", aEx);
            }
        }
        #endregion

        #region Méthodes IDataContrat

        /// <summary>
        /// Uses the assembly that contains this base class, not the assembly of a derived provider,
        /// as the source of the XML index and scripts.
        /// </summary>
        protected bool InitialiserBaseDeDonnees(string pChaineDeConnexion)
        {
            return InitialiserBaseDeDonnees(pChaineDeConnexion, Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IDataContratInitialisation
        /// reference. It runs every object kind from this base class's assembly.
        /// </summary>
        bool IDataContratInitialisation.InitialiserBaseDeDonnees()
        {
            return InitialiserBaseDeDonneesAssembly(Assembly.GetExecutingAssembly());
        }

        bool IDataContratInitialisation.InitialiserBaseDeDonnees(IDataContratInitialisation pContrat, DataInitialisationValeur pTypeInitialisation)
        {
            // Takes the scripts from the assembly that defines the runtime type of pContrat, so a
            // provider in another assembly can load its own index. A null pContrat throws here,
            // before InitialiserBaseDeDonnees and its wrapping are reached.
            return InitialiserBaseDeDonnees(Assembly.GetAssembly(pContrat.GetType()), pTypeInitialisation);

        }

        /// <summary>
        /// The cast routes the call through IDataContratBase to InitialiserBaseDeDonneesAssembly,
        /// which gives the same full initialisation from this base class's assembly.
        /// </summary>
        protected bool InitialiserBaseDeDonnees()
        {
            return ((IDataContratBase)this).InitialiserBaseDeDonneesAssembly(Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Remembers the last identifier seen. Returns true only when the same identifier is passed
        /// twice in a row, and records the new one otherwise.
        /// </summary>
        protected bool BaseDeDonneesDossiersEstInitialisee(string pIdentifiant)
        {
            // For example, the calls "A", "A", "B", "A" return false, true, false, false. On a new
            // instance the field is null, so passing null first returns true.
            bool aResultat;

            if (_baseDeDonneesInitialisee == pIdentifiant)
            {
                aResultat = true;
            }
            else
            {
                _baseDeDonneesInitialisee = pIdentifiant;
                aResultat = false;
            }

            return aResultat;
        }

        #endregion
        #region IDataContratIntegriteStructure

        /// <summary>
        /// Reads an embedded SQL script and splits it into separate commands. The default delimiter
        /// applies until a "SET TERM" line switches it. Every delimiter found is replaced by '¤'
        /// and the text is split on that character, so a '¤' already present in a script would also
        /// split a command.
        /// </summary>
        private string[] DonnerCommandesDuFichier(Assembly pAssembly, string pNomFichier, char pCaractereDeDelimitationParDefaut)
        {
            // Starts with the caller's delimiter, ';' for domains, exceptions, generators and
            // tables and '^' for triggers and procedures, until a SET TERM line replaces it.
            char aCaractereDeDelimitation = pCaractereDeDelimitationParDefaut;
            bool aAjouterCarac;
            string aLigneEnCours;
            string aNomRessource;
            StringBuilder aCommandeSql = new StringBuilder();
            // Lines containing these client settings are dropped because they are not statements
            // the server can execute through a command.
            string[] aIgnorerSugement1 = new string[] { "SET SQL DIALECT", "SET NAMES NONE" };

            try
            {
                // For example, assembly X.Data and file "Sql.Tables.CLIENTS.sql" give resource
                // "X.Data.Sql.Tables.CLIENTS.sql".
                aNomRessource = String.Concat(pAssembly.GetName().Name, '.', pNomFichier);
                using (Stream aStream = pAssembly.GetManifestResourceStream(aNomRessource))
                {
                    if (aStream == null)
                    {
                        throw new ApplicationException(String.Format("Ressource non trouvée : {0}", aNomRessource));
                    }

                    // StreamReader reads the script as UTF-8 unless a byte order mark says
                    // otherwise. InitialiserBaseDeDonnees later converts each command before
                    // sending it.
                    using (StreamReader aStreamLecture = new StreamReader(aStream))
                    {
                        while (true)
                        {
                            aLigneEnCours = aStreamLecture.ReadLine();

                            if (aLigneEnCours == null)
                            {
                                break;
                            }

                            // Only trailing whitespace is trimmed here. Blank lines are skipped,
                            // and every kept line is prefixed with "\n", so the first command
                            // begins with a newline.
                            aLigneEnCours = aLigneEnCours.TrimEnd();
                            if (!string.IsNullOrEmpty(aLigneEnCours))
                            {
                                // The search is case-sensitive and matches anywhere in the line,
                                // so "set term" in lower case is not recognised, and "SET TERM"
                                // inside a comment or string still switches the delimiter.
                                int aPos = aLigneEnCours.IndexOf("SET TERM");

                                if (aPos >= 0)
                                {
                                    // Removes everything up to and including the 8 characters of
                                    // "SET TERM", then takes the first following non-blank
                                    // character as the new delimiter. For example, "SET TERM ^ ;"
                                    // gives '^'. The rest of that line, including the old
                                    // terminator, is discarded, and the line itself is never
                                    // appended.
                                    aLigneEnCours = aLigneEnCours.Remove(0, aPos + 8).TrimStart();
                                    // A line that ends right after "SET TERM" leaves an empty
                                    // string, and indexing it throws. That error is caught below
                                    // and wrapped.
                                    aCaractereDeDelimitation = aLigneEnCours[0];
                                }
                                else
                                {
                                    aAjouterCarac = true;
                                    foreach (string aValeur in aIgnorerSugement1)
                                    {
                                        // Contains is case-sensitive and matches anywhere in the
                                        // line, so any line that mentions these settings is
                                        // dropped entirely.
                                        if (aLigneEnCours.Contains(aValeur))
                                        {
                                            aAjouterCarac = false;
                                            break;
                                        }
                                    }

                                    if (aAjouterCarac)
                                    {
                                        aCommandeSql.Append("\n");
                                        // Replacing the current delimiter with '¤' marks the
                                        // command boundaries for the final split. A delimiter
                                        // character inside a string literal would also be
                                        // replaced.
                                        aCommandeSql.Append(aLigneEnCours.Replace(aCaractereDeDelimitation, '¤'));
                                    }
                                }
                            }
                        }
                    }
                }

                // The text after the last delimiter becomes a final element, which is often
                // whitespace only. Callers drop such elements.
                return aCommandeSql.ToString().Split(new char[] { '¤' });
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.DonnerCommandesDuFichier({0}, {1}, {2})", pAssembly.FullName, pNomFichier, pCaractereDeDelimitationParDefaut);

                throw new VALVIDEXDataException("FirebirdDataProvider.DonnerCommandesDuFichier", aEx);
            }
        }

        /// <summary>
        /// Adds the commands of one script to pCommandes only when the object named pChaine does
        /// not yet exist in the database. pCheminDesFichiers is a format string whose {0} receives
        /// the object name, and the existence check is run against that same name.
        /// </summary>
        private void LireCommandesXml(string pChaine, List<string> pCommandes, Assembly pAssembly, string pCheminDesFichiers, char pCaractereDeDelimitation, List<string> pDebutDeCommandeAIgnorer, _EstCeQueCaExiste pFonctionExiste)
        {
            // Declared outside the loop. It is reset for each command only when an ignore list
            // exists, and without a list it stays false for every command.
            bool aIgnorerCommande = false;

            // Existence is checked once per object, before any command runs. Every command of a
            // missing object's script is queued, even when some of them would target objects that
            // already exist.
            if (!pFonctionExiste(pChaine))
            {
                // The format places the object name in the path. For example, "Sql.Tables.{0}.sql"
                // with "CLIENTS" becomes "Sql.Tables.CLIENTS.sql".
                foreach (string aCommandeXml in this.DonnerCommandesDuFichier(pAssembly, string.Format(pCheminDesFichiers, pChaine), pCaractereDeDelimitation))
                {
                    // Blank fragments, such as the text after the final delimiter, are dropped
                    // here. Kept commands retain their leading newline and any surrounding
                    // whitespace.
                    if (!string.IsNullOrEmpty(aCommandeXml.Trim()))
                    {
                        // The ignore list is matched anywhere in the command text, not only at its
                        // start, and the match is case-insensitive. When the list is null,
                        // aIgnorerCommande stays false, so every non-blank command is kept.
                        if (pDebutDeCommandeAIgnorer != null)
                        {
                            aIgnorerCommande = false;

                            foreach (string aDebutACompare in pDebutDeCommandeAIgnorer)
                            {
                                if (!string.IsNullOrEmpty(aDebutACompare) && aCommandeXml.IndexOf(aDebutACompare, StringComparison.OrdinalIgnoreCase) != -1)
                                {
                                    aIgnorerCommande = true;
                                    break;
                                }
                            }
                        }
                        if (!aIgnorerCommande)
                        {
                            // Commands are queued in file order. Comment-only fragments still get
                            // through here and are filtered out at execution time by
                            // CommandeEstVide.
                            pCommandes.Add(aCommandeXml);
                        }
                    }
                }
            }
        }

        private bool CommandeEstVide(string pCommande)
        {
            // Despite its name, this flag becomes true as soon as real content is found. The
            // method returns its negation.
            bool aEstVide = false;
            bool aEnCommentaire = false;
            char aPrecedent = '\0';

            foreach (char aCarac in pCommande)
            {
                switch (aCarac)
                {
                    case '/':
                        if (aEnCommentaire && aPrecedent == '*')
                        {
                            aEnCommentaire = false;
                        }
                        break;

                    case '*':
                        if (!aEnCommentaire && aPrecedent == '/')
                        {
                            aEnCommentaire = true;
                        }
                        break;

                    case '\t':
                    case '\n':
                    case '\r':
                    // Whitespace never counts as content, inside or outside a comment.
                    case ' ':
                        break;

                    default:
                        // Any other character counts as content only outside a comment. Line
                        // comments starting with "--" therefore count as content.
                        if (!aEnCommentaire)
                        {
                            aEstVide = true;
                        }
                        break;
                }

                if (aEstVide)
                {
                    break;
                }

                // The previous character is updated only when the loop continues, so it always
                // refers to the character just before the current one.
                aPrecedent = aCarac;
            }

            return !aEstVide;
        }
        #endregion

        #region Fonctions de suppression d'objets de la base de données (A UTILISER UNIQUEMENT EN CAS DE FORCE MAJEURE)

        /// <summary>
        /// Supprime toutes les procedures stockées en base de données
        /// </summary>
        public void SupprimerProceduresStockees()
        {
            // Drops every stored procedure, then recreates the procedures from this assembly's
            // scripts. Missing generators and triggers are also created because the type is Tous.
            Loggers.Default.Info("FirebirdDataProvider.SupprimerProceduresStockees");
            try
            {
                // The list is read in full before any drop, so dropping procedures does not
                // disturb the enumeration.
                foreach (string aProcedure in this.ListeProcedures())
                {
                    this.SupprimerProcedure(aProcedure);
                }
                ((IDataContratBase)this).InitialiserBaseDeDonneesAssembly(Assembly.GetExecutingAssembly());
            }
            catch (Exception aEx)
            {
                Loggers.Default.Error(aEx, "FirebirdDataProvider.SupprimerProceduresStockees()");

                // Unlike the other methods, this one wraps failures in a business-level exception
                // instead of a data exception.
                throw new VALVIDEXMetierException("FirebirdDataProvider.SupprimerProceduresStockees", aEx);
            }
        }
        #endregion
        #endregion
        #endregion
        #region Methodes privees

        /// <summary>
        /// Teste le service Firebird avant tout utilisation
        /// </summary>
        public bool TesterConnexionServeurDeDonnees()
        {
            // Passing a null assembly selects the "(null, null)" form of the first error log. The
            // result is returned to the caller and does not change the static EstConnecte.
            return TesterConnexionFirebird(null, DataInitialisationValeur.Connexion);
        }
        #endregion
        #region Enumérateur vide
        /// <summary>
        /// Always yields an empty sequence.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new object[0].GetEnumerator();
        }
        #endregion
    }
}
