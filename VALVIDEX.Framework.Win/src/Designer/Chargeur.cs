using System;
using System.Reflection;
using System.Windows.Forms;

namespace VALVIDEX.Framework.Win.Designer
{
	/// <summary>
	/// Choix d'une fenêtre dans un assemblage, exécuté dans un AppDomain séparé (voir FormEditor)
	/// </summary>
	public class Chargeur : MarshalByRefObject
	{
		/// <summary>
		/// Affiche la liste des fenêtres de l'assemblage et rend le nom de celle choisie
		/// </summary>
		/// <param name="pAssembly">L'assemblage proposé (peut être null)</param>
		/// <returns>Le nom qualifié de la fenêtre, null si abandon</returns>
		public string ChoisirFormulaire(Assembly pAssembly)
		{
			using (ChargerDll fenetre = new ChargerDll(pAssembly))
			{
				if (fenetre.ShowDialog() == DialogResult.OK)
				{
					return fenetre.NomFenetre;
				}
			}
			return null;
		}
	}
}
