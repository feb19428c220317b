using System.Windows.Forms;

namespace VALVIDEX.Framework.Win.Composants
{
	/// <summary>
	/// Composant ayant un conteneur (Panel) dans lequel s'ouvre la fenêtre associée
	/// </summary>
	public interface IConteneurAssocie
	{
		/// <summary>
		/// Le conteneur dans lequel doit s'ouvrir la fenêtre associée
		/// </summary>
		Panel ConteneurAssocie { get; set; }
	}
}
