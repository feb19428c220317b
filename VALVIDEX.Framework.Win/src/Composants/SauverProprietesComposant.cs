using System;
using Microsoft.Win32;

namespace VALVIDEX.Framework.Win.Composants
{
	/// <summary>
	/// Classe utilitaire permettant de sauvegarder les propriétés d'un composant.VALVIDEX
	/// </summary>
	public static class SauverProprietesComposant
	{
		private const String _cheminBaseDeRegistre = @"Software\VALVIDEX\Recent\";


		/// <summary>
		/// Restaurer les propriétés d'un composant.VALVIDEX
		/// </summary>
		/// <param name="pComposant">Composant dont les propriétés doivent être restaurées</param>
		public static void Restaurer(ISauverProprietesComposant pComposant)
		{
			// Without a key name, nothing is read or written.
			if (!String.IsNullOrEmpty(pComposant.CleProprietes))
			{
				// CreateSubKey opens the key or creates it, so the first restore gets an empty key
				// under the current user's profile.
				RegistryKey cleDeRegistre = Registry.CurrentUser.CreateSubKey(_cheminBaseDeRegistre + pComposant.CleProprietes);
				if (cleDeRegistre == null)
					throw new Exception(String.Format("Lecture de la base de registre '{0}' impossible", _cheminBaseDeRegistre));

				pComposant.RestaurerProprietes(cleDeRegistre);
				cleDeRegistre.Close();
			}
		}

		/// <summary>
		/// Sauver les propriétés d'un composant.VALVIDEX
		/// </summary>
		/// <param name="pComposant">Composant dont les propriétés doivent être enregistrées</param>
		public static void Sauver(ISauverProprietesComposant pComposant)
		{
			if (!String.IsNullOrEmpty(pComposant.CleProprietes))
			{
				// Saving uses the same path as restoring, so values written here are found again
				// by Restaurer.
				RegistryKey cleDeRegistre = Registry.CurrentUser.CreateSubKey(_cheminBaseDeRegistre + pComposant.CleProprietes);
				if (cleDeRegistre == null)
					throw new Exception(String.Format("Ecriture dans la base de registre '{0}' impossible", _cheminBaseDeRegistre));

				pComposant.SauverProprietes(cleDeRegistre);
				cleDeRegistre.Close();
			}
		}
	}
}
