using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Commun;

namespace VALVIDEX.Framework.Win.Composants
{
	/// <summary>
	/// Description résumée de VALVIDEXComboBox.
	/// </summary>
	[
	ToolboxBitmap(typeof(VALVIDEXComboBox),"images.VALVIDEXComboBox.bmp"),
	DefaultProperty("Texte"),
	Prefixe("cbo")
	]
	public class VALVIDEXComboBox : System.Windows.Forms.ComboBox, IObligatoire
	{
		/// <summary>
		/// Variable qui sert de support pour la propriété EstObligatoire
		/// </summary>
		private bool _estObligatoire;

		#region Fonctions privées
		/// <summary>
		/// Retourne si le composant Combobox remplit ou non ses obligations de saisie
		/// </summary>
		/// <returns></returns>
		private bool GetEstCorrectementRempli()
		{
			// Only a required combo with SelectedIndex -1 counts as unfilled. Typed text with no
			// matching selected item still counts as empty.
			if (this.EstObligatoire && this.SelectedIndex==-1)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Modifie la couleur de fond du composant en fonction de ses obligations de saisie
		/// </summary>
		private void AffecterFond()
		{
			if (this.EstCorrectementRempli)
			{
				this.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Window);
			}
			else
			{
				// Same pink as unfilled required cells in VALVIDEXDataGridView.
				this.BackColor = System.Drawing.Color.FromArgb(255,150,150);
			}
		}
		#endregion

		#region Evennements associés
		/// <summary>
		/// Méthode dérivée de l'événement associé au changement de sélection de l'index.
		/// Consultez la documentation MSDN pour plus d'informations sur cet événement.
		/// </summary>
		/// <param name="e">
		/// Paramètres de l'événement transmis.
		/// </param>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// The background is updated before base raises SelectedIndexChanged, so handlers
			// already see the new colour.
			this.AffecterFond();
			base.OnSelectedIndexChanged (e);
		}
		#endregion

		#region Propriétés
		/// <summary>
		/// Définit si le composant ComboBox est obligatoire ou non
		/// </summary>
		[ 
		Browsable(true),
		DefaultValue(false),
		Category("*VALVIDEX"),
		Description("Définit si le champ doit obligatoirement être saisi.")
		]
		public bool EstObligatoire  
		{
			get { return _estObligatoire; }
			set 
			{ 
				_estObligatoire = value;
				// Recolours at once, so a combo made required with nothing selected turns pink
				// without waiting for a selection change.
				this.AffecterFond();
			}
		}

		/// <summary>
		/// Définit si le composant Combobox remplit ou non ses obligations de saisie
		/// </summary>
		[ 
		Browsable(false)
		]
		public bool EstCorrectementRempli  
		{
			get { return this.GetEstCorrectementRempli(); }
		}
		#endregion
	

		#region Constructeur
		/// <summary>
		/// Constructeur du composant
		/// </summary>
		public VALVIDEXComboBox() : base()
		{
		}
		#endregion
	}
}
