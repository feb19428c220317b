/*
 * Abstract invoice line holding a pretax amount word HT and a VAT amount word TVA.
 */
using System;


namespace VALVIDEX.Global.Metier.Modeles.Demat.MultiTaux
{
	[Serializable]
	public abstract class LigneFacture : MarshalByRefObject
	{
		public MTmot HT { get; set; }
		public MTmot TVA { get; set; }

		public LigneFacture()
		{
		}

		public LigneFacture(MTmot pHT, MTmot pTVA)
		{
			HT = pHT;
			TVA = pTVA;
		}
	}
}
