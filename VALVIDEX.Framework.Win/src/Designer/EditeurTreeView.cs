/*
 * Edits a tree of nodes on a cloned copy shown in trv, so the caller's collection changes only
 * when OK is clicked. The constructor clones each root node into trv; the add, delete and move
 * buttons work only on trv, and selecting a node puts it in the property grid for editing.
 * btnOK_Click clears the original collection and fills it with clones of the edited nodes, while
 * cancelling leaves the original as it was.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Composants;

#endregion

namespace VALVIDEX.Framework.Win.Designer
{
    public partial class EditeurTreeView : Form
    {
        #region Champs privés

        private TreeNodeCollection _collectionDeNoeud;
        private IDesignerHost _hebergeurDuDesigner;

        #endregion

        #region Propriétés

        public IDesignerHost HebergeurDuDesigner
        {
            get
            {
                return _hebergeurDuDesigner;
            }
        }

        #endregion

        #region Constructeurs

        public EditeurTreeView(TreeNodeCollection pCollectionDeNoeud,IDesignerHost pHebergeurDuDesigner)
        {
            InitializeComponent();
            _hebergeurDuDesigner = pHebergeurDuDesigner;
            _collectionDeNoeud = pCollectionDeNoeud;
            RecopierListeTreeNode(_collectionDeNoeud,trv.Nodes);
        }

        #endregion

        #region Méthodes privées
        /// <summary>
        /// Clears pDestination first, then adds a clone of each top-level node of pSource;
        /// TreeNode.Clone also copies each node's children, so whole subtrees are copied.
        /// </summary>
        private void RecopierListeTreeNode(TreeNodeCollection pSource, TreeNodeCollection pDestination)
        {
            pDestination.Clear();
            foreach (TreeNode noeud in pSource)
            {
                pDestination.Add((TreeNode)noeud.Clone());
            }
        }

        /// <summary>
        /// Counts nodes at every depth recursively, and null gives 0. Example: two roots, the first
        /// with three children, gives 2 + 3 = 5.
        /// </summary>
        private int CompterCollectionNoeud(TreeNodeCollection pNoeuds)
        {
            int nbre = 0;
            if (pNoeuds != null)
            {
                nbre += pNoeuds.Count;
                foreach (TreeNode noeud in pNoeuds)
                {

                    nbre += CompterCollectionNoeud(noeud.Nodes);
                }
            }
            return nbre;
        }

        private void AjouterNoeud(TreeNodeCollection pNoeuds)
        {
            // The label numbers the node after the total count in trv: with 5 nodes already
            // present the new node is Noeud6.
            VALVIDEXTreeNode noeud = new VALVIDEXTreeNode(
                                    string.Format("Noeud{0}",CompterCollectionNoeud(trv.Nodes)+1)
                                );
            pNoeuds.Add(noeud);
            // Selecting the new node raises AfterSelect, which shows it in the property grid.
            trv.SelectedNode = noeud;
        }

        #endregion

        #region gestionnaire d'évènements

        private void btnOK_Click(object sender, EventArgs e)
        {
            RecopierListeTreeNode(trv.Nodes, _collectionDeNoeud);
        }

        private void trv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            propertyGrid1.SelectedObject = trv.SelectedNode;
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            if (trv.SelectedNode != null)
            {
                trv.SelectedNode.Remove();
            }
        }

        private void btnAjouter_Click(object sender, EventArgs e)
        {
            AjouterNoeud(trv.Nodes);
        }

        private void btnAjouterEnfant_Click(object sender, EventArgs e)
        {
            if (trv.SelectedNode != null)
            {
                AjouterNoeud(trv.SelectedNode.Nodes);
            }
        }

        private void btnMonter_Click(object sender, EventArgs e)
        {
            // A node at index 0 is already first among its siblings, so there is nothing to move
            // up.
            if (trv.SelectedNode != null && trv.SelectedNode.Index   != 0)
            {
                // The cast throws if the selected node is not a VALVIDEXTreeNode.
                VALVIDEXTreeNode noeud = (VALVIDEXTreeNode)trv.SelectedNode;
                TreeNodeCollection lstNoeude = trv.Nodes;
                if (noeud.Parent != null)
                {
                    lstNoeude = noeud.Parent.Nodes;
                }
                // A previous visible node at the same level is the previous sibling; when that
                // sibling is expanded the previous visible node is deeper, and Index - 1 is used.
                int index = noeud.Index - 1;
                if (noeud.PrevVisibleNode != null && noeud.PrevVisibleNode.Level == noeud.Level)
                {
                    index = noeud.PrevVisibleNode.Index;
                }

                // The node must leave its collection before it is inserted again. Example: the
                // node at index 2 is removed, then inserted at 1, swapping places with its
                // previous sibling.
                lstNoeude.RemoveAt(noeud.Index);
                
                lstNoeude.Insert(index, noeud);
                // Reselects the moved node so the selection and the property grid follow it.
                trv.SelectedNode = noeud;
            }
        }

        private void btnDescendre_Click(object sender, EventArgs e)
        {
            if (trv.SelectedNode != null)
            {
                VALVIDEXTreeNode noeud = (VALVIDEXTreeNode)trv.SelectedNode;
                TreeNodeCollection lstNoeude = trv.Nodes;
                if (noeud.Parent != null)
                {
                    lstNoeude = noeud.Parent.Nodes;
                }
                // The last sibling cannot move down.
                if (trv.SelectedNode.Index != lstNoeude.Count - 1)
                {
                    int index = noeud.Index + 1;
                    // As when moving up, the same-level next visible node is the next sibling; an
                    // expanded node's next visible node is its child, so Index + 1 is kept.
                    if (noeud.NextVisibleNode != null && noeud.NextVisibleNode.Level == noeud.Level)
                    {
                        index = noeud.NextVisibleNode.Index;
                    }
                    // Example: the node at index 1 of four is removed, the later siblings shift
                    // down one, and inserting at 2 places it just after its former next sibling.
                    lstNoeude.RemoveAt(noeud.Index);

                    lstNoeude.Insert(index, noeud);
                    trv.SelectedNode = noeud;
                }
            }
        }
        #endregion
    }
}
