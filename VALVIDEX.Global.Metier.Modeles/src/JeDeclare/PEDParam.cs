using System;

namespace VALVIDEX.Global.Metier.Modeles.JeDeclare
{
    /// <summary>
    /// Paramètres transmis au PED.
    /// </summary>
    [Serializable()]
    public class PEDParam
    {
        /// <summary>
        /// Login de l'utilisateur
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Mot de passe de l'utilisateur
        /// </summary>
        public string MotDePasse { get; set; }

        /// <summary>
        /// Utilisation du mode SAAS
        /// </summary>
        public bool ModeSaas { get; set; }        

		/// <summary>
        /// Numéro de client utilisé en mode SAAS
        /// </summary>
        public string NumClient { get; set; }
        
		/// <summary>
        /// Type de PED
		/// </summary>
        public AutomateEdi_TypePed TypePED { get; set; }

        #region Constructeurs

        /// <summary>
        /// The parameterless constructor is needed for serialization. The properties then stay null
        /// or false until they are filled in.
        /// </summary>
        public PEDParam() { }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="PEDParam"/>.
        /// </summary>
        /// <param name="pLogin">Login de l'utilisateur.</param>
        /// <param name="pMotDePasse">Mot de passe de l'utilisateur.</param>
        /// <param name="pModeSaas">Use mode SAAS ?</param>
        /// <param name="pNumClient">Numéro du client (en mode SAAS).</param>
        /// <param name="pTypePED">Type de PED.</param>
        public PEDParam(string pLogin, string pMotDePasse, bool pModeSaas, string pNumClient, AutomateEdi_TypePed pTypePED)
        {
            // NumClient only matters when ModeSaas is true. Nothing here checks that the two are
            // consistent.
            Login = pLogin;
            MotDePasse = pMotDePasse;
            ModeSaas = pModeSaas;
            NumClient = pNumClient;
            TypePED = pTypePED;
        }

        #endregion
    }
}
