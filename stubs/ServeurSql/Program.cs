using System;
using System.Configuration;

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
            Console.WriteLine("ServeurSql : 127.0.0.1:{0}, Entrée pour arrêter.", port);
            Console.ReadLine();
            foreach (AppelProcedure appel in serveur.Appels)
                Console.WriteLine("{0} {1}", appel.Procedure, string.Join(", ", appel.Parametres));
        }
    }
}
