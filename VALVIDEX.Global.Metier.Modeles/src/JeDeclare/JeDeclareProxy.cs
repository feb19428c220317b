using System;
using System.Xml.Serialization;

namespace VALVIDEX.Global.Metier.Modeles.JeDeclare
{
	/// <summary>
	/// Classe du modèle contenant les propriétés d'accès d'un proxy JeDeclare.
	/// </summary>
	public class JeDeclareProxy
		: IEquatable<JeDeclareProxy>
	{
		#region Variables et propriétés publiques

		/// <summary>
		/// configuration utilisateur du proxy 
		/// </summary>
		[XmlAttribute]
		public ConfigurationProxy ProxyJedeclare { get; set; }

		/// <summary>
		/// Adresse du serveur proxy
		/// </summary>
		[XmlAttribute]
		public string AdresseProxy { get; set; }

		/// <summary>
		/// Numéro du port du proxy.
		/// </summary>
		[XmlAttribute]
		public int PortProxy { get; set; }

		/// <summary>
		/// Indique si une authentification est requise par le proxy.
		/// </summary>
		[XmlAttribute]
		public bool IdentificationRequise { get; set; }

		/// <summary>
		/// Nom d'utilisateur nécessaire à l'authentification auprès du proxy 
		/// </summary>
		[XmlAttribute]
		public string LoginProxy { get; set; }

		/// <summary>
		/// Mot de passe nécessaire à l'authentification auprès du proxy.
		/// </summary>
		[XmlAttribute]
		public string MotDePasseProxy { get; set; }

		#endregion

		#region Constructeur

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="JeDeclareProxy"/> avec une
		/// configuration pour indiquer que aucune config de proxy n'est à réaliser
		/// </summary>
		public JeDeclareProxy()
		{
			// The parameterless constructor, which XmlSerializer uses, starts with no proxy so
			// that a missing attribute means a direct connection.
			ProxyJedeclare = ConfigurationProxy.PasDeProxy;
			IdentificationRequise = false;
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="JeDeclareProxy"/> avec la
		/// configuration de proxy indiquée, sans authentification
		/// </summary>
		/// <param name="pConfig">Configuration du proxy.</param>
		public JeDeclareProxy(ConfigurationProxy pConfig)
		{
			// The address, port and credentials stay null or zero here, which is enough when the
			// configuration does not use them.
			ProxyJedeclare = pConfig;
			IdentificationRequise = false;
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="JeDeclareProxy"/>.
		/// </summary>
		/// <param name="pConfig">Configuration du proxy.</param>
		/// <param name="pAdresseProxy">Adresse du proxy (ex 127.0.0.1).</param>
		/// <param name="pPortProxy">Numéro du port du serveur proxy.</param>
		/// <param name="pIdentificationRequise">Si true au moins un login et un mot de passe doivent être renseignés.</param>
		/// <param name="pLogin">Nom d'utilisateur nécessaire à l'authentification auprès du proxy.</param>
		/// <param name="pMotDePasse">Mot de passe nécessaire à l'authentification auprès du proxy.</param>
		public JeDeclareProxy(ConfigurationProxy pConfig, string pAdresseProxy, int pPortProxy, bool pIdentificationRequise,
									string pLogin, string pMotDePasse)
		{
			ProxyJedeclare = pConfig;
			AdresseProxy = pAdresseProxy;
			PortProxy = pPortProxy;
			IdentificationRequise = pIdentificationRequise;
			LoginProxy = pLogin;
			MotDePasseProxy = pMotDePasse;
		}

		#endregion

		#region Autres méthodes

		/// <summary>
		/// Vérifie l'égalité entre cette instance et une autre, retourne <c>true</c> si les instances sont égales, sinon <c>false</c>.
		/// </summary>
		/// <param name="other">Une autre instance à comparer avec cette instance.</param>
		/// <returns>Retourne <c>true</c> si les instances sont égales, sinon <c>false</c>.</returns>
		public bool Equals(JeDeclareProxy other)
		{
			// Equality only compares values. GetHashCode is not overridden, so two equal proxies
			// can still land in different buckets of a hash-based collection.
			if (other == null) return false;

            // All five fields must match: address, authentication flag, login, password, port, and
            // then configuration. Login and password are compared even when authentication is not
            // required. For that reason, leftover credentials make two configurations without
            // authentication count as different.
            if (string.Equals(AdresseProxy, other.AdresseProxy))
                if (IdentificationRequise.Equals(other.IdentificationRequise) && string.Equals(LoginProxy, other.LoginProxy)
                    && string.Equals(MotDePasseProxy, other.MotDePasseProxy))
                        if (PortProxy.Equals(other.PortProxy))
                            return ProxyJedeclare.Equals(other.ProxyJedeclare);

		    return false;
		}

		#endregion
	}
}
