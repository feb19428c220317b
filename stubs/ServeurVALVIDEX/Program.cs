using System;
using System.Configuration;

namespace ServeurVALVIDEX
{
    /// <summary>
    /// Lance le serveur VALVIDEX de remplacement sur 127.0.0.1, au port de ses réglages (ou du premier argument).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"] ?? "8085");
            Serveur.Demarrer(port, new Version(ConfigurationManager.AppSettings["VersionServeurDemat"] ?? "1.0.0.0"));
            Console.WriteLine("ServeurVALVIDEX : tcp://127.0.0.1:{0}/<contrat>, Ctrl+C pour arrêter.", port);
            // Il ne lit pas l'entrée : lancé en arrière-plan, il serait arrêté par le terminal ; il tourne jusqu'à ce qu'on l'arrête.
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
