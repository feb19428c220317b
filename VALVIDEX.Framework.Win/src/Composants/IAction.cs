namespace VALVIDEX.Framework.Win.Composants
{
	/// <summary>
	/// Composant portant une action prédéfinie (voir ImagesActions)
	/// </summary>
	public interface IAction
	{
		/// <summary>
		/// Type d'action du composant
		/// </summary>
		ImagesActions.TypeActionValeur Action { get; set; }

		/// <summary>
		/// Définit si le composant doit fermer la fenêtre dans laquelle il a été posé
		/// </summary>
		bool FermeLaFenetre { get; set; }

		/// <summary>
		/// La fenêtre à ouvrir lors du click sur le composant
		/// </summary>
		string FenetreAssociee { get; set; }

		/// <summary>
		/// Le titre à donner à la fenêtre à ouvrir
		/// </summary>
		string TitreFenetreAssociee { get; set; }
	}
}
