namespace VALVIDEX.Framework.Win.Composants
{
	/// <summary>
	/// Colonne de VALVIDEXDataGridView testée ligne par ligne
	/// </summary>
	public interface IColonne
	{
		/// <summary>
		/// Index de la ligne sur laquelle porte le test de saisie obligatoire
		/// </summary>
		int IndexLignePourTestObligatoire { set; }
	}
}
