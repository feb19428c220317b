using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Win.Designer;

namespace VALVIDEX.Framework.Win.Composants
{
    /// <summary>
    /// Menu item carrying an action type, a window to open with the title to give it, and a flag to
    /// close the current window.
    /// </summary>
    public class VALVIDEXMenuElement : ToolStripMenuItem, IAction
    {
        private string _FenetreAssocie;
        private bool _FermeLaFenetre;
        private string _titreFenetreAssocie;
        private ImagesActions.TypeActionValeur _Action;

        /// <summary>
        /// Définit le type dez action de l'element
        /// </summary>
        [Browsable(true)]
        [DefaultValue(ImagesActions.TypeActionValeur.Personnalise)]        
        [Category("*VALVIDEX")]
        [Description("Type d'action du composant")]
        public ImagesActions.TypeActionValeur Action            
        {
            get { return _Action; }
            set
            {
                // Choosing Personnalise or the current value only stores it; the image and caption
                // are left as they are.
                if ((_Action != value) && (value != ImagesActions.TypeActionValeur.Personnalise))
                {                    
                    var ancienneAction = ImagesActions.RecupereCarac(_Action);
                    var nouvelleAction = ImagesActions.RecupereCarac(value);                    

                    // Sets the shared action image list on the whole owning strip, when the item
                    // already sits on one.
                    ToolStrip support = Parent ?? Owner;
                    if (support != null)
                        support.ImageList = ImagesActions.LstImagesDesActions;
                    ImageIndex = nouvelleAction.ImageIndex;
                    ImageAlign = ContentAlignment.MiddleCenter;
                    // The caption is replaced only while it still holds the default text or the
                    // previous action's caption. A caption typed by hand is kept.
                    if (Text.ToLower().Contains("eictoolstripmenuitem") || Text == ancienneAction.Legende)
                    {
                        Text = nouvelleAction.Legende;
                        TextAlign = ContentAlignment.MiddleRight;
                        TextImageRelation = TextImageRelation.ImageBeforeText;
                    }
                }

                // Stored in every case, including Personnalise.
                _Action = value;
            }
        }

        /// <summary>
        /// Définit si le composant ferme la fenêtre en cours. (Exemple : Sur un bouton Annuler.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]        
        [Category("*VALVIDEX")]
        [Description("Définit Si le composant doit fermer la fenêtre dans laquelle il a été posé")]
        public bool FermeLaFenetre
        {
            get { return _FermeLaFenetre; }
            set { _FermeLaFenetre = value; }
        }

        /// <summary>
        /// Définit la fenêtre à ouvrir. (Exemple : Pour un résultat de recherche. Permet d'ouvrir la fenêtre d'édition de la fiche.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(null)]        
        [Category("*VALVIDEX")]
        [Description("Définit la fenêtre à ouvrir lors du click sur le composant")]
        [Editor(typeof(FormEditor), typeof(UITypeEditor))]
        public string FenetreAssociee
        {
            get { return _FenetreAssocie; }
            set { _FenetreAssocie = value; }
        }

        /// <summary>
        /// Définit le titre à conserver suite au remplacement de la fenêtre
        /// </summary>
        [Browsable(true)]
        [DefaultValue(null)]        
        [Category("*VALVIDEX")]
        [Description("Définit le titre à donner à la fenêtre à ouvrir lors du click sur le composant")]
        public string TitreFenetreAssociee
        {
            get { return _titreFenetreAssocie; }
            set { _titreFenetreAssocie = value; }
        }

        public VALVIDEXMenuElement()
        {
        }

    }
}
