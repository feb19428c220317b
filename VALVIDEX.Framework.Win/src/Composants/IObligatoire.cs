namespace VALVIDEX.Framework.Win.Composants
{
	/// <summary>
	/// Composant dont la saisie peut être obligatoire
	/// </summary>
	public interface IObligatoire
	{
		/// <summary>
		/// Définit si le champ doit obligatoirement être saisi
		/// </summary>
		bool EstObligatoire { get; set; }

		/// <summary>
		/// Indique si le champ est correctement rempli
		/// </summary>
		bool EstCorrectementRempli { get; }
	}
}
