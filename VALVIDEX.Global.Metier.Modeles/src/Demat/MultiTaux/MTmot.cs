/*
 * A number read from a document, with its page, line, rectangle and type. Valeur and Chaine are
 * kept in step: every Valeur assignment rewrites Chaine from the decimal and raises a Valeur
 * change only when the amount differs. Equality and ordering use Valeur alone and ignore position.
 */
using System;
using System.Drawing;
using VALVIDEX.Framework.Commun.Modeles;

namespace VALVIDEX.Global.Metier.Modeles.Demat.MultiTaux
{
	[Serializable]
	public class MTmot : ModeleBase, IEquatable<MTmot>, IComparable<MTmot>
	{
		private System.Text.StringBuilder _chaineBuilder;
		private Decimal _valeur;
		public String Chaine { get; private set; }

		private System.Text.StringBuilder ChaineBuilder
		{
			get { return _chaineBuilder; }
			set
			{
				if (!_chaineBuilder.Equals(value))
					OnPropertyChanged("ValeurChaine");
				_chaineBuilder = value;
			}
		}

		public Decimal Valeur
		{
			get { return _valeur; }
			set
			{
				Boolean valeurModifiee = value != _valeur;

				_valeur = value;
				// This overwrites any text set before, so the string constructor ends with the
				// decimal's text, not the raw word.
				Chaine = _valeur.ToString();
				if (valeurModifiee)
					OnPropertyChanged("Valeur");
			}
		}

		public Int32 Page { get; set; }
		public Int32 NumeroLigne { get; set; }
		public Rectangle Rectangle { get; set; }
		public MTTypeMotValeur TypeMot { get; set; }

		/// <summary>
		/// Instancie un mot avec un type seulement. Les autres propriétés seront par défaut vides.
		/// Ce constructeur sert pour l'initialisation des variables typées. Quelque propriétés de cette classe peuvent être complétées ultérieurement par d'autre informations.
		/// </summary>
		public MTmot(MTTypeMotValeur pTypeMot)
		{
			Page = 0;
			NumeroLigne = 0;
			Chaine = null;
			// Chaine was just set to null, but this assignment makes it "0"; no change event fires
			// because _valeur is already 0.
			Valeur = 0;
			Rectangle = new Rectangle(0, 0, 0, 0);

			TypeMot = pTypeMot;
		}

		public MTmot(Int32 pPage, Int32 pNumeroLigne, String pChaineNumerique, Rectangle pRectangle, MTTypeMotValeur pTypeMot)
		{
			Page = pPage;
			NumeroLigne = pNumeroLigne;
			Chaine = pChaineNumerique;
			Valeur = FormaterValeurEnDecimal(pChaineNumerique);
			Rectangle = pRectangle;
			TypeMot = pTypeMot;
		}

		public MTmot(Int32 pPage, Int32 pNumeroLigne, Decimal pValeurNumerique, Rectangle pRectangle, MTTypeMotValeur pTypeMot)
		{
			Page = pPage;
			NumeroLigne = pNumeroLigne;
			Valeur = pValeurNumerique;
			Rectangle = pRectangle;
			TypeMot = pTypeMot;
		}

		public MTmot(Decimal pValeurNumerique, Rectangle pRectangle, MTTypeMotValeur pTypeMot, Int32 pPage)
		{
			Page = pPage;
			Valeur = pValeurNumerique;
			Chaine = pValeurNumerique.ToString();
			Rectangle = pRectangle;
			TypeMot = pTypeMot;
		}

		/// <summary>
		/// Nettoie et converti une chaine de caractère en une valeur décimale
		/// </summary>
		private Decimal FormaterValeurEnDecimal(String pChaine)
		{
			// The field is set directly so that the getter below returns this builder; the
			// ChaineBuilder setter and its ValeurChaine event are not involved.
			_chaineBuilder = new System.Text.StringBuilder(pChaine);

			ChaineBuilder.Replace('O', '0');
			ChaineBuilder.Replace('I', '1');
			ChaineBuilder.Replace('Z', '2');

			ChaineBuilder.Replace("%", String.Empty);

			return VALVIDEX.Framework.Commun.Outils.StringOutil.ConvertirChaineDecimal(ChaineBuilder.ToString());
		}

		public override String ToString()
		{
			return String.Format("{0} [Page={1} Ligne={2}  X={3}  Y={4}]", Chaine, Page, NumeroLigne, Rectangle.X, Rectangle.Y);
		}

		#region Equals

		private Boolean EstEgale(MTmot other)
		{
			if (other == null)
				return false;

			return ((Valeur - other.Valeur - Rectangle.X - other.Rectangle.X - Rectangle.Y - other.Rectangle.Y) == 0);
		}

		#endregion

		#region IEquatable<MTmot> Membres

		Boolean IEquatable<MTmot>.Equals(MTmot other)
		{
			if (other == null)
				return false;

			// Comparing by value only means List Contains and Remove, and
			// EqualityComparer<MTmot>.Default, treat words at different places with the same
			// amount as equal.
			return ((Valeur - other.Valeur) == 0);
		}

		#endregion

		#region IComparable<MTmot> Membres

		public Int32 CompareTo(MTmot other)
		{
			// A null other sorts after this word.
			if (other == null)
				return -1;

			return this.Valeur.CompareTo(other.Valeur);
		}

		#endregion
	}
}
