// Stand-in for the partner tax portals that VALVIDEX files declarations to: JeDeclare (VALVIDEX.Global.JeDeclare, SOAP operation
// DeposeInterchange of CommunicationV2Service), Ralbenex (VALVIDEX.Global.Ralbenex, DeposerFichierSansControle of WSFlux) and ASPOne
// (VALVIDEX.Global's ASPOneCommunication, Authentification then DeposeInterchange). The real portals are SOAP web services on
// the internet; this small HttpListener on 127.0.0.1 takes each SOAP call, keeps the filed document (in Depots,
// and as a file in its folder when one is given) and answers as the code expects: JeDeclare "00" with a deposit
// number ("06" when the password is empty), Ralbenex OK_FIC_RECU with a chrono number, ASPOne a token for a
// non-empty password, then "00" with the deposit number.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Portails
{
    /// <summary>
    /// Un document reçu par un portail.
    /// </summary>
    public class DepotRecu
    {
        public string Portail { get; set; }
        public int Numero { get; set; }
        public string Compte { get; set; }
        public string NomFichier { get; set; }
        public byte[] Contenu { get; set; }
        public string Sujet { get; set; }
        public string TypeProcedure { get; set; }
        /// <summary>Numéro d'habilitation (ASPOne) ou somme MD5 annoncée (Ralbenex).</summary>
        public string Complement { get; set; }
        /// <summary>Taille annoncée du fichier (Ralbenex).</summary>
        public long Taille { get; set; }
    }

    public class ServeurPortails
    {
        private static readonly XNamespace _soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly HttpListener _ecoute = new HttpListener();
        private readonly string _dossier;
        private readonly Dictionary<string, string> _jetons = new Dictionary<string, string>();
        private int _dernierNumero;

        public ServeurPortails(int pPort, string pDossier = null)
        {
            _ecoute.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", pPort));
            _dossier = pDossier;
        }

        /// <summary>
        /// Documents reçus, dans l'ordre.
        /// </summary>
        public List<DepotRecu> Depots { get; } = new List<DepotRecu>();

        public void Demarrer()
        {
            if (_dossier != null)
                Directory.CreateDirectory(_dossier);
            _ecoute.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext contexte = _ecoute.GetContext();
                        try { Servir(contexte); }
                        catch (Exception) { contexte.Response.Abort(); }
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
            }) { IsBackground = true }.Start();
        }

        public void Arreter()
        {
            _ecoute.Close();
        }

        private void Servir(HttpListenerContext pContexte)
        {
            XElement appel = XDocument.Load(pContexte.Request.InputStream).Root.Element(_soap + "Body").Elements().First();
            XNamespace ns = appel.Name.Namespace;
            Func<string, string> valeur = nom => (string)appel.Descendants(ns + nom).FirstOrDefault();
            XElement reponse;
            int statut = 200;

            switch (appel.Name.LocalName)
            {
                case "DeposeInterchangeRequest": // JeDeclare
                    string code = "06";
                    XElement numeroADS = null;
                    // Any non-empty password is accepted here and an empty one gives code "06",
                    // without checking the account or the password, unlike a real portal, which
                    // authenticates the caller.
                    if (!string.IsNullOrEmpty(valeur("motDePasse")))
                    {
                        DepotRecu depot = Garder("JeDeclare", valeur("nom"), "interchange", Convert.FromBase64String(valeur("pieceJointe")),
                                                 valeur("sujet"), valeur("typeProcedure"), null);
                        code = "00";
                        numeroADS = new XElement(ns + "numeroADS", depot.Numero);
                    }
                    reponse = new XElement(ns + "DeposeInterchangeResponse", new XElement(ns + "codeRetour", code), numeroADS);
                    break;

                case "DeposerFichierSansControle": // Ralbenex
                    DepotRecu fichier = Garder("Ralbenex", valeur("numCollab"), valeur("nomFichier"), Convert.FromBase64String(valeur("contenu")),
                                               null, null, valeur("checksum"));
                    fichier.Taille = long.Parse(valeur("taille"));
                    reponse = new XElement(ns + "DeposerFichierSansControleResponse",
                                           new XElement(ns + "DeposerFichierSansControleResult", "OK_FIC_RECU"),
                                           new XElement(ns + "numChrono", fichier.Numero));
                    break;

                case "Authentification": // ASPOne
                    string jeton = string.Empty;
                    // Any non-empty password gets a fresh token without checking the account. A
                    // real portal would refuse bad credentials. The tokens are kept for the whole
                    // run and never expire.
                    if (!string.IsNullOrEmpty(valeur("motDePasse")))
                    {
                        jeton = Guid.NewGuid().ToString("N");
                        lock (_jetons)
                            _jetons[jeton] = valeur("compte");
                    }
                    reponse = new XElement(ns + "AuthentificationResponse", new XElement(ns + "AuthentificationResult", jeton));
                    break;

                case "DeposeInterchange": // ASPOne
                    string compte;
                    string codeRetour = "01", message = "Jeton d'authentification inconnu";
                    lock (_jetons)
                        _jetons.TryGetValue(valeur("jeton") ?? string.Empty, out compte);
                    if (compte != null)
                    {
                        DepotRecu interchange = Garder("ASPOne", compte, valeur("nomFichier"), Convert.FromBase64String(valeur("pieceJointe")),
                                                       valeur("sujet"), valeur("typeProcedure"), valeur("numeroHabilitation"));
                        codeRetour = "00";
                        message = "Dépôt n° " + interchange.Numero;
                    }
                    reponse = new XElement(ns + "DeposeInterchangeResponse", new XElement(ns + "DeposeInterchangeResult", codeRetour),
                                           new XElement(ns + "message", message));
                    break;

                default:
                    statut = 500;
                    reponse = new XElement(_soap + "Fault", new XElement("faultcode", "soap:Client"),
                                           new XElement("faultstring", "Opération inconnue : " + appel.Name.LocalName));
                    break;
            }

            byte[] octets = Encoding.UTF8.GetBytes(new XElement(_soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", _soap),
                                                                new XElement(_soap + "Body", reponse)).ToString(SaveOptions.DisableFormatting));
            pContexte.Response.StatusCode = statut;
            pContexte.Response.ContentType = "text/xml; charset=utf-8";
            pContexte.Response.ContentLength64 = octets.Length;
            pContexte.Response.OutputStream.Write(octets, 0, octets.Length);
            pContexte.Response.Close();
        }

        private DepotRecu Garder(string pPortail, string pCompte, string pNomFichier, byte[] pContenu, string pSujet, string pTypeProcedure, string pComplement)
        {
            DepotRecu depot = new DepotRecu { Portail = pPortail, Numero = Interlocked.Increment(ref _dernierNumero), Compte = pCompte,
                NomFichier = pNomFichier, Contenu = pContenu, Sujet = pSujet, TypeProcedure = pTypeProcedure, Complement = pComplement };
            lock (Depots)
                Depots.Add(depot);
            if (_dossier != null)
                File.WriteAllBytes(Path.Combine(_dossier, string.Format("{0}_{1}_{2}", pPortail, depot.Numero, Path.GetFileName(pNomFichier))), pContenu);
            return depot;
        }
    }
}
