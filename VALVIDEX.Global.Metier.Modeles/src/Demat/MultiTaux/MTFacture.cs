/*
 * Models an invoice with up to four rate lines and a total. The id constructor gives every line
 * and the total empty words typed by position (HT1, TVA1, TX1 and so on), while the parameterless
 * one leaves all lines and the total null. Reading LigneTotal fills the total's HT and TVA from
 * the four lines when they are zero and recomputes TTC, writing into the stored words on each
 * read. Equality compares the total first, then each present line, all by word value.
 */
using System;
using VALVIDEX.Global.Metier.Modeles;
using VALVIDEX.Framework.Supervision.Diagnostics;


namespace VALVIDEX.Global.Metier.Modeles.Demat.MultiTaux
{
	/// <summary>
	/// Représente une facture à multi-taux
	/// </summary>
	[Serializable]
	public class MTFacture : IEquatable<MTFacture>
	{
		/// <summary>
		/// Stays null with the parameterless constructor; LigneTotal then returns null without
		/// computing.
		/// </summary>
		private LigneFacture_Total _ligneTotal;

		public Int32 IdFacture { get; set; }

		public LigneFacture_Detail Ligne1 { get; set; }

		public LigneFacture_Detail Ligne2 { get; set; }

		public LigneFacture_Detail Ligne3 { get; set; }

		public LigneFacture_Detail Ligne4 { get; set; }

		/// <summary>
		/// Calcule le total au lancement puis lors de la réinitialisation (changement de date)
		/// Le Total peut ne pas s'afficher, car calculé a postériori
		/// </summary>
		public LigneFacture_Total LigneTotal
		{
			get
			{
				if (_ligneTotal != null)
				{
					try
					{
						// Zero means unset: a nonzero HT read from the document is kept, otherwise
						// it becomes the sum of the line amounts, with a null word counting as 0.
						if (_ligneTotal.HT.Valeur == 0)
							_ligneTotal.HT.Valeur =
								(Ligne1.HT != null ? Ligne1.HT.Valeur : 0) +
								(Ligne2.HT != null ? Ligne2.HT.Valeur : 0) +
								(Ligne3.HT != null ? Ligne3.HT.Valeur : 0) +
								(Ligne4.HT != null ? Ligne4.HT.Valeur : 0);

						if (_ligneTotal.TVA.Valeur == 0)
							_ligneTotal.TVA.Valeur =
								(Ligne1.TVA != null ? Ligne1.TVA.Valeur : 0) +
								(Ligne2.TVA != null ? Ligne2.TVA.Valeur : 0) +
								(Ligne3.TVA != null ? Ligne3.TVA.Valeur : 0) +
								(Ligne4.TVA != null ? Ligne4.TVA.Valeur : 0);

						// TTC is always recomputed, replacing any TTC read from the document:
						// lines with HT 100 and 50 and TVA 20 and 2.75 give HT 150, TVA 22.75 and
						// TTC 172.75.
						_ligneTotal.TTC.Valeur =
							(_ligneTotal.HT != null ? _ligneTotal.HT.Valeur : 0) +
							(_ligneTotal.TVA != null ? _ligneTotal.TVA.Valeur : 0);
					}
					catch (Exception Ex)
					{
						Loggers.Default.Error("MTFacture.LigneFacture_Total", Ex);
					}
				}

				return _ligneTotal;
			}
			set
			{
				_ligneTotal = value;
			}
		}

		public MTFacture(Int32 pIdResultat)
		{
			IdFacture = pIdResultat;

			Ligne1 = new LigneFacture_Detail();
			Ligne2 = new LigneFacture_Detail();
			Ligne3 = new LigneFacture_Detail();
			Ligne4 = new LigneFacture_Detail();
			Ligne1.HT = new MTmot(MTTypeMotValeur.HT1);
			Ligne1.TVA = new MTmot(MTTypeMotValeur.TVA1);
			Ligne1.TX = new MTmot(MTTypeMotValeur.TX1);

			Ligne2.HT = new MTmot(MTTypeMotValeur.HT2);
			Ligne2.TVA = new MTmot(MTTypeMotValeur.TVA2);
			Ligne2.TX = new MTmot(MTTypeMotValeur.TX2);

			Ligne3.HT = new MTmot(MTTypeMotValeur.HT3);
			Ligne3.TVA = new MTmot(MTTypeMotValeur.TVA3);
			Ligne3.TX = new MTmot(MTTypeMotValeur.TX3);

			Ligne4.HT = new MTmot(MTTypeMotValeur.HT4);
			Ligne4.TVA = new MTmot(MTTypeMotValeur.TVA4);
			Ligne4.TX = new MTmot(MTTypeMotValeur.TX4);

			_ligneTotal = new LigneFacture_Total();
			_ligneTotal.HT = new MTmot(MTTypeMotValeur.TT_HT);
			_ligneTotal.TVA = new MTmot(MTTypeMotValeur.TT_TVA);
			_ligneTotal.TTC = new MTmot(MTTypeMotValeur.TT_TTC);
		}

		public MTFacture()
		{
			Ligne4 = Ligne3 = Ligne2 = Ligne1 = null;
		}

		public override String ToString()
		{
			System.Text.StringBuilder vSB = new System.Text.StringBuilder();

			if (Ligne1 != null)
				vSB.AppendLine(String.Format("{0}: TX[{1}] HT[{2}] TVA[{3}]", Ligne1.ID, Ligne1.TX, Ligne1.HT, Ligne1.TVA));
			if (Ligne2 != null)
				vSB.AppendLine(String.Format("{0}: TX[{1}] HT[{2}] TVA[{3}]", Ligne2.ID, Ligne2.TX, Ligne2.HT, Ligne2.TVA));
			if (Ligne3 != null)
				vSB.AppendLine(String.Format("{0}: TX[{1}] HT[{2}] TVA[{3}]", Ligne3.ID, Ligne3.TX, Ligne3.HT, Ligne3.TVA));
			if (Ligne4 != null)
				vSB.AppendLine(String.Format("{0}: TX[{1}] HT[{2}] TVA[{3}]", Ligne4.ID, Ligne4.TX, Ligne4.HT, Ligne4.TVA));

			// Reading LigneTotal here also runs the computation in its getter.
			if (LigneTotal != null)
				vSB.AppendLine(String.Format("HT[{0}] TVA[{1}] TTC[{2}]", LigneTotal.HT, LigneTotal.TVA, LigneTotal.TTC));

			return vSB.ToString();
		}

		#region IEquatable<MTFacture> Membres

		Boolean IEquatable<MTFacture>.Equals(MTFacture other)
		{
			Boolean vEstEgale = false;

			if (other == null)
				return false;

			// Lines are checked from 4 down to 1, only where this instance has them, and checking
			// stops at the first mismatch.
			vEstEgale = LigneTotal.Equals(other.LigneTotal);

			if (vEstEgale && Ligne4 != null)
				vEstEgale = Ligne4.Equals(other.Ligne4);
			if (vEstEgale && Ligne3 != null)
				vEstEgale = Ligne3.Equals(other.Ligne3);
			if (vEstEgale && Ligne2 != null)
				vEstEgale = Ligne2.Equals(other.Ligne2);
			if (vEstEgale && Ligne1 != null)
				vEstEgale = Ligne1.Equals(other.Ligne1);

			return vEstEgale;
		}

		#endregion
	}
}
