// Stand-in for the firm's VALVIDEX server, which is not in the code: the application server that the client
// parts reach by .NET Remoting (MetierFabrique, the tcp:// entries of VALVIDEX.Global.Configuration.dll.config).
// It serves on 127.0.0.1, each under its interface name (tcp://127.0.0.1:PORT/<InterfaceName>), the server-side
// contracts that the jobs call: the dispatcher, the proxies of GED, Demat, Collaboratif, GestionLicences,
// JeDeclare, Alnorio and ServeurApplications (with upload and EBICS), and the client contracts that no class of
// the code implements (Workflow, Droits, GestionTiers, B2B). It keeps everything in memory (Magasin) and answers
// every list, count and status from what it stored. Members that no job calls throw NotSupportedException.
// Its licence service refuses every product.
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using VALVIDEX.Global.Metier.Modeles.Serveur;

namespace ServeurVALVIDEX
{
    /// <summary>
    /// Publication des contrats du serveur VALVIDEX de remplacement.
    /// </summary>
    public static class Serveur
    {
        private static TcpChannel _canal;

        /// <summary>
        /// Ouvre le canal TCP sur 127.0.0.1:pPort et publie chaque contrat sous le nom de son interface ;
        /// le serveur s'inscrit dans le registre des versions avec pVersionServeurDemat. Un second appel ne fait rien.
        /// </summary>
        public static void Demarrer(int pPort, Version pVersionServeurDemat)
        {
            lock (Magasin.Verrou)
            {
                if (_canal != null)
                    return;
                // Niveau Full : les postes passent des objets par référence (flux de fichiers).
                BinaryServerFormatterSinkProvider vFormateur = new BinaryServerFormatterSinkProvider();
                vFormateur.TypeFilterLevel = TypeFilterLevel.Full;
                IDictionary vProprietes = new Hashtable();
                vProprietes["name"] = "ServeurVALVIDEX";
                vProprietes["port"] = pPort;
                vProprietes["bindTo"] = "127.0.0.1";
                _canal = new TcpChannel(vProprietes, new BinaryClientFormatterSinkProvider(), vFormateur);
                ChannelServices.RegisterChannel(_canal, false);

                Publier(typeof(ServeurDispatcheur), "IDispatcheurMetierServeurContrat");
                Publier(typeof(ServeurGed), "IGedMetierServeurProxyContrat");
                Publier(typeof(ServeurDemat), "IDematMetierProxyContrat");
                Publier(typeof(ServeurCollaboratif), "ICollaboratifMetierProxyContrat");
                Publier(typeof(ServeurGestionLicences), "IGestionLicencesMetierProxyContrat");
                Publier(typeof(ServeurJeDeclare), "IJeDeclareMetierProxyContrat");
                Publier(typeof(ServeurAlnorio), "IAlnorioMetierProxyContrat");
                Publier(typeof(ServeurApplications), "IServeurApplicationsMetierServeurProxyContrat");
                Publier(typeof(ServeurApplications), "IServeurApplicationsMetierServeurProxyContratEBICS");
                Publier(typeof(ServeurWorkflow), "IWorkflowMetierContrat");
                Publier(typeof(ServeurDroits), "IDroitsMetierContrat");
                Publier(typeof(ServeurDroits), "IDroitsMetierProxyContrat");
                Publier(typeof(ServeurGestionTiers), "IGestionTiersMetierContrat");
                Publier(typeof(ServeurB2B), "IB2BMetierContrat");

                Magasin.VersionServeurDemat = pVersionServeurDemat;
                Magasin.Versions.Add(new VALVIDEXServeurVersion(VALVIDEXServeurType.APPLICATIONS, pVersionServeurDemat, Environment.MachineName, "127.0.0.1"));
            }
        }

        private static void Publier(Type pType, string pNomContrat)
        {
            RemotingConfiguration.RegisterWellKnownServiceType(pType, pNomContrat, WellKnownObjectMode.Singleton);
        }
    }
}
