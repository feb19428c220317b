using System;
using FirebirdSql.Data.FirebirdClient;
using VALVIDEX.Framework.Data.Firebird;
using Xunit;

namespace VALVIDEX.Tests.Data
{
    /// <summary>
    /// Fournisseur concret, comme ceux des assemblies de données côté serveur.
    /// </summary>
    public class FournisseurTest : FirebirdDataProvider
    {
        public FournisseurTest(string pChaineDeConnexion)
            : base(pChaineDeConnexion)
        {
        }
    }

    /// <summary>
    /// Fournisseur Firebird sur le serveur local démarré par .ci/firebird.sh (127.0.0.1, SYSDBA / masterkey).
    /// </summary>
    public class FirebirdDataProviderTests
    {
        private const string ChaineDeConnexion = "DataSource=127.0.0.1;Port=3050;Database=/var/lib/firebird/3.0/data/valvidex_tests.fdb;User=SYSDBA;Password=masterkey";

        [Fact]
        public void NouvelleBase_InitialiseeParLesScripts_ExistencesEtVersion()
        {
            // Base neuve à chaque passage : le constructeur y crée la table et les procédures des scripts embarqués.
            FbConnection.CreateDatabase(ChaineDeConnexion, overwrite: true);
            FournisseurTest fournisseur = new FournisseurTest(ChaineDeConnexion);

            Assert.True(FirebirdDataProvider.EstInitialise);
            Assert.True(fournisseur.TableExiste("VERSIONS"));
            Assert.True(fournisseur.ProcedureExiste("VERSIONS_INSERER"));
            Assert.True(fournisseur.ProcedureExiste("VERSIONS_VERSION"));
            Assert.False(fournisseur.TableExiste("ABSENTE"));
            Assert.False(fournisseur.ProcedureExiste("ABSENTE"));

            Assert.Null(fournisseur.LireVersion("GED"));
            fournisseur.EnregistrerNumeroVersion("GED", new Version(2, 4, 1, 7));
            Assert.Equal(new Version(2, 4, 1, 7), fournisseur.LireVersion("GED"));
        }
    }
}
