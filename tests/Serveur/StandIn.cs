using System;
using System.Globalization;
using System.Threading;
using VALVIDEX.Global.Configuration;
using VALVIDEX.Global.Interop;

namespace VALVIDEX.Tests.Serveur
{
    /// <summary>
    /// Démarre une fois, dans le processus des tests, le serveur VALVIDEX de remplacement (stubs/ServeurVALVIDEX) sur
    /// 127.0.0.1, au port et à la version de la configuration livrée : les services l'atteignent par MetierFabrique.
    /// </summary>
    internal static class StandIn
    {
        internal static void Demarrer()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            global::ServeurVALVIDEX.Serveur.Demarrer(new Uri(VALVIDEXConfiguration.Instance.TypesContrat.Serveur).Port,
                new Version(VALVIDEXInteropConfiguration.Instance.ServeurDemat.VersionServeurDemat));
        }
    }
}
