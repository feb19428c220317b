using System;

namespace VALVIDEX.Global.Metier.Modeles.JeDeclare
{
	/// <summary>
	/// Classe du métier représentant une récupération au près de Je Déclare
	/// </summary>
	[Serializable()]
	public class RecuperationJedeclare
	{
		#region Propriétés

		private DateTime _dateHeure;

		public DateTime DateHeure
		{
			get { return _dateHeure; }
			set { _dateHeure = value; }
		}

		private string _login;

		public string Login
		{
			get { return _login; }
			set { _login = value; }
		}

		private bool _reussie;

		/// <summary>
		/// Récupération réussie ?
		/// </summary>
		public bool Reussie
		{
			get { return _reussie; }
			set { _reussie = value; }
		}

		private int _nbFichiersDisponibles;

		/// <summary>
		/// Nombre de fichiers disponibles à la récupération
		/// </summary>
		public int NbFichiersDisponibles
		{
			get { return _nbFichiersDisponibles; }
			set { _nbFichiersDisponibles = value; }
		}

		private int _nbFichiersRecuperes;

		/// <summary>
		/// Nombre de fichiers récupérés
		/// </summary>
		public int NbFichiersRecuperes
		{
			get { return _nbFichiersRecuperes; }
			set { _nbFichiersRecuperes = value; }
		}

		/// <summary>
		/// Date et heure de la récupération, sous format lisible :
		/// <para>Exemple : 30/04/2010 15:23:03</para>
		/// </summary>
		public string ChaineDateHeure
		{
			// "G" uses the current culture, so the format shown in the example depends on the
			// machine's regional settings.
			get { return DateHeure.ToString("G"); }
		}

		/// <summary>
		/// Etat de la récupération :
		/// <para>Retourne "Erreur" si <see cref="Reussie"/> vaut <c>false</c>, sinon <c>"Réussi"</c>.</para>
		/// </summary>
		public string Etat
		{
			get
			{
				// Only the success flag decides the state. The file counts are not checked, so a
				// successful retrieval can still have fewer retrieved files than available ones.
				if (!Reussie) return "Erreur";
				return "Réussi";
			}
		}

		#endregion

		#region Constructeurs

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="RecuperationJedeclare"/>.
		/// </summary>
		public RecuperationJedeclare()
		{

		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="RecuperationJedeclare"/>.
		/// </summary>
		/// <param name="pDateHeure">Date et heure de la récupération.</param>
		/// <param name="pLogin">Login.</param>
		/// <param name="pResussie">Récupération réussie ?</param>
		/// <param name="pNbFichiersDispo">Nombre de fichiers disponibles à la récupération.</param>
		/// <param name="pNbFichiersRecuperes">Nombre de fichiers récupérés.</param>
		public RecuperationJedeclare(DateTime pDateHeure, string pLogin, bool pResussie, int pNbFichiersDispo, int pNbFichiersRecuperes)
		{
			// Neither count is checked against the other, and both may be zero.
			_dateHeure = pDateHeure;
			_login = pLogin;
			_reussie = pResussie;
			_nbFichiersDisponibles = pNbFichiersDispo;
			_nbFichiersRecuperes = pNbFichiersRecuperes;
		}

		#endregion

		#region Autres méthodes
        
		/// <summary>
		/// Renvoie une chaine décrivant une récupération
		/// </summary>
		/// <returns>chaine décrivant la récupération</returns>
		public override string ToString()
        {
            // For example: "30/04/2010 15:23:03 par dupont : Réussi-3 fichiers récupérés sur 5
            // disponibles".
            return String.Format("{0} par {1} : {2}-{3} fichiers récupérés sur {4} disponibles", ChaineDateHeure, Login, Etat, NbFichiersRecuperes, NbFichiersDisponibles);
        }

		#endregion
	}
}
