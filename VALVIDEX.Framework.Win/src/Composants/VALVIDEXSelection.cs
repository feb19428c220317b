using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ComponentModel;
using VALVIDEX;

namespace VALVIDEX.Framework.Win.Composants{
	/// <summary>
	/// Permet la sélection d'un élément d'une nature particulière
	/// </summary>
	[ToolboxBitmap(@"n:\Commun\informatique\images\composants\VALVIDEXSelection.bmp")]
	[System.ComponentModel.Description("Permet la sélection d'un élément d'une nature particulière")]
	public partial class VALVIDEXSelection:UserControl, IObligatoire{
		/// <summary>
		/// Différentes Natures des sélections possibles
		/// </summary>
		public enum SelectionNatureValeur{
			FormeJuridique,
			NatureDeLImpot,
			RegimeFiscal,
			/// <summary>
			/// Le type de sélection est inconnue
			/// </summary>
			Inconnue
		}
		/// <summary>
		/// Indexed by (int)_nature, so the order must follow SelectionNatureValeur, with Inconnue
		/// shown as "Personnalisé"; an enum value without a label here throws
		/// IndexOutOfRangeException in the setter.
		/// </summary>
		private readonly string[] _libellesNature = new string[]{"Forme juridique","Nature de l'impôt","Régime fiscal","Personnalisé"};	//Valeurs des libelles de nature
		private SelectionNatureValeur _nature;		//La nature de la liste
			
		/// <summary>
		/// Constructeur de la classe <see cref="VALVIDEXSelection"/>
		/// </summary>
		public VALVIDEXSelection(){
			InitializeComponent();
		}

		protected override void OnPaint(PaintEventArgs pe){
			base.OnPaint(pe);
		}

		/// <summary>
		/// Nature de la liste
		/// </summary>
		[Browsable(true)]
		[DefaultValue(ImagesActions.TypeActionValeur.Personnalise)]
		[Category("*VALVIDEX")]
		[Description("Nature de la liste")]
		public SelectionNatureValeur NatureDeSelection{
			get{return _nature;}
			set{
				// The gap is measured before anything moves, so the text box keeps the designer
				// spacing: 173 - (26 + 141) = 6.
				int vsep = this.btnDetail.Left-this.tbxLibelle.Right;
				this._nature = value;
				this.lblSelection.Text = this._libellesNature[(int)this._nature];
				this.Text = this.lblSelection.Text;
				this.tbxLibelle.Left = this.lblSelection.Width + vsep;
				// The button stays at its Left, so the text box absorbs the label width. With a
				// label 80 wide: Left = 86, Width = 173 - 6 - 86 = 81, control Width = 80 + 6 + 81
				// + 6 + 23 = 196.
				this.tbxLibelle.Width = this.btnDetail.Left - vsep - this.tbxLibelle.Left;
				this.Width = this.lblSelection.Width + vsep + this.tbxLibelle.Width + vsep + this.btnDetail.Width;
			}
		}

		private void btnDetail_Click(object sender, EventArgs e){
		}
		
		#region IObligatoire	
		///<summary>
		///Permet de récupérer ou d'affecter l'état de l'obligation de saisie au contrôle d'un formulaire
		///</summary>
		///<remarks>
		///Permet de récupérer ou d'affecter l'état de l'obligation de saisie au contrôle d'un formulaire
		///</remarks>
		public bool EstObligatoire{
			// The mandatory state is held only by the text box.
			get{return tbxLibelle.EstObligatoire;}
			set{tbxLibelle.EstObligatoire = value;}
		}
        
		///<summary>
		///Permet de déterminer si le contrôle est rempli correctement
		///</summary>
		///<remarks>
		///Permet de déterminer si le contrôle est rempli correctement
		///</remarks>
		public bool EstCorrectementRempli{
			get{return tbxLibelle.EstCorrectementRempli;}
		}
		
		/// <summary>
		/// permet de savoir si le controle est en lecture seul ou pas
		/// </summary>
		public bool LectureSeule {
			get { return !this.Enabled; }
			set { this.Enabled = !value; }
		}
		#endregion
	}
}
