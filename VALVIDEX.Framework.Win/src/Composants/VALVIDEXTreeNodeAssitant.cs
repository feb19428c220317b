/*
 * Lets a tree node carry a target window, a container, a title and two identifiers, and lets the
 * Windows Forms designer write such nodes back as constructor calls. The converter turns a node
 * into its title text or into an InstanceDescriptor. That descriptor names a five-argument
 * constructor for a leaf, or a six-argument one that also takes the children array, so a whole
 * subtree is rebuilt from nested constructor calls. The node class keeps Text in step with Titre,
 * gates Enabled behind Activable, exposes its children as a fresh typed collection, and compares
 * nodes by value, children included.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms.Design;
using System.ComponentModel;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;

namespace VALVIDEX.Framework.Win.Composants
{
    /// <summary>
    /// Classe spécifique au convertisseur.
    /// </summary>
    public class VALVIDEXTreeNodeAssistantConverter : TreeNodeConverter
    {
        /// <summary>
        /// Accepts string and InstanceDescriptor outright and passes any other type to
        /// TreeNodeConverter; if that call throws, the error is shown through AfficheException and
        /// false is returned.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool retour = false;
            try
            {
                if (destinationType == typeof(string))
                    retour = true;
                else if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    retour = true;
                else
                    retour = base.CanConvertTo(context, destinationType);
            }
            catch (Exception ex)
            {
                AfficheException.Afficher(ex);
            }
            return retour;
        }

        /// <summary>
        /// Handles only VALVIDEXTreeNodeAssistant values converted to string or InstanceDescriptor.
        /// Every other case, a constructor that cannot be found, or a caught exception ends in the
        /// base TreeNodeConverter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            try
            {
                if ((value is VALVIDEXTreeNodeAssistant) == true)
                {
                    if (destinationType == typeof(string))
                    {
                        //Valeur spécifique que nous devons convertir en string.
                        return (((VALVIDEXTreeNodeAssistant)(value)).ToString());
                    }
                    if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    {
                        VALVIDEXTreeNodeAssistant valvidex = ((VALVIDEXTreeNodeAssistant)(value));
                        // An empty string is passed as null, so the rebuilt constructor call
                        // receives null rather than an empty literal; the three strings below get
                        // the same treatment.
                        string titre = String.IsNullOrEmpty(valvidex.Titre) ? null : valvidex.Titre;
                        string fenetre = String.IsNullOrEmpty(valvidex.FenetreAAppeler) ? null : valvidex.FenetreAAppeler;
                        string identifiantNoeud = String.IsNullOrEmpty(valvidex.IdentifiantNoeud) ? null : valvidex.IdentifiantNoeud;
                        string conteneur = String.IsNullOrEmpty(valvidex.Conteneur) ? null : valvidex.Conteneur;
                        //Si la valeur est sans fils nous utilisons ce constructeur.
                        if (valvidex.NoeudsAssistant.Count == 0) 
                        {
                            // A node with no children maps to the five-argument constructor.
                            // IdentifiantArbre is never read from the node; default(Guid) always
                            // goes in its place. The final false marks the descriptor as
                            // incomplete, so the serializer may still write further properties
                            // after the call.
                            ConstructorInfo info1 = typeof(VALVIDEXTreeNodeAssistant).GetConstructor(new Type[] { typeof(string), typeof(string), typeof(Guid), typeof(string), typeof(string) });
                            if (info1 != null)
                                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(info1, new object[] { titre, fenetre, default(Guid), identifiantNoeud, conteneur }, false);
                        }
                        else
                        {
                            ConstructorInfo info2 = typeof(VALVIDEXTreeNodeAssistant).GetConstructor(new Type[] { typeof(string), typeof(string), typeof(Guid), typeof(string), typeof(string), typeof(VALVIDEXTreeNodeAssistant[]) });
                            if (info2 != null)
                            {
                                // The array is sized from Nodes.Count, which equals
                                // NoeudsAssistant.Count because that collection is built from
                                // Nodes.
                                VALVIDEXTreeNodeAssistant[] listeNeudsEnfants = new VALVIDEXTreeNodeAssistant[valvidex.Nodes.Count];
                                valvidex.NoeudsAssistant.CopyTo(listeNeudsEnfants, 0);
                                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(info2, new object[] { titre, fenetre, default(Guid), identifiantNoeud, conteneur, listeNeudsEnfants }, false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AfficheException.Afficher(ex);
            }
            // Reached for non-node values, for other destination types, when the constructor
            // lookup returns null, or after an exception has been shown.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    [DefaultProperty("Texte")]
    [TypeConverter(typeof(VALVIDEXTreeNodeAssistantConverter))]
    [Serializable]
    public partial class VALVIDEXTreeNodeAssistant : VALVIDEXTreeNode
    {
        #region Variables locales

        private string _fenetreAAppeler;

        private string _conteneur;

        private string _titre;

        /// <summary>
        /// Not shown in the property grid and not carried by the converter, which emits
        /// default(Guid) instead.
        /// </summary>
        private Guid _identifiantArbre;

        private string _identifiantNoeud;

        /// <summary>
        /// Both flags start true, so a new node is active and can be toggled.
        /// </summary>
        private bool _enabled = true;

        private bool _enablable = true;

        #endregion

        #region Propriétés

        public VALVIDEXTreeNodeAssistantCollection NoeudsAssistant
        {
            get
            {
                // Builds a new collection on every access by casting each child in Nodes. Adding
                // to or removing from the returned collection therefore leaves the tree unchanged,
                // and a child of any other TreeNode type throws InvalidCastException.
                VALVIDEXTreeNodeAssistantCollection eTNA = new VALVIDEXTreeNodeAssistantCollection();
                foreach (TreeNode item in Nodes)
                    eTNA.Add((VALVIDEXTreeNodeAssistant)item);
                return eTNA;
            }
        }

        #region Propriétés spécifiques

        /// <summary>
        /// Obtient ou définit si le variable enable peut passer à false?
        /// </summary>
        [Browsable(true)]
        [Category("*VALVIDEX")]
        [Description("Obtient ou définit la possibilité de passer la variable Enabled à true ou false?")]
        [DefaultValue((bool)true)]
        public bool Activable
        {
            get
            {
                return _enablable;
            }
            set
            {
                // Changing this touches neither _enabled nor ForeColor; it only takes effect the
                // next time Enabled is assigned.
                _enablable = value;
            }
        }

        /// <summary>
        /// Obtient ou définit si le treenode est grisé ou non.
        /// </summary>
        [Browsable(true)]
        [Category("*VALVIDEX")]
        [Description("Obtient ou définit si le treenode est grisé ou non.")]
        [DefaultValue((bool)true)]
        public new bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                // When Activable is false, every assignment forces the node off: setting Enabled =
                // true still leaves _enabled false and ForeColor GrayText. When Activable is true,
                // true gives ControlText and false gives GrayText.
                if (_enablable)
                {
                    ForeColor = value == true ? SystemColors.ControlText : SystemColors.GrayText;
                    _enabled = value;
                }
                else
                {
                    ForeColor = SystemColors.GrayText;
                    _enabled = false;
                }
            }
        }

        #endregion

        #region Propriétés spécifiques : VALVIDEXTreeNodeAssistant

        /// <summary>
        /// La fenêtre appelée par ce noeud.
        /// </summary>
        [Browsable(true)]
        [Category("*VALVIDEX")]
        [Description("La fenêtre appelée par ce noeud.")]
        [DefaultValue((string)null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FenetreAAppeler
        {
            get
            {
                return _fenetreAAppeler;
            }
            set
            {
                _fenetreAAppeler = value;
            }
        }

        /// <summary>
        /// Le conteneur associé.
        /// </summary>
        [Browsable(true)]
        [Category("*VALVIDEX")]
        [Description("Le conteneur associé.")]
        [DefaultValue((string)null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Conteneur
        {
            get
            {
                return _conteneur;
            }
            set
            {
                _conteneur = value;
            }
        }

        /// <summary>
        /// Le titre associé au noeud.
        /// </summary>
        [Browsable(true)]
        [Category("*VALVIDEX")]
        [Description("Le titre associé au noeud.")]
        [DefaultValue((string)"noeudAssistant")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Titre
        {
            get
            {
                return _titre;
            }
            set
            {
                _titre = value;
                // Also copies the title to Text, so the label shown in the tree follows Titre.
                Text = value;
            }
        }

        /// <summary>
        /// L'identifiant associé à l'arbre.
        /// </summary>
        [Browsable(false)]
        [Category("*VALVIDEX")]
        [Description("L'identifiant associé à l'arbre.")]
        [DefaultValue(typeof(Guid))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Guid IdentifiantArbre
        {
            get
            {
                return _identifiantArbre;
            }
            set
            {
                _identifiantArbre = value;
            }
        }

        /// <summary>
        /// L'identiant associé au noeud.
        /// </summary>
        [Browsable(false)]
        [Category("*VALVIDEX")]
        [Description("L'identifiant associé au noeud.")]
        [DefaultValue((string)null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string IdentifiantNoeud
        {
            get
            {
                return _identifiantNoeud;
            }
            set
            {
                _identifiantNoeud = value;
            }
        }

        #endregion

        #endregion

        #region Constructeurs

        /// <summary>
        /// Forwards to the six-argument overload with a null container and null children.
        /// </summary>
        public VALVIDEXTreeNodeAssistant(string pTitre, string pAppelleControle, Guid pIdentifiantArbre, string pIdentifiantNoeud)
            : this(pTitre, pAppelleControle, pIdentifiantArbre, pIdentifiantNoeud, null, null)
        {
        }

        /// <summary>
        /// Constructeur complet de la série
        /// </summary>
        /// <param name="pTitre">Titre</param>
        /// <param name="pAppelleControle">Controle à appeler</param>
        /// <param name="pIdentifiantArbre">Identifiant arbre</param>
        /// <param name="pIdentifiantNoeud">Identifiant node</param>
        /// <param name="pConteneur">Conteneur associé</param>
        public VALVIDEXTreeNodeAssistant(string pTitre, string pAppelleControle, Guid pIdentifiantArbre, string pIdentifiantNoeud, string pConteneur)
            : base(pTitre)
        {
            // The fields are set directly rather than through the property setters; the title
            // reaches the base only as the argument pTitre.
            _fenetreAAppeler = pAppelleControle;
            _conteneur = pConteneur;
            _titre = pTitre;
            _identifiantArbre = pIdentifiantArbre;
            _identifiantNoeud = pIdentifiantNoeud;
        }

        /// <summary>
        /// Leaves every string null and the Guid at its default, while Enabled and Activable stay
        /// true.
        /// </summary>
        public VALVIDEXTreeNodeAssistant()
        {
        }

        #endregion

        #region Fonctions

        public override object Clone()
        {
            // The cast relies on base.Clone returning an instance of this runtime type; the lines
            // below copy the fields that belong to this class.
            VALVIDEXTreeNodeAssistant eTNA = (VALVIDEXTreeNodeAssistant)(base.Clone());
            eTNA.Conteneur = this.Conteneur;
            // Copied through the setter, so the result also depends on the clone's own Activable
            // value. Titre is assigned last and its setter rewrites Text.
            eTNA.Enabled = this.Enabled;
            eTNA.FenetreAAppeler = this.FenetreAAppeler;
            eTNA.IdentifiantArbre = this._identifiantArbre;
            eTNA.IdentifiantNoeud = _identifiantNoeud;
            eTNA.Titre = Titre;
            return eTNA;
        }

        public override string ToString()
        {
            // Returns null when no title has been set; the converter's string conversion returns
            // this same value.
            return Titre;
        }

        /// <summary>
        /// Retourne le noeud ayant l'identifiant indiqué.
        /// </summary>
        public VALVIDEXTreeNodeAssistant this[string pIndex]
        {
            get
            {
                // Null and empty keys are both rejected with ArgumentNullException.
                if (String.IsNullOrEmpty(pIndex))
                    throw new ArgumentNullException("pIndex", "Index non valide ou null.");

                // Searches only direct children, in order, using a case-sensitive ordinal
                // comparison. The first match wins, so a duplicate identifier hides later nodes. A
                // child of another type makes the foreach cast throw.
                foreach (VALVIDEXTreeNodeAssistant item in Nodes)
                {
                    if (pIndex.Equals(item.IdentifiantNoeud))
                        return item;
                }

                // When nothing matches, this throws with the requested key instead of returning
                // null.
                throw new IndexOutOfRangeException(String.Format("Index {0} non trouvé.", pIndex));
            }
        }

        #region Code serialisation Variables

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            VALVIDEXTreeNodeAssistant item = (obj as VALVIDEXTreeNodeAssistant);
            if (item != null)
            {
                // The string comparisons are ordinal, and a null string equals only another null.
                bool etat = this.Conteneur == item.Conteneur && this.Activable == item.Activable &&
                    this._enabled == item._enabled && this.FenetreAAppeler == item.FenetreAAppeler &&
                    this._identifiantArbre == item._identifiantArbre && this.IdentifiantNoeud == item.IdentifiantNoeud &&
                    this.Titre == item.Titre && this.NoeudsAssistant.Count == item.NoeudsAssistant.Count;
                // Children are compared pairwise by position with this same Equals, so the check
                // runs through the whole subtree and stops at the first mismatch. Example: A with
                // children [x, y] and B with [x, z] pass the field test, match at index 0 and fail
                // at index 1.
                for (int i = 0; (etat == true) && (i < NoeudsAssistant.Count); i++)
                    etat = NoeudsAssistant[i].Equals(item.NoeudsAssistant[i]);
                return etat;
            }
            return base.Equals(obj);
        }

        #endregion

        #endregion
    }
}
