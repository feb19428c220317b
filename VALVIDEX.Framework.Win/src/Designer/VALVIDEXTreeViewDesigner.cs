/*
 * Adds an "Editer les noeuds" verb to the tree view's design-time menu. The verb opens the node
 * editor on the control's node collection.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace VALVIDEX.Framework.Win.Designer
{
	/// <summary>
	/// Designer du VALVIDEXTreeView : édition des noeuds par l'EditeurTreeView
	/// </summary>
	public class VALVIDEXTreeViewDesigner : ControlDesigner
	{
		public override DesignerVerbCollection Verbs
		{
			get { return new DesignerVerbCollection(new DesignerVerb[] { new DesignerVerb("Editer les noeuds", EditerNoeuds) }); }
		}

		private void EditerNoeuds(object sender, EventArgs e)
		{
			TreeView arbre = (TreeView)Control;
			IDesignerHost hebergeur = (IDesignerHost)GetService(typeof(IDesignerHost));
			using (EditeurTreeView editeur = new EditeurTreeView(arbre.Nodes, hebergeur))
			{
				if (editeur.ShowDialog() == DialogResult.OK)
				{
					// Reached only when the editor is accepted. The null old and new values just
					// tell the designer that Nodes changed.
					RaiseComponentChanged(TypeDescriptor.GetProperties(arbre)["Nodes"], null, null);
				}
			}
		}
	}
}
