#region NameSpace
using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Supervision.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Management;
using System.Text.RegularExpressions;
using VALVIDEX.Framework.Commun.Outils;
#endregion
namespace VALVIDEX.Framework.Commun.Modeles
{
    #region Class InfoNomMachine
    /// <summary>
    /// Classe qui gère les noms et les Ip
    /// des postes sur le réseau
    /// </summary>
    public class InfoNomMachine
    {
        #region Proprietes prives
        /// <summary>
        /// Set only by InitialiserInfoNomMachine; stays null when the name cannot be matched to an
        /// address.
        /// </summary>
        private IPAddress _ip;
        private string _nomMachine;
        private string _nomUtilise;
        private int _port;
        #endregion
        #region Proprietes Static prives
        private static readonly object _verrouDictionnaire = new object();
        /// <summary>
        /// Shared by all instances and filled once by InitialiserDictionnaireIpv4. The key is the
        /// IPv4 text and the value is the machine name.
        /// </summary>
        private static Dictionary<string, string> _dictionnaireInfoMachine; 
        #endregion
        #region Evenements
        public delegate void DictionnaireIpEventHandler(EventArgs e);

        /// <summary>
        /// Raised by FinDictionnaire on the thread-pool thread that filled the dictionary, not on
        /// the caller's thread.
        /// </summary>
        public static event DictionnaireIpEventHandler DictionnaireEvent; 
        #endregion
        #region Deleguent
        /// <summary>
        /// Lets DebutDictionnaire run InitialiserDictionnaireIpv4 through BeginInvoke.
        /// </summary>
        private delegate void AsyncInitialiserDictionnaire(); 
        #endregion

        #region Constructeurs
        /// <param name="pNomMachine"> Nom ou Ip de la machine </param>
        public InfoNomMachine(string pNomMachine)
        {
            // Failures are only logged, so a constructed instance may have every field left at its
            // default.
            try
            {
                // With a null or empty name nothing is set: NomMachine, NomSelectionne and Ip stay
                // null and Port stays 0.
                if (!string.IsNullOrEmpty(pNomMachine))
                {
                    // Resolution happens only if the shared dictionary already exists. Otherwise
                    // this call leaves every field unset.
                    InitialiserInfoNomMachine(pNomMachine);
                }
            }
            catch (Exception ex)
            {
                Loggers.ValvidexConfig.Error(ex, "VALVIDEX.Framework.Commun.Modeles.InfoNomMachine({0})", pNomMachine);
            }
        }
        /// <summary>
        /// Instancie une nouvelle instance d'InfoNomMachine
        /// </summary>
        /// <param name="pNomMachine">Nom de la machien à traiter</param>
        /// <param name="pPort">Port utilisé</param>
        public InfoNomMachine(string pNomMachine, int pPort)
        {
            try
            {
                // Both names start as the raw input, so they stay usable even when the dictionary
                // is not filled and the initialiser returns early.
                _nomMachine = _nomUtilise = pNomMachine;
                _port = pPort;
                InitialiserInfoNomMachine(_nomUtilise);
            }
            catch (Exception ex)
            {
                Loggers.ValvidexConfig.Error(ex, "VALVIDEX.Framework.Commun.Modeles.InfoNomMachine({0})", pNomMachine);
            }
        }
        /// <summary>
        /// Instancie une nouvelle instance d'une InfoNomMachine en
        /// copiant les propriétés d'une autre instance d'InfoNomMachine
        /// </summary>
        /// <param name="pInfoNomMachine">Instance d'InfoNomMachine
        /// à copier</param>
        public InfoNomMachine(InfoNomMachine pInfoNomMachine)
        {
            try
            {
                // Copies from NomSelectionne, not NomMachine, so a source built from an IP starts
                // from its normalised address text.
                _nomMachine = _nomUtilise = pInfoNomMachine.NomSelectionne;
                _port = pInfoNomMachine.Port;
                InitialiserInfoNomMachine(_nomUtilise);
            }
            catch (Exception ex)
            {
                Loggers.ValvidexConfig.Error(ex, "VALVIDEX.Framework.Commun.Modeles.InfoNomMachine({0})", pInfoNomMachine);
            }
        }
        #endregion
        #region Propriétés Publiques
        public IPAddress Ip
        {
            get { return _ip; }
        }

