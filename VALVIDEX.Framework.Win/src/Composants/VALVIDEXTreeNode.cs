/*
 * Tree node that carries the name of a window to open, FenetreAssociee, and keeps that name
 * through cloning. Its parameterless and (string, TreeNode[]) constructors are the ones
 * VALVIDEXTreeNodeConverter looks up by reflection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using VALVIDEX.Framework.Win.Designer;

namespace VALVIDEX.Framework.Win.Composants
{
    [Serializable]
    [DefaultProperty("Texte")]
    [TypeConverter(typeof(VALVIDEXTreeNodeAssistantConverter))]
    public class VALVIDEXTreeNode : TreeNode
    {
        private string _fenetreAssociee;

        public VALVIDEXTreeNode()
            : base()
        {
        }

        public VALVIDEXTreeNode(string pTexte)
            : base(pTexte)
        {
        }

        public VALVIDEXTreeNode(string pTexte, TreeNode[] pEnfant)
            : base(pTexte, pEnfant)
        {
        }

        [Browsable(true)]
        [DefaultValue(null)]
        [Category("*VALVIDEX")]
        [Description("Définit la fenêtre à ouvrir lors du click sur le composant")]
        [Editor(typeof(FormEditor), typeof(UITypeEditor))]
        public string FenetreAssociee
        {
            get { return _fenetreAssociee; }
            set { _fenetreAssociee = value; }
        }

        public override object Clone()
        {
            // The base clone copies only TreeNode data, so the window name is copied onto the
            // clone here.
            var clone = (VALVIDEXTreeNode)base.Clone();
            clone.FenetreAssociee = FenetreAssociee;
            return clone;
        }

        public override string ToString()
        {
            // VALVIDEXTreeNodeConverter uses this for conversion to string, so only the node text
            // appears, with no window name.
            return Text;
        }
    }
}
