/*
 * Reads the cabinet's IDCabinet and MdpCabinet attributes as strings. Neither attribute is marked
 * required, so a section without them still loads.
 */
using System.Configuration;

namespace VALVIDEX.Global.Configuration
{
    /// <summary>
    /// Section VALVIDEX.ServeurDemat : identifiants du cabinet auprès du serveur.
    /// </summary>
    public class SectionServeurDemat : ConfigurationSection
    {
        [ConfigurationProperty("IDCabinet")]
        public string IDCabinet
        {
            get { return (string)this["IDCabinet"]; }
        }

        [ConfigurationProperty("MdpCabinet")]
        public string MdpCabinet
        {
            get { return (string)this["MdpCabinet"]; }
        }
    }
}