        public string NomMachine
        {
            get { return _nomMachine; }
        }

        public int Port
        {
            get { return _port; }
            set { _port = value; }   
        }
        /// <summary>
        /// Retourne le nom de la machine utilisé, s'il a ete instancié
        /// avec un ip, retourne le nom correspondant trouvé dans le dicitonnaire
        /// </summary>
        public string NomSelectionne
        {
            get { return _nomUtilise; }
            set { _nomUtilise = value; }
        }
        /// <summary>
        /// Retourne TRUE si la chaine passé à l'appel du constructeur est
        /// une adresse ip
        /// </summary>
        public bool NomSelectionneEstUneIp
        {
            // True only when the selected text matches the dotted IPv4 pattern, not a host name.
            get { return (_nomUtilise != null) && EstUneAdresseIp(_nomUtilise); }
        }
        /// <summary>
        /// Retourne le dictionnaire de comparaison des ip/nom des machines
        /// </summary>
        public static Dictionary<string, string> DictionnaireIpV4
        {
            get
            {
                // The first access blocks until every server on the network has been resolved by
                // DNS. Later accesses return the same instance.
                InitialiserDictionnaireIpv4();
                return _dictionnaireInfoMachine;
            }
        }
        #endregion
        #region Méthodes Publiques
        /// <summary>
        /// Surcharge de la méthode ToString()
        /// </summary>
        /// <returns> une chaine de catactères sur le nom de 
        /// du <c> this </c> et ses infos formaté </returns>
        public override string ToString()
        {
            return string.Format("Nom:{0} IP:{1} Port:{2}", _nomMachine, _ip, _port);
        }
        /// <summary>
        /// Méthode permettant de récuperer l'ip d'une machine à partir de son nom
        /// parmi la liste d'ipV4 d'une machine
        /// </summary>
        /// <param name="pNomMachine">Nom de la machien pour qui
        /// l'on souhaite récuperer l'Ip</param>
        public static string RecupererPremiereIpV4(string pNomMachine)
        {
            List<IPAddress> ipList = null;
            string ip = null;
            try
            {
                if (!string.IsNullOrEmpty(pNomMachine))
                {
                    //Récuperation des IP de la machine
                    try
                    {
                        // Keeps only IPv4 addresses. A machine that exposes only IPv6 gives null.
                        ipList = new List<IPAddress>(Dns.GetHostEntry(pNomMachine).AddressList).FindAll(delegate(IPAddress i)
                                                                                                            {
                                                                                                                return i.AddressFamily ==
                                                                                                                       AddressFamily.
                                                                                                                           InterNetwork;
                                                                                                            });
                    }
                    catch
                    {
                        // An unresolvable name is logged as off the network and the method returns
                        // null instead of throwing.
                        Loggers.ValvidexConfig.Warning("Cette machine n'est pas sur le reseau : {0}", pNomMachine);
                    }
                    if ((ipList != null) && (ipList.Count > 0))
                    {
                        if (ipList.Count == 0)
                        {
                            Loggers.ValvidexConfig.Debug(" - Pas d'Ip reconnu.");
                        }
                        if (ipList.Count > 1)
                        {

                            Loggers.ValvidexConfig.Debug(" - Il y à plus d'une 'ip???");
                            Loggers.ValvidexConfig.Debug("Liste IpV4 de {0} :", pNomMachine);
                            foreach (IPAddress adr in ipList)
                            {
                                Loggers.ValvidexConfig.Debug(" - {0}", adr.ToString());
                            }
                        }
                        if (ipList.Count > 0)
                        {
                            // When several IPv4 addresses exist, the first in resolver order is
                            // used.
                            ip = ipList[0].ToString();
                            Loggers.Default.Debug(" - La machine {0} à pour ip: {1}", pNomMachine, ip);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.ValvidexConfig.Error(ex, " VALVIDEX.Framework.Commun.Modeles.InfoNomMachine.RecupererPremiereIpV4({0})", pNomMachine);
            }
            // Null when the name is empty, unknown or has no IPv4 address.
            return ip;
        }
        /// <summary>
        /// Méthode attendant une ip en paramètre et retournant le nom correspondant
        /// s'il est trouvé dans le dictionnaire 
        /// </summary>
        /// <param name="pIpMachine">Adresse IP dont on recherche le nom de la machine associée</param>
        /// <returns>return une chaine de caractère contenant le nom de la machine correspondant à l'IP passé en paramètre
        /// </returns>
        public static string RecupererNomMachine(string pIpMachine)
        {
            string nomMachine = null;
            try
            {
                if (!string.IsNullOrEmpty(pIpMachine))
                {                    
                    // The first call triggers the blocking dictionary fill. An IP that is not in
                    // the dictionary leaves the result null.
                    DictionnaireIpV4.TryGetValue(pIpMachine, out nomMachine);
                }
            }
            catch (Exception ex)
            {
                Loggers.ValvidexConfig.Error(ex, " VALVIDEX.Framework.Commun.Modeles.InfoNomMachine.RecupererNomMachine({0})", pIpMachine);
            }
            return nomMachine;

        }
        /// <summary>
        /// Méthode permettant de déteminé si une chaine de caracètre correspond à 
        /// une adresse IP de type v4
        /// </summary>
        /// <param name="pNomMachine">chaine de caractère que l'on souhaite traiter</param>
        /// <returns> retourne <see cref="bool"/> TRUE si la chaine de caractère correspond à
        /// une IP v4 sinon FALSE  </returns>
        public static bool EstUneAdresseIp(string pNomMachine)
        {
            bool isIP = false;
            try
            {
                if(!string.IsNullOrEmpty(pNomMachine))
                {
                    // Each octet is limited to 0-255 and may have leading zeros, e.g. "010".
                    // Exactly four dot-separated octets are required, so "1.2.3" fails.
                    const string IP_PATTERN = @"^(25[0-5]|2[0-4]\d|[0-1]?\d?\d)(\.(25[0-5]|2[0-4]\d|[0-1]?\d?\d)){3}$";
                    isIP = Regex.IsMatch(pNomMachine, IP_PATTERN);
                }
            }
            catch (Exception ex)
            {
                Loggers.ValvidexConfig.Error(ex, " VALVIDEX.Framework.Commun.Modeles.InfoNomMachine.EstUneAdresseIp({0})", pNomMachine);
            }
            return isIP;

        }
        /// <summary>
        /// Selon les spécification d'une classe utilisée avec un 
        /// dictionnaire le hashcode, Egals et l'operateur doivent être surchargé
        /// ci dessous la surcharge d'égalité entre les instances
        /// </summary>
        public override bool Equals(object obj)
        {
            // Equality uses only NomMachine, compared case-insensitively; Ip and Port are ignored.
            bool result = false;
            InfoNomMachine infoTmp = obj as InfoNomMachine;
            if(infoTmp != null)
            {
                result = String.Compare(NomMachine, infoTmp.NomMachine, true) == 0;
            }
            return result;
        }
        /// <summary>
        /// Surcharge de la methode Hash
        /// </summary>
        public override int GetHashCode()
        {
            // Uses the same culture-aware, case-insensitive rule as Equals, so names that compare
            // equal also hash equal.
            return NomMachine == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode(NomMachine);
        }
        /// <summary>
        /// Cette methode lance le remplissage du dictionnaire en asynchrone
        /// c'est a dire qu'elle retourne immediatement et repond
        /// par appel de l'evenement DictionnaireEvent
        /// </summary>
        public static void DebutDictionnaire()
        {
            AsyncInitialiserDictionnaire pHelper = InitialiserDictionnaireIpv4;
            // Returns at once. The helper travels as AsyncState so that FinDictionnaire can call
            // EndInvoke on it.
            pHelper.BeginInvoke(FinDictionnaire, pHelper);
        }
        #endregion

        #region Methodes privées
        /// <summary>
        /// Repére le nom et l'ip à utilisé pour la connecter au 
        /// service 
        /// </summary>
        /// <param name="pNomMachine"> nom de la machine à contacter </param>
        private void InitialiserInfoNomMachine(string pNomMachine)
        {
            try
            {
                // Does nothing until the dictionary has been created, so instances built before
                // DictionnaireIpV4 is first read keep only the raw values.
                if(_dictionnaireInfoMachine != null)
                {
                    if (!string.IsNullOrEmpty(pNomMachine))
                    {
                        //c'est une ip
                        if(EstUneAdresseIp(pNomMachine))
                        {
                            // Null when the IP has no entry in the dictionary.
                            _nomMachine = RecupererNomMachine(pNomMachine);
                            //Conversion en format IpAddress.
                            if (IPAddress.TryParse(pNomMachine, out _ip))
                            {
                                // Replaces the given text with the text form of the parsed
                                // address.
                                _nomUtilise = _ip.ToString();
                            }
                            else
                            {
                                _nomUtilise = pNomMachine;
                            }
                        }
                        else //c'est un nom machine
                        {    
                            //Tentative de récuperation de l'ip à partir du nom machine
                            foreach(KeyValuePair<string, string> entry in DictionnaireIpV4)
                            {
                                // The match is case-insensitive, and the dictionary's spelling of
                                // the name is kept.
                                if(string.Compare(entry.Value, pNomMachine, true) == 0)
                                {
                                    pNomMachine = entry.Value;
                                    IPAddress.TryParse(entry.Key, out _ip);
                                    break;
                                }
                            }
                            // When no entry matches, the name is kept as given and Ip stays null.
                            _nomUtilise = _nomMachine = pNomMachine;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.ValvidexConfig.Error(ex, "InfoNomMachine.InitialiserInfoNomMachine({0})", pNomMachine);
            }
        }
        /// <summary>
        /// Remplis le dictionnaire avec l'ip et le nom de la machine 
        /// Methode bloquante
        /// </summary>
        public static void InitialiserDictionnaireIpv4()
        {
            string ip = null;
            // Builds the dictionary only once, so machines added to the network later are never
            // picked up.
            lock (_verrouDictionnaire)
            if (_dictionnaireInfoMachine == null)
            {
                Dictionary<string, string> dictionnaire = new Dictionary<string, string>();
                // Loopback is always present, so this entry resolves even when the server list is
                // empty.
                dictionnaire.Add("127.0.0.1", "localhost");
                foreach(var pServeurInfo in FonctionsNonManagees.GetServerList())
                {
                    ip = RecupererPremiereIpV4(pServeurInfo.Nom);
                    if(ip != null)
                    {
                        //Parfois plusieurs machines de la liste ont des noms differents
                        //mais la methode <RecupererPremiereIpV4> renvoie la meme ip,
                        //il faut donc tester si la collection <_dictionnaireInfoMachine>
                        //contient deja cette ip avant l'ADD.
                        if (!dictionnaire.ContainsKey(ip))
                        {
                            // When two names resolve to the same IP, the first server listed keeps
                            // the entry.
                            dictionnaire.Add(ip, pServeurInfo.Nom);
                        }
                    }
                    else
                    {
                        Loggers.ValvidexConfig.Debug("ip:null || Nom:{0}", pServeurInfo.Nom);
                        Loggers.ValvidexConfig.Warning("la machine {0} n'a pas d'ip elle ne sera pas ajouté au DictionnaireIpV4", pServeurInfo.Nom);
                    }
                }
                _dictionnaireInfoMachine = dictionnaire;
            }
        }
        /// <summary>
        /// lerappel de l'evenement
        /// </summary>
        /// <param name="pAsyncResult"></param>
        private static void FinDictionnaire(IAsyncResult pAsyncResult)
        {
            AsyncInitialiserDictionnaire pHelper = pAsyncResult.AsyncState as AsyncInitialiserDictionnaire;
            if(pHelper != null)
            {
                // EndInvoke rethrows any exception from the fill. In that case the event is not
                // raised.
                pHelper.EndInvoke(pAsyncResult);
                OnDictionnaireIpCompleted();
            }
        }
        private static void OnDictionnaireIpCompleted()
        {
            if(DictionnaireEvent != null)
            {
                DictionnaireEvent(EventArgs.Empty);
            }
        }
        #endregion
    }
    #endregion
}
