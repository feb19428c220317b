using System.ComponentModel;
using System.Windows.Forms.Design;

namespace VALVIDEX.Framework.Win.Composants
{
	/// <summary>
	/// Designer de l'ExpandablePanel : les contrôles se posent dans son panel de contenu
	/// </summary>
	public class ExpandablePanelDesigner : ParentControlDesigner
	{
		public override void Initialize(IComponent pComposant)
		{
			base.Initialize(pComposant);
			EnableDesignMode(((ExpandablePanel)pComposant).Panel, "Panel");
		}
	}
}
