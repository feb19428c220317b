using VALVIDEX.Framework.Commun;
using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Contrats.Migrations
{
	/// <summary>
	/// Migrer runs the general migration, while MigrerDictionnaireOCR can be called on its own to
	/// force only the steps that change the OCR dictionary.
	/// </summary>
	public interface IMigrationsMetierContratBase

	{
		void Migrer();

		/// <summary>
		/// Cette méthode force la migration des éléments modifiant le dictionnaire OCR
		/// </summary>
		void MigrerDictionnaireOCR();
	}
}
