using System;

namespace VALVIDEX.Global.Metier.Modeles.Ebics
{
    /// <summary>
    /// Définie un contrat Ebics
    /// </summary>
    [Serializable]
    public class ContratEBICS
    {
        private int _idContrat;
        private string _url;
        private string _hostId;
        private string _partnerId;
        private string _userId;
        
        /// <summary>
        /// All fields stay null or 0 until they are set.
        /// </summary>
        public ContratEBICS()
        {
        }

        /// <summary>
        /// Définie le Contrat
        /// </summary>
        /// <param name="pIdContrat"></param>
        /// <param name="pUrl"></param>
        /// <param name="pHostId"></param>
        /// <param name="pPartnerId"></param>
        /// <param name="pUserId"></param>
        public ContratEBICS(int pIdContrat, string pUrl, string pHostId, string pPartnerId, string pUserId)
        {
            _idContrat = pIdContrat;
            _url = pUrl;
            _hostId = pHostId;
            _partnerId = pPartnerId;
            _userId = pUserId;
        }

        /// <summary>
        /// Récupère ou initialise l'id contrat EBCIS
        /// </summary>
        public int IdContrat
        {
            get { return _idContrat; }
            set { _idContrat = value; }
        }

        /// <summary>
        /// Récupère ou initialise l'url EBICS duc contrat
        /// </summary>
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        /// <summary>
        /// Récupère ou initialise l'hôteEbics du contrat
        /// </summary>
        public string HostId
        {
            get { return _hostId; }
            set { _hostId = value; }
        }

        /// <summary>
        /// Récupère ou initialise l'id du partenaire dans le contrat
        /// </summary>
        public string PartnerId
        {
            get { return _partnerId; }
            set { _partnerId = value; }
        }

        /// <summary>
        /// Récupère ou initialise l'id de l'utilisateur dans le contrat EBCIS
        /// </summary>
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        public override string ToString()
        {
            // Produces a space-joined output with no masking of the identifiers.
            return string.Format("{0} {1} {2} {3} {4}", IdContrat, Url, HostId, PartnerId, UserId);
        }
    }
}
