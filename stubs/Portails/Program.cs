using System;
using System.Configuration;
using Mono.Unix;
using Mono.Unix.Native;

namespace Portails
{
    /// <summary>
    /// Lance les portails fiscaux de remplacement (JeDeclare, Ralbenex, ASPOne) sur 127.0.0.1, au port de ses
    /// réglages (ou du premier argument) ; les fichiers reçus vont dans le dossier des réglages (ou du second argument).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"] ?? "8086");
            string dossier = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Dossier"] ?? "Depots";
            ServeurPortails serveur = new ServeurPortails(port, dossier);
            serveur.Demarrer();
            Console.WriteLine("Portails : http://127.0.0.1:{0}/, fichiers reçus dans {1}, Ctrl+C pour arrêter.", port, dossier);
            // Il attend Ctrl+C ou kill sans lire l'entrée : lancé en arrière-plan, il serait arrêté par le terminal.
            UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) });
            serveur.Arreter();
            foreach (DepotRecu depot in serveur.Depots)
                Console.WriteLine("{0} n° {1} : {2} ({3} octets), compte {4}", depot.Portail, depot.Numero, depot.NomFichier, depot.Contenu.Length, depot.Compte);
        }
    }
}
