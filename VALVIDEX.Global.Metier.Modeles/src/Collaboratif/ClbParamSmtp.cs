/*
 * Holds SMTP connection settings plus the times of the current and previous notification. The
 * parameterless constructor only sets HTML to true. The two dates initialise themselves on first
 * read when left at default(DateTime), and the previous date derives from the current one.
 * EstParametre recomputes completeness on every read. Dispose does nothing.
 */
using System;
using VALVIDEX.Framework.Commun.Modeles;
using System.ComponentModel;

namespace VALVIDEX.Global.Metier.Modeles.Collaboratif
{
    /// <summary>
    /// <b>Description&nbsp;:</b><br />
    /// Modèle de paramètres du serveur SMTP.<br />
    /// </summary>
    [Serializable]
    public class ClbParamSmtp : IDisposable
    {
        #region Variables

        bool _estParametrer;

        DateTime _dateNotification;
        DateTime _dateDerniereNotification;

        #endregion

        #region Proprietes

        public string ServeurSmtp { get; set; }

        public int Port { get; set; }

        public string UtilisateurSmtp { get; set; }

        public string MdpSmtp { get; set; }

        public string AdresseMessagerie { get; set; }

        public bool Ssl { get; set; }

        public bool HTML { get; set; }

        public string MailTest { get; set; }

        public DateTime DateNotification
        {
            get
            {
                // Ticks 0 means the value was never set. The first read pins it to the current
                // time, so later reads return that same instant.
                if (_dateNotification.Ticks == 0)
                    _dateNotification = DateTime.Now;
                return _dateNotification;
            }
            set { _dateNotification = value; }
        }

        public DateTime DateDerniereNotification
        {
            get
            {
                // Falls back to exactly one day before DateNotification. For example, a
                // notification at 14:00 gives a previous one at 14:00 the day before. Reading this
                // can also initialise DateNotification.
                if (_dateDerniereNotification.Ticks == 0)
                    _dateDerniereNotification = DateNotification.AddDays(-1);
                return _dateDerniereNotification;
            }
            set { _dateDerniereNotification = value; }
        }

        public bool EstParametre
        {
            get
            {
                // Because && binds tighter than ||, credentials are required unless the port is
                // 25. Server, address and a non-zero port are always required. Port 25 with no
                // user gives true. Port 587 with a user but an empty password gives false.
                _estParametrer = (!string.IsNullOrEmpty(this.ServeurSmtp) && (!string.IsNullOrEmpty(this.UtilisateurSmtp) && !string.IsNullOrEmpty(this.MdpSmtp) || this.Port == 25) && !string.IsNullOrEmpty(this.AdresseMessagerie) && this.Port != 0);
                return _estParametrer;
            }
        }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public ClbParamSmtp()
        {
            HTML = true;
        }

        /// <summary>
        /// Constructeur pour définir les paramètres.
        /// </summary>
        public ClbParamSmtp(string pServeurSmtp, int pPort, string pUtilisateurSmtp, string pMdpSmtp,
                            string pAdresseMessagerieSmtp, bool pSsl, DateTime pHeureTraitement, string pMailTest, bool pHTML)
        {
            ServeurSmtp = pServeurSmtp;
            Port = pPort;
            UtilisateurSmtp = pUtilisateurSmtp;
            MdpSmtp = pMdpSmtp;
            AdresseMessagerie = pAdresseMessagerieSmtp;
            Ssl = pSsl;
            HTML = pHTML;
            // Passing default(DateTime) here is later replaced by the current time in the getter.
            DateNotification = pHeureTraitement;
            MailTest = pMailTest;
        }

        #endregion

        #region IDisposable Membres

        void IDisposable.Dispose()
        {
        }

        #endregion
    }
}
