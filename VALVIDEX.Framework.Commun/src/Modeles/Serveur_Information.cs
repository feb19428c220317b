using System;
using System.Xml.Serialization;


namespace VALVIDEX.Framework.Commun.Modeles
{
    /// <summary>
    /// Permet de stocker les champs du type "_SERVER_INFO"
    /// retournée par la fonction <c>NetServerEnum</c>
    /// </summary>
    public class Serveur_Information
    {
        #region Variables de classe
        private uint _platform_id;
        private string _nom;
        private uint _version_major;
        private uint _version_minor;
        private uint _type;
        private string _commentaire;
        #endregion


        #region Constructeurs

        /// <summary>
        /// There is no parameterless constructor. XmlSerializer needs one, so it cannot deserialise
        /// this type.
        /// </summary>
        public Serveur_Information(uint pPlatform_ID, string pNom, uint pVersionMajor, uint pVersionMinor, uint pType, string pCommentaire)
        {
            _platform_id = pPlatform_ID;
            // InfoNomMachine passes this name to DNS to find the machine's IPv4 address.
            _nom = pNom;
            _version_major = pVersionMajor;
            _version_minor = pVersionMinor;
            _type = pType;
            _commentaire = pCommentaire;
        }
        #endregion

        #region Propriétés
        /// <summary>
        /// Accède à l'id plateform
        /// </summary>
        public uint Platform_id
        {
            get
            {
                return _platform_id;
            }
            set
            {
                _platform_id = value;
            }
        }
        /// <summary>
        /// Acccède au nom
        /// </summary>
        public string Nom
        {
            get
            {
                return _nom;
            }
            set
            {
                _nom = value;
            }
        }
        /// <summary>
        /// Accède à la version majeur
        /// </summary>
        public uint Version_major
        {
            get
            {
                return _version_major;
            }
            set
            {
                _version_major = value;
            }
        }
        /// <summary>
        /// Accède à la version mineur
        /// </summary>
        public uint Version_minor
        {
            get
            {
                return _version_minor;
            }
            set
            {
                _version_minor = value;
            }
        }
        /// <summary>
        /// Accède au type
        /// </summary>
        public uint Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        /// <summary>
        /// Accède au commentaire
        /// </summary>
        public string Commentaire
        {
            get
            {
                return _commentaire;
            }
            set
            {
                _commentaire = value;
            }
        }
        #endregion
    }
}
