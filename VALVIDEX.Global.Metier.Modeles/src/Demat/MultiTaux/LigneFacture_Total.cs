/*
 * Invoice total line that adds a TTC word; equality compares HT, TVA and TTC by MTmot value only.
 */
using System;
using System.Collections.Generic;

namespace VALVIDEX.Global.Metier.Modeles.Demat.MultiTaux
{
	[Serializable]
	public class LigneFacture_Total : LigneFacture
	{
		public MTmot TTC { get; set; }

		public LigneFacture_Total()
		{
		}

		public LigneFacture_Total(MTmot pHT, MTmot pTVA, MTmot pTTC)
			: base(pHT, pTVA)
		{
			TTC = pTTC;
		}

		/// <summary>
		/// Creates zero-valued HT and TVA words typed TT_HT and TT_TVA; MTFacture.LigneTotal treats
		/// these zeros as unset and fills them from the detail lines.
		/// </summary>
		public LigneFacture_Total(MTmot pTTC)
		{
			HT = new MTmot(MTTypeMotValeur.TT_HT);
			TVA = new MTmot(MTTypeMotValeur.TT_TVA);
			TTC = pTTC;
		}

		public override String ToString()
		{
			return String.Format("HT[{0}] TVA[{1}] TTC[{2}]", HT.Valeur, TVA.Valeur, TTC.Valeur);
		}

		public override Boolean Equals(Object obj)
		{
			LigneFacture_Total vOther = obj as LigneFacture_Total;
			return (vOther != null) && EqualityComparer<MTmot>.Default.Equals(HT, vOther.HT) && EqualityComparer<MTmot>.Default.Equals(TVA, vOther.TVA) && EqualityComparer<MTmot>.Default.Equals(TTC, vOther.TTC);
		}

		public override Int32 GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
