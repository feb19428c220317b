/*
 * Type converter that turns a VALVIDEXTreeNode into text or into an InstanceDescriptor naming the
 * constructor to call when designer code is generated. Leaf nodes map to the parameterless
 * constructor; nodes with children map to the (string, TreeNode[]) constructor, given the text and
 * a copy of the children. Anything else falls through to TreeNodeConverter, and exceptions in both
 * methods are shown through AfficheException instead of being thrown.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using VALVIDEX.Framework.Win.Outils;

namespace VALVIDEX.Framework.Win.Composants
{
    public class VALVIDEXTreeNodeConverter : TreeNodeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool Resultat = false;
            try
            {
                if (destinationType == typeof(string))
                {
                    Resultat = true;
                }
                else if (destinationType == typeof(InstanceDescriptor))
                {
                    Resultat = true;
                }
                else
                {
                    Resultat = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception exc)
            {
                // After an exception the result stays false, so the conversion is reported as
                // unsupported.
                AfficheException.Afficher(exc);
            }
            return Resultat;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            try
            {
                if (value is VALVIDEXTreeNode)
                {
                    if (destinationType == typeof(string))
                    {
                        return value.ToString();
                    }
                    else if (destinationType == typeof(InstanceDescriptor))
                    {
                        VALVIDEXTreeNode vCRTreeNode = ((VALVIDEXTreeNode)value);
                        if (vCRTreeNode.Nodes.Count == 0)
                        {
                            ConstructorInfo ci = typeof(VALVIDEXTreeNode).GetConstructor(Type.EmptyTypes);
                            if (ci != null)
                                return new InstanceDescriptor(ci, null, false);
                        }
                        else
                        {
                            ConstructorInfo ci = typeof(VALVIDEXTreeNode).GetConstructor(new Type[] { typeof(String), typeof(TreeNode[]) });
                            if (ci != null)
                            {
                                // The constructor takes an array, so the children are copied into
                                // one; for example, three child nodes give a three-element array
                                // passed along with the node's Text.
                                TreeNode[] tnTemp = new TreeNode[vCRTreeNode.Nodes.Count];
                                vCRTreeNode.Nodes.CopyTo(tnTemp, 0);
                                return new InstanceDescriptor(ci, new object[] { vCRTreeNode.Text, tnTemp }, false);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                AfficheException.Afficher(exc);
            }

            // Reached for values that are not VALVIDEXTreeNode, for other destination types, when
            // a constructor lookup returns null, or after a caught exception.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
