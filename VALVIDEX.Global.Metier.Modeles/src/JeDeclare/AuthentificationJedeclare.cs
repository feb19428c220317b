using System;

namespace VALVIDEX.Global.Metier.Modeles.JeDeclare
{ 
	/// <summary>
	/// Authentification à JEDECLARE
	/// </summary>
	[Serializable()]
	public class AuthentificationJedeclare
	{
		#region Variables et propriétés publiques

		/// <summary>
		/// The id has no default other than zero when the parameterless constructor is used, for
		/// example during deserialization.
		/// </summary>
		private int _id;

		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		private string _login;

		/// <summary>
		/// Login de l'utilisateur
		/// </summary>
		public string Login
		{
			get { return _login; }
			set { _login = value; }
		}

		private string _motDePasse;

		/// <summary>
		/// Mot de passe de l'utilisateur
		/// </summary>
		public string MotDePasse
		{
			get { return _motDePasse; }
			set { _motDePasse = value; }
		}

		#endregion

		#region Constructeurs

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="AuthentificationJedeclare"/>.
		/// </summary>
		public AuthentificationJedeclare()
		{

		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="AuthentificationJedeclare"/>.
		/// </summary>
		/// <param name="pId">Identifiant.</param>
		/// <param name="pLogin">Login de l'utilisateur.</param>
		/// <param name="pMotDePasse">Mot de passe de l'utilisateur.</param>
		public AuthentificationJedeclare(int pId, string pLogin, string pMotDePasse)
		{
			// The id is assigned last, but the order does not matter because the fields are
			// independent.
			_login = pLogin;
			_motDePasse = pMotDePasse;
			_id = pId;
		}

        #endregion

		#region Surcharges

		/// <summary>
		/// Renvoie une chaîne qui représente l'objet actuel.
		/// </summary>
		/// <returns>Une chaîne qui représente l'objet actuel.</returns>
        public override string ToString()
        {
            // Only the id and login are shown, so the password never ends up in a log or a display
            // list.
            return String.Format("{0} {1}", Id, Login);
        }

		#endregion
	}
}
