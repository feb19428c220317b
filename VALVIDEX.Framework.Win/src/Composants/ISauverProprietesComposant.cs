using Microsoft.Win32;

namespace VALVIDEX.Framework.Win.Composants
{
	/// <summary>
	/// Composant dont les propriétés sont sauvées dans la base de registres (voir SauverProprietesComposant)
	/// </summary>
	public interface ISauverProprietesComposant
	{
		/// <summary>
		/// Sous clé de la base de registres pour l'enregistrement des propriétés
		/// </summary>
		string CleProprietes { get; }

		/// <summary>
		/// Restaure les propriétés depuis la clé donnée
		/// </summary>
		void RestaurerProprietes(RegistryKey pCle);

		/// <summary>
		/// Sauve les propriétés dans la clé donnée
		/// </summary>
		void SauverProprietes(RegistryKey pCle);
	}
}
