/*
 * Sends an EDI file to the WSFlux web service. DeposerFichierEDI first calls readFileAsUtf8, which
 * rewrites the file on disk as UTF-8 unless it already decodes as strict UTF-8. It then reads the
 * file's size and bytes, computes a checksum, and passes them with pNumCollab to
 * DeposerFichierSansControle on a client that is created on first use. The deposit counts as a
 * success only when the service replies OK_FIC_RECU.
 */
using System.Web.Services;
using System.Diagnostics;
using System.Xml.Serialization;
using VALVIDEX.Framework.Commun;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;
using System;
using System.IO;
using System.Text;

namespace VALVIDEX.Global.Ralbenex
{
    [System.Web.Services.WebServiceBindingAttribute(Name = "WSFluxSoap", Namespace = "http://tempuri.org/")]
    public class RalbenexCommunication
    {
        /// <summary>
        /// Client kept for the life of this instance; read it through ServiceWebFiduDepot so that
        /// it is created on demand.
        /// </summary>
        private ServiceWebRALBENEX.WSFlux _serviceWebFIDUDepot;

        private ServiceWebRALBENEX.WSFlux ServiceWebFiduDepot
        {
            get
            {
                // The client is built on first read, and assigning null through the setter makes
                // the next read build a fresh one.
                if (_serviceWebFIDUDepot == null)
                {
                    _serviceWebFIDUDepot = new ServiceWebRALBENEX.WSFlux();
                }
                return _serviceWebFIDUDepot;
            }
            set { _serviceWebFIDUDepot = value; }
        }

        /// <summary>
        /// Returns true, with pNumChrono taken from the service, only on an OK_FIC_RECU reply. Any
        /// other reply returns false, sets pNumChrono to 0 and leaves the reply in pMessage. Any
        /// exception, including file errors, is logged and rethrown wrapped in
        /// VALVIDEXMetierException.
        /// </summary>
        public bool DeposerFichierEDI(string pRepertoireEtNomFichier, string pNumCollab, out int pNumChrono, out string pMessage)
        {
            long tailleFichier = 0;
            byte[] contenuFichier;
            string checksum;
            string nomFichier = string.Empty;
            int numChrono = 0;
            pMessage = string.Empty;

            try
            {
                // Must run before the size and bytes are read, because it may replace the file's
                // contents on disk.
                readFileAsUtf8(pRepertoireEtNomFichier);
                // recupération des informations du fichier
                using (FileStream fsFichier = new FileStream(pRepertoireEtNomFichier, FileMode.Open, FileAccess.Read))
                {
                    // This size is read after readFileAsUtf8 has rewritten the file, so it is the
                    // size of the bytes sent.
                    tailleFichier = fsFichier.Length;
                }
                nomFichier = Path.GetFileName(pRepertoireEtNomFichier);

                //Recuperation du Tableau de bytes du fichier
                using (FileStream fsFichier = new FileStream(pRepertoireEtNomFichier, FileMode.Open, FileAccess.Read))
                {
                    //Recuperation du Tableau de bytes du fichier
                    contenuFichier = new byte[fsFichier.Length];
                    fsFichier.Read(contenuFichier, 0, (int)fsFichier.Length);
                    checksum = CryptageOutil.CalculerMd5(fsFichier);
                }

                Loggers.Default.Debug("NomFichier:{0}, tailleFichier:{1}, Checksum:{2}, NumCollab:{3}", nomFichier, tailleFichier, checksum, pNumCollab);

                pMessage = ServiceWebFiduDepot.DeposerFichierSansControle(nomFichier, tailleFichier, contenuFichier, checksum, pNumCollab, out numChrono);

                Loggers.Default.Debug("Envoie effectué");

                // The reply must match exactly, including case; any other reply falls through to
                // the warning and the false return.
                if (pMessage == "OK_FIC_RECU")
                {
                    pNumChrono = numChrono;
                    return true;
                }

                Loggers.Default.Warning("RalbenexCommunication.DeposerFichierEDI() erreur retour - {0}", pMessage);
            }
            catch (Exception ex)
            {
                Loggers.Default.Error("RalbenexCommunication.DeposerFichierEDI()", ex);
                throw new VALVIDEXMetierException("RalbenexCommunication.DeposerFichierEDI()", ex);
            }
            pNumChrono = 0;
            return false;
        }

        /// <summary>
        /// Une méthode permettant de transformer le fichier EDI en UTF-8
        /// </summary>
        public static void readFileAsUtf8(string fileName)
        {
            Encoding enc = Encoding.Default;
            string text = String.Empty;
            string fileNameX = fileName + "x";

            // The file is renamed aside so the original path can be rewritten; each branch below
            // either moves it back or deletes it.
            File.Move(fileName, fileNameX);
            using (StreamReader sr = new StreamReader(fileNameX, Encoding.Default))
            {
                text = sr.ReadToEnd();
                // CurrentEncoding reflects a byte order mark detected while reading; without one
                // it stays Encoding.Default.
                enc = sr.CurrentEncoding;
                sr.Close();

            }

            // A file without a byte order mark is still treated as UTF-8 if its bytes decode
            // strictly. For example, a lone 0xE9 byte fails that check, so the file goes to
            // conversion.
            if (enc != Encoding.UTF8 && estUtf8Valide(fileNameX))
            {
                enc = Encoding.UTF8;
            }

            if (enc == Encoding.UTF8)
            {
                File.Move(fileNameX, fileName);

                Loggers.Default.Debug("fichier déjà OK");
                return;

            }
            else
            {
                // The text already decoded with enc is encoded back and converted to UTF-8.
                // File.WriteAllText then writes it as UTF-8 without a byte order mark.
                var encBytes = enc.GetBytes(text);
                var utfBytes = Encoding.Convert(enc, Encoding.UTF8, encBytes);

                File.WriteAllText(fileName, Encoding.UTF8.GetString(utfBytes));

                File.Delete(fileNameX);
            }

            Loggers.Default.Debug("readFileAsUtf8 effectué");
        }

        private static bool estUtf8Valide(string fichier)
        {
            try
            {
                // The strict decoder throws on any invalid byte sequence instead of substituting
                // replacement characters, and the decoded string is discarded. Read errors from
                // File.ReadAllBytes are not caught here.
                new UTF8Encoding(false, true).GetString(File.ReadAllBytes(fichier));
                return true;
            }
            catch (DecoderFallbackException)
            {
                return false;
            }
        }
    }
}
