using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Framework.Commun.Fabrique
{
    /// <summary>
    ///  Classe abstraite de fabrique d'objet
    /// </summary>
    public abstract class FabriqueBase
    {
        /// <summary>
        /// Crée un instance d'un objet qui implémente l'interface souhaitée
        /// </summary>
        /// <param name="pNomFournisseur">Nom de l'objet qui doit = NOM_FOURNISSEUR_DEFAUT par defaut</param>
        /// <typeparam name="T">Type de l'interface à créer</typeparam>
        /// <returns>Instance de l'interface souhaitée ou null si elle ne peut être instanciée</returns>
        protected T CreerInstanceObjet<T>(string pNomFournisseur)
        {
            // This keeps default(T) when creation fails, so a caller asking for an interface gets
            // null.
            T lInstance = default(T);

            try
            {
                // Only well-formed absolute URIs go through remoting. Any other string, including
                // null, is treated as a .NET type name.
                if(System.Uri.IsWellFormedUriString(pNomFournisseur, UriKind.Absolute))
                {
                    // C'est une URI donc un remoting
                    if(ChannelServices.RegisteredChannels.Length == 0)
                    {
                        // Si aucun canal d'intialisé on le fait
                        Uri lUri = new Uri(pNomFournisseur);
                        IChannel lChannel;
                        BinaryClientFormatterSinkProvider lFormaterClient = new BinaryClientFormatterSinkProvider();
                        BinaryServerFormatterSinkProvider lFormaterServer = new BinaryServerFormatterSinkProvider();
                        lFormaterServer.TypeFilterLevel  = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
                        System.Collections.IDictionary lProprietesChannel = new System.Collections.SortedList();
                        // Port 0 leaves the port choice to the system instead of fixing one.
                        lProprietesChannel["port"] = 0;
                        lProprietesChannel["typeFilterLevel"] = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;

                        // Every scheme other than http and https, tcp for example, gets a
                        // TcpChannel.
                        if(lUri.Scheme == Uri.UriSchemeHttp || lUri.Scheme == Uri.UriSchemeHttps)
                        {
                            //UriSchemeHttps
                            lChannel = new HttpChannel(lProprietesChannel, lFormaterClient, lFormaterServer);
                        }
                        else
                        {
                            //Tcp
                            lChannel = new TcpChannel(lProprietesChannel, lFormaterClient, lFormaterServer);
                        }

                        // A channel is registered only when none exists yet. So the first URI's
                        // scheme picks the channel for the process, and later calls with another
                        // scheme reuse it.
                        ChannelServices.RegisterChannel(lChannel, false);
                    }
                    // On crée un proxy pour l'objet distant
                    lInstance = (T)Activator.GetObject(typeof(T), pNomFournisseur);
                }
                else
                {
                    // Sinon c'est une classe .NET donc on la crée en local
                    lInstance = (T)Activator.CreateInstance(Type.GetType(pNomFournisseur, true, true));
                }
            }
            catch(Exception e)
            {
                // Failures are logged and swallowed, for example an unknown type name, since
                // Type.GetType is asked to throw. The caller then gets the default value.
                Loggers.Default.Error(e, "FabriqueBase.CreerInstanceObjet<{0}>({1})", typeof(T), pNomFournisseur);
            }

            return lInstance;
        }
    }
}
