/*
 * Starts a ServeurTds on a local port, connects the global Persistance class, sends one statistic,
 * and checks the single stored-procedure call the server records along with its parameters. A
 * second test calls the same method without Connexion and expects the refusal text instead of an
 * empty string.
 */
using System;
using ServeurSql;
using Xunit;

namespace VALVIDEX.Tests.Persistance
{
    public class PersistanceTests
    {
        [Fact]
        public void UneStatistiqueArriveAuServeurAvecSesValeurs()
        {
            // Le port est celui du réglage Persistance.Serveur du fichier de configuration des tests.
            ServeurTds serveur = new ServeurTds(14330);
            serveur.Demarrer();
            try
            {
                global::Persistance persistance = new global::Persistance();
                Assert.True(persistance.Connexion());
                Stat stat = new Stat { Cabinet = "CAB01", Licence = "LIC", Societe = "Société A", Certificat = "CERT", Categorie1 = "GED",
                    Categorie2 = "Depot", Categorie3 = "", Categorie4 = "", Type = "Utilisation", Date = new DateTime(2026, 12, 14, 10, 30, 0) };

                // An empty return string means success, while the unconnected case below returns a
                // message instead.
                Assert.Equal("", persistance.espace_client_ajouter_Stat(stat));
                persistance.Deconnexion();

                // Assert.Single also proves that only one procedure call reached the server;
                // Deconnexion runs before the calls are read.
                AppelProcedure appel = Assert.Single(serveur.Appels);
                Assert.Equal("dbo.Log_AddStat", appel.Procedure);
                Assert.Equal("CAB01", appel.Parametres["@Cabinet"]);
                Assert.Equal("Société A", appel.Parametres["@Societe"]);
                Assert.Equal("Utilisation", appel.Parametres["@TYPE"]);
                Assert.Equal(stat.Date, appel.Parametres["@DATE"]);
            }
            finally
            {
                serveur.Arreter();
            }
        }

        [Fact]
        public void SansConnexionLaStatistiqueEstRefusee()
        {
            Assert.Equal("Pas de connexion à la base", new global::Persistance().espace_client_ajouter_Stat(new Stat()));
        }
    }
}
