/*
 * Invoice detail line that adds an ID and a rate word TX. Equality compares HT, TVA and TX by
 * MTmot value only, ignoring position. Sorting uses the TX value, so a 5.50 line comes before a
 * 20.00 line, and a null TX or a null other returns -1.
 */
using System;
using System.Collections.Generic;

namespace VALVIDEX.Global.Metier.Modeles.Demat.MultiTaux
{
	[Serializable]
	public class LigneFacture_Detail : LigneFacture, IComparable<LigneFacture_Detail>
	{
		public Int32 ID { get; set; }

		public MTmot TX { get; set; }

		public LigneFacture_Detail()
		{
		}

		public LigneFacture_Detail(Int32 pID, MTmot pTaux, MTmot pHT, MTmot pTVA)
			: base(pHT, pTVA)
		{
			ID = pID;
			TX = pTaux;
		}

		public override String ToString()
		{
			// With TX null the text is "null", whatever HT and TVA hold.
			if (TX != null)
				return String.Format("{0}: TX[{1}] HT[{2}] TVA[{3}]", ID, TX.Valeur, HT.Valeur, TVA.Valeur);
			else
				return "null";
		}

		public override Boolean Equals(Object obj)
		{
			LigneFacture_Detail vOther = obj as LigneFacture_Detail;
			// The MTmot words are compared by value.
			return (vOther != null) && EqualityComparer<MTmot>.Default.Equals(HT, vOther.HT) && EqualityComparer<MTmot>.Default.Equals(TVA, vOther.TVA) && EqualityComparer<MTmot>.Default.Equals(TX, vOther.TX);
		}

		public override Int32 GetHashCode()
		{
			return base.GetHashCode();
		}

		#region IComparable<LigneFacture_Detail> Membres

		Int32 IComparable<LigneFacture_Detail>.CompareTo(LigneFacture_Detail other)
		{
			if (other == null || TX == null)
				return -1;

			return TX.CompareTo(other.TX);
		}

		#endregion
	}
}
