using System;
using System.Configuration;
using Mono.Unix;
using Mono.Unix.Native;

namespace ServeurSql
{
    /// <summary>
    /// Lance le serveur SQL de remplacement sur 127.0.0.1, au port de ses réglages (ou du premier argument).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"] ?? "1433");
            ServeurTds serveur = new ServeurTds(port);
            serveur.Demarrer();
            Console.WriteLine("ServeurSql : 127.0.0.1:{0}, Ctrl+C pour arrêter.", port);
            // Il attend Ctrl+C ou kill sans lire l'entrée : lancé en arrière-plan, il serait arrêté par le terminal.
            UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) });
            foreach (AppelProcedure appel in serveur.Appels)
                Console.WriteLine("{0} {1}", appel.Procedure, string.Join(", ", appel.Parametres));
        }
    }
}
