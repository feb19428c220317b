/*
 * Names the installed Windows service after a key read from the configuration file beside the
 * assembly. After the designer code builds the LocalSystem, auto-start installers, the constructor
 * reads the nom attribute and adds it as a suffix to both the service name and the display name.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Xml;

namespace VALVIDEX.Global.ServeurAcquisition
{
    /// <summary>
    /// installeur du service ServeurAcquisition
    /// </summary>
    [RunInstaller(true)]
    public partial class InstalleurServiceAcquisition : Installer
    {
        /// <summary>
        /// constructeur du service ServeurAcquisition
        /// </summary>
        public InstalleurServiceAcquisition()
        {
            // Must run first: it creates serviceInstaller1, which the lines below modify.
            InitializeComponent();

            string clefAlnorio = string.Empty;
            string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "VALVIDEX.Global.Configuration.dll.config");
            if (File.Exists(path))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                using (XmlTextReader xrd = new XmlTextReader(path))
                {
                    xrd.XmlResolver = null;
                    doc.Load(xrd);
                    clefAlnorio = doc.SelectSingleNode("configuration/VALVIDEX/VALVIDEX.ServeurAcquisition").Attributes["nom"].Value.ToString();
                }
            }

            // The designer service name is replaced outright, while the display name is only
            // appended to. With nom "A1", the display name becomes the designer text plus "-A1".
            // If the file is absent, the key stays empty and both names end in "-".
            serviceInstaller1.ServiceName = "VALVIDEX - ServiceAcquisition-" + clefAlnorio;
            serviceInstaller1.DisplayName += "-" + clefAlnorio;

        }//fin InstalleurServiceAcquisition
    }//fin InstalleurServiceAcquisition
}//fin VALVIDEX.Global.ServeurAcquisition
