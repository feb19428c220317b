/*
 * Checks what FabriqueLocalRemoting.CreerInstanceObjet, reached through FabriqueTest, returns for
 * three inputs. An assembly-qualified type name gives a local instance, and a tcp URI gives a
 * remoting proxy to an object served on loopback. An unknown type name gives null. ServiceEcho
 * derives from MarshalByRefObject, so the same class can be created directly or published over
 * remoting.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using VALVIDEX.Framework.Commun.Fabrique;
using Xunit;

namespace VALVIDEX.Tests.Framework
{
    public interface IServiceEcho
    {
        string Echo(string pTexte);
    }

    public class ServiceEcho : MarshalByRefObject, IServiceEcho
    {
        public string Echo(string pTexte)
        {
            return "echo:" + pTexte;
        }
    }

    /// <summary>
    /// Fabrique de test : expose CreerInstanceObjet comme le fait MetierFabrique
    /// </summary>
    public class FabriqueTest : FabriqueLocalRemoting
    {
        public T Creer<T>(string pNomFournisseur)
        {
            return CreerInstanceObjet<T>(pNomFournisseur);
        }
    }

    public class FabriqueTests
    {
        [Fact]
        public void CreerInstanceObjet_NomDeType_CreeLObjetLocal()
        {
            IServiceEcho service = new FabriqueTest().Creer<IServiceEcho>(typeof(ServiceEcho).AssemblyQualifiedName);

            Assert.IsType<ServiceEcho>(service);
            Assert.Equal("echo:a", service.Echo("a"));
        }

        [Fact]
        public void CreerInstanceObjet_UriTcp_DonneUnProxyVersLObjetServi()
        {
            // Binding to port 0 lets the system choose a free port, which is read and then
            // released for the channel.
            TcpListener ecoute = new TcpListener(IPAddress.Loopback, 0);
            ecoute.Start();
            int port = ((IPEndPoint)ecoute.LocalEndpoint).Port;
            ecoute.Stop();

            IDictionary proprietes = new Hashtable();
            proprietes["port"] = port;
            proprietes["bindTo"] = "127.0.0.1";
            // Putting the port in the name gives each registered channel a distinct name.
            proprietes["name"] = "tcp-test-" + port;
            TcpChannel canal = new TcpChannel(proprietes, new BinaryClientFormatterSinkProvider(), new BinaryServerFormatterSinkProvider());
            ChannelServices.RegisterChannel(canal, false);
            ServiceEcho servi = new ServiceEcho();
            // Publishes this instance under the URI ServiceEcho, the path the tcp address below
            // points to.
            RemotingServices.Marshal(servi, "ServiceEcho");
            try
            {
                IServiceEcho service = new FabriqueTest().Creer<IServiceEcho>(string.Format("tcp://127.0.0.1:{0}/ServiceEcho", port));

                Assert.True(RemotingServices.IsTransparentProxy(service));
                Assert.Equal("echo:b", service.Echo("b"));
            }
            finally
            {
                // The object and channel are removed even when an assertion fails, so neither
                // stays registered in the process.
                RemotingServices.Disconnect(servi);
                ChannelServices.UnregisterChannel(canal);
            }
        }

        [Fact]
        public void CreerInstanceObjet_TypeInconnu_RetourneNull()
        {
            Assert.Null(new FabriqueTest().Creer<IServiceEcho>("VALVIDEX.Inexistant.Service, VALVIDEX.Inexistant"));
        }
    }
}
