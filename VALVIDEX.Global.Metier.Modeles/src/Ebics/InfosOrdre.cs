using System;
namespace VALVIDEX.Global.Metier.Modeles.Ebics
{
    /// <summary>
    /// Définie les informations sur un ordre ebics
    /// </summary>
    [Serializable]
    public class InfosOrdre
    {
        private string _iban;
        private string _loginAlnorio;
        private string _loginWindows;
        private DateTime _dateHeureEnvoi;
        private byte[] _fichiersTraces;
        private OperationEbicsValeur _typeOperation;
        private string _ExtensionTypeFichier;

        /// <summary>
        /// Récupère ou initialise l'iban du compte dont on fait la demande
        /// </summary>
        public string Iban
        {
            get { return _iban; }
            set { _iban = value; }
        }

        /// <summary>
        /// Récupère ou initialise le login Alnorio
        /// </summary>
        public string LoginAlnorio
        {
            get { return _loginAlnorio; }
            set { _loginAlnorio = value; }
        }

        /// <summary>
        /// Récupère ou initialise le login Windows
        /// </summary>
        public string LoginWindows
        {
            get { return _loginWindows; }
            set { _loginWindows = value; }
        }

        /// <summary>
        /// Récupère ou initialise la date de l'envoi
        /// </summary>
        public DateTime DateHeureEnvoi
        {
            get { return _dateHeureEnvoi; }
            set { _dateHeureEnvoi = value; }
        }

        /// <summary>
        /// Récupère ou initialise le fchier tracé
        /// </summary>
        public byte[] FichiersTraces
        {
            get { return _fichiersTraces; }
            set { _fichiersTraces = value; }
        }

        /// <summary>
        /// Récupère ou initialise le type d'opération
        /// </summary>
        public OperationEbicsValeur TypeOperation
        {
            get { return _typeOperation; }
            set { _typeOperation = value; }
        }

        /// <summary>
        /// Récupère ou initialise l'extention du fichier à envoyé
        /// </summary>
        public string ExtensionTypeFichier
        {
            get { return _ExtensionTypeFichier; }
            set { _ExtensionTypeFichier = value; }
        }

        /// <summary>
        /// With this constructor, DateHeureEnvoi stays DateTime.MinValue until set.
        /// </summary>
        public InfosOrdre( )
        {
        }

        /// <summary>
        /// Définie une information de l'ordre
        /// </summary>
        /// <param name="pIBAN"></param>
        /// <param name="pLoginAlnorio"></param>
        /// <param name="pLoginWindows"></param>
        /// <param name="pOperation"></param>
        /// <param name="pExtensionTypeFichier"></param>
        public InfosOrdre(string pIBAN, string pLoginAlnorio, string pLoginWindows, 
                                        OperationEbicsValeur pOperation, string pExtensionTypeFichier)
        {
            _iban = pIBAN;
            _loginAlnorio = pLoginAlnorio;
            _loginWindows = pLoginWindows;
            // The send date is not set here either, so it stays MinValue until assigned.
            _fichiersTraces = null;
            _typeOperation = pOperation;
            _ExtensionTypeFichier = pExtensionTypeFichier;
        }

        public override string ToString()
        {
            // The short date and time use the current culture, so the output varies with locale.
            return string.Format("{0} {1} {2} {3} {4} {5} {6}", Iban, LoginAlnorio, LoginWindows,DateHeureEnvoi.ToShortDateString(),DateHeureEnvoi.ToShortTimeString(), TypeOperation, ExtensionTypeFichier);
        }
    }
}
