/*
 * A WinForms Button whose image, caption and DialogResult follow an action type, looked up through
 * ImagesActions. It can show an optional balloon tooltip. It also stores the window to open, that
 * window's title, its target Panel and a close flag for IAction and IConteneurAssocie; this class
 * only holds these values and reads none of them itself. TextImageRelation is shadowed only to
 * declare ImageBeforeText as its default.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Commun;
using System.ComponentModel;

namespace VALVIDEX.Framework.Win.Composants
{
	/// <summary>
	/// Composant VALVIDEX Button
	/// </summary>
	[
	ToolboxBitmap(@"n:\Commun\informatique\images\composants\VALVIDEXButton.bmp"),
	DefaultProperty("Texte"),
	Prefixe("btn")
	]
	public class VALVIDEXButton : System.Windows.Forms.Button, IAction, IConteneurAssocie
	{
		#region Variables
		private string _fenetreAssociee;
		private string _titreFenetreAssocie;
		private Panel _conteneurAssocie;
		private bool _fermeLaFenetre;
		private ImagesActions.TypeActionValeur _Action;
		private ToolTip _toolTip;
		private string _messageInfoBulle;
		#endregion	

		#region Constructeur
		/// <summary>
		/// Class constructor
		/// </summary>
		public VALVIDEXButton(): base()
		{
			
			// Matches the DefaultValue on the shadowing TextImageRelation property, so the
			// designer does not write this value out.
			this.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			
		}
		#endregion
	

		#region Propriétés

		/// <summary>
		/// obtient ou définit le message de l'info-bulle associée au contrôle.
		/// </summary>
		[ 
		Browsable(true),
		DefaultValue(null),
		DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible),
		Category("*VALVIDEX"),
		Description("obtient ou définit le message de l'info-bulle associée au contrôle.")
		]
		public string MessageInfoBulle
		{
			get { return _messageInfoBulle;	}
			set 
			{
				// The previous ToolTip is cleared and disposed before any replacement, so the
				// button holds at most one ToolTip at a time.
				if (_toolTip != null)
				{
					_toolTip.RemoveAll();
					_toolTip.Dispose();
				}
				// A null or empty message removes the tooltip entirely.
				if (!String.IsNullOrEmpty(value))
				{
					_toolTip = new ToolTip();
					_toolTip.UseAnimation = true;
					_toolTip.UseFading = true;
					_toolTip.IsBalloon = true;
					_toolTip.ShowAlways = true;
					_toolTip.SetToolTip(this, value);
				}
				else
				{
					_toolTip = null;
				}
				_messageInfoBulle = value;
			}
		}

		/// <summary>
		/// Propriété de l'interface IConteneurAssocie
		/// </summary>
		[ 
		Browsable(true),
		DefaultValue(null),
		Category("*VALVIDEX"),
		Description("Définit le conteneur (Panel) dans lequel doit s'ouvrir la fenêtre associée")
		]
		public System.Windows.Forms.Panel ConteneurAssocie
		{
			get { return _conteneurAssocie; }
			set { _conteneurAssocie = value; }
		}

		/// <summary>
		/// Propriété de l'interface IAction
		/// </summary>
		[ 
		Browsable(true),
		DefaultValue(ImagesActions.TypeActionValeur.Personnalise),
		Category("*VALVIDEX"),
		Description("Type d'action du composant")
		]
		public ImagesActions.TypeActionValeur Action
		{
			get	
			{
				return _Action ;
			}
			set	
			{
				// Choosing Personnalise, or the action already set, only stores the value. Any
				// other new action sets the image from the shared action image list.
				if ((_Action != value) && (value != ImagesActions.TypeActionValeur.Personnalise))
				{
					// Last segment of the lower-cased type name, e.g. "valvidexbutton". It matches
					// designer names such as "valvidexbutton1".
					string[] nomComplet = this.GetType().ToString().ToLower().Split('.');
					string derniereValeurDuNomComplet = (string)nomComplet.GetValue(nomComplet.Length - 1);
					// The previous action's legend is read so that a caption still showing it can
					// be recognised and replaced.
					ImagesActions.CaracAction ancienneCarac = ImagesActions.RecupereCarac(_Action);
					ImagesActions.CaracAction nouvelleCarac = ImagesActions.RecupereCarac(value);
					this.ImageList = ImagesActions.LstImagesDesActions ;
					this.ImageIndex = nouvelleCarac.ImageIndex ;
					// The caption, relation and DialogResult change only when the text still holds
					// the designer default name or the previous action's legend. For example,
					// "valvidexButton1" lower-cased contains "valvidexbutton" and is replaced,
					// while a custom caption is kept.
					if ((this.Text.ToLower().Contains(derniereValeurDuNomComplet)) || (this.Text == ancienneCarac.Legende))
					{
						this.Text = nouvelleCarac.Legende ;
						this.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText ;
						this.DialogResult = nouvelleCarac.ModalResult ;
					}
				}
				// Stored in every case, including Personnalise.
				_Action = value ;
			}
		}

		[DefaultValue(typeof(TextImageRelation), "ImageBeforeText")]
		public new System.Windows.Forms.TextImageRelation TextImageRelation
		{
			get
			{
				return base.TextImageRelation;
			}
			set
			{
				base.TextImageRelation = value;
			}
		}

		/// <summary>
		/// Propriété de l'interface IAction
		/// </summary>
		[ 
		Browsable(true),
		DefaultValue(false),
		Category("*VALVIDEX"),
		Description("Définit Si le composant doit fermer la fenêtre dans laquelle il a été posé")
		]
		public bool FermeLaFenetre  
		{
			get { return _fermeLaFenetre; }
			set { _fermeLaFenetre = value; }
		}

		/// <summary>
		/// Propriété de l'interface IAction
		/// </summary>
		[ 
		Browsable(true),
		DefaultValue(null),
		Category("*VALVIDEX"),
		Description("Définit le titre à donner à la fenêtre à ouvrir lors du click sur le composant")
		]
		public string TitreFenetreAssociee  
		{
			get { return _titreFenetreAssocie; }
			set { _titreFenetreAssocie = value; }
		}

		/// <summary>
		/// Propriété de l'interface IAction
		/// </summary>
		[ 
		Browsable(true),
		DefaultValue(null),
		Category("*VALVIDEX"),
		Description("Définit la fenêtre à ouvrir lors du click sur le composant"),
		Editor(typeof(VALVIDEX.Framework.Win.Designer.FormEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string FenetreAssociee  
		{
			get { return _fenetreAssociee; }
			set 
			{ 
				// Stored at design time and at run time, where the form's generated code assigns
				// it. An empty string is kept as null.
				_fenetreAssociee = String.IsNullOrEmpty(value) ? null : value; 
			}
		}

		/// <summary>
		/// After the base click, the text is set again and the balloon is hidden, so the tooltip
		/// does not stay on screen after a click.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);

			if (_toolTip != null)
			{
				_toolTip.SetToolTip(this,MessageInfoBulle);
				_toolTip.Hide(this);
			}
		}

		
		#endregion

	}
}
