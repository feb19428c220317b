using System;
using System.Management;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Propriétés d'un service Windows (Win32_Service)
    /// </summary>
    public class ServiceProperties
    {
        /// <summary>
        /// Indique si le service est démarré
        /// </summary>
        public bool Started { get; set; }
    }

    /// <summary>
    /// Interrogation des services Windows par WMI
    /// </summary>
    public static class ServicesManager
    {
        /// <summary>
        /// Retourne les propriétés d'un service d'une machine
        /// </summary>
        /// <param name="pNomMachine">Nom de la machine</param>
        /// <param name="pNomService">Nom du service</param>
        /// <returns>Propriétés du service, null si le service est inconnu</returns>
        public static ServiceProperties GetServiceProperties(string pNomMachine, string pNomService)
        {
            ManagementScope portee = new ManagementScope(String.Format(@"\\{0}\root\cimv2", pNomMachine));
            SelectQuery requete = new SelectQuery("Win32_Service", String.Format("Name='{0}'", pNomService.Replace("'", "\\'")));
            using (ManagementObjectSearcher recherche = new ManagementObjectSearcher(portee, requete))
            {
                foreach (ManagementObject service in recherche.Get())
                {
                    return new ServiceProperties
                    {
                        Started = (bool)service[ServicePropertiesElementsValeur.Started.ToString()]
                    };
                }
            }
            return null;
        }
    }
}
