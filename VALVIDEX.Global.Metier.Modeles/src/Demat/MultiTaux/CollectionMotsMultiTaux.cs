/*
 * Holds the numeric words of a document for multi-rate invoice analysis. The constructor drops
 * values below 0.01, orders words from the last page back and, within a page, by descending Y, and
 * keeps the recognised rates in ListeTaux. The zone lookups take a reference word and return the
 * rates or decimal values within seven lines of it on the same page. Their bounds live in static
 * fields that the static predicate EstValeurDansLaZone reads, so all instances share them and each
 * lookup sets them before filtering. The ICollection members act on ListeTaux only.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace VALVIDEX.Global.Metier.Modeles.Demat.MultiTaux
{
	public class CollectionMotsMultiTaux : ICollection<MTmot>
	{
		private const Int32 _borneNbLignes = 7;
		private static Int32 _borneMax;
		private static Int32 _borneMin;
		private static Int32 _numeroLigneTauxCourant;
		private static Int32 _numeroPageTauxCourant;

		public List<MTmot> Valeurs { get; set; }

		public List<MTmot> ValeursDecimal { get; set; }

		public List<MTmot> ListeTaux { get; set; }

		public Dictionary<MTmot, List<MTmot>> DictionnaireZoneParTaux { get; set; }

		public CollectionMotsMultiTaux(List<MTmot> pListeValeurs)
		{
			if (pListeValeurs == null)
				throw new ArgumentNullException("La liste des taux ne doit pas être nul.");

			Valeurs = pListeValeurs.FindAll(m => m.Valeur >= 0.01m);
			Valeurs.Sort(new OrderTauxPosition()); // Tri les taux en fonction de leur position dans le document

			ListeTaux = Valeurs.FindAll(EstUnTaux);
		}

		public static Boolean EstUnTaux(MTmot pMot)
		{
			return MultiTauxOutils.ListeTaux.Contains(pMot.Valeur);
		}

		public static Boolean NEstPasEntier(MTmot pMot)
		{
			// True when Chaine holds ',' or '.'; MTmot's Valeur setter writes Chaine from the
			// decimal, so 20.00 passes and 20 does not.
			return !(pMot.Chaine.IndexOfAny(MultiTauxOutils.SeparateurDecimaux) == -1);
		}

		public static Boolean EstDecimal(MTmot pMot)
		{
			// Parsing follows the current culture's number format.
			Decimal decimalEquivalent;
			Boolean resultat = Decimal.TryParse(pMot.Chaine, out decimalEquivalent);

			return resultat;
		}

		public static Boolean EstValeurDansLaZone(MTmot pMot)
		{
			return pMot.Page == _numeroPageTauxCourant && pMot.NumeroLigne <= _borneMax && pMot.NumeroLigne >= _borneMin;
		}

		public List<MTmot> RecupererTauxDeLaZone(MTmot pMot)
		{
			_numeroLigneTauxCourant = pMot.NumeroLigne;
			_borneMax = pMot.NumeroLigne + _borneNbLignes;
			_borneMin = pMot.NumeroLigne - _borneNbLignes;
			_numeroPageTauxCourant = pMot.Page;

			return ListeTaux.FindAll(EstValeurDansLaZone);
		}

		public List<MTmot> RecupererValeursDeLaZone(MTmot pMot)
		{
			_numeroLigneTauxCourant = pMot.NumeroLigne;
			_borneMax = pMot.NumeroLigne + _borneNbLignes;
			_borneMin = pMot.NumeroLigne - _borneNbLignes;
			_numeroPageTauxCourant = pMot.Page;

			List<MTmot> resultat = Valeurs.FindAll(EstValeurDansLaZone);

			// Keeps only the values whose text holds a decimal separator.
			return resultat.FindAll(NEstPasEntier);
		}

		#region ICollection<MTmot> Membres

		public void Add(MTmot item)
		{
			// Contains and Remove below match words by MTmot value only, through its IEquatable
			// implementation.
			ListeTaux.Add(item);
		}

		public void Clear()
		{
			ListeTaux.Clear();
		}

		public Boolean Contains(MTmot item)
		{
			return ListeTaux.Contains(item);
		}

		public void CopyTo(MTmot[] array, Int32 arrayIndex)
		{
			ListeTaux.CopyTo(array, arrayIndex);
		}

		public Int32 Count
		{
			get { return ListeTaux.Count; }
		}

		public Boolean IsReadOnly
		{
			get { return (ListeTaux as ICollection<MTmot>).IsReadOnly; }
		}

		public Boolean Remove(MTmot item)
		{
			return ListeTaux.Remove(item);
		}

		#endregion

		#region IEnumerable<MTmot> Membres

		public IEnumerator<MTmot> GetEnumerator()
		{
			return ListeTaux.GetEnumerator();
		}

		#endregion

		#region IEnumerable Membres

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ListeTaux.GetEnumerator();
		}

		#endregion
	}

	/// <summary>
	/// Orders the last pages first and, on one page, higher Rectangle.Y first; a null x goes after
	/// a non-null y. Page 3 comes before page 1, and Y=500 before Y=100 on the same page.
	/// </summary>
	internal class OrderTauxPosition : IComparer<MTmot>
	{
		/// <summary>
		/// Comparaison basée sur la page (dans le but de mettre les dernières pages en premier)
		/// </summary>
		public Int32 Compare(MTmot x, MTmot y)
		{
			Int32 resultat = 0;

			if (x == null)
			{
				if (y == null)
					return 0;
				else
					return 1;
			}

			// Comparaison sur les pages (dans le but de mettre les dernières pages en premier)
			Int32 pageCourante = x.Page;
			resultat = pageCourante.CompareTo(y.Page);
			if (resultat == 0)
			{
				// Comparaison sur la position (pour que les taux figures dans l'ordre du document, notamment à l'affichage)
				pageCourante = x.Rectangle.Y;
				return -pageCourante.CompareTo(y.Rectangle.Y);
			}
			return -resultat;
		}
	}
}
