using System;
using System.Collections.Generic;

namespace VALVIDEX.Global.Metier.Modeles.Demat.MultiTaux
{
	/// <summary>
	/// Lazily builds the recognised rates, sorted in descending order from 20.00 down to 2.10, and
	/// the accepted decimal separators ',' and '.'. Rate matching compares decimals numerically, so
	/// 20m matches 20.00m.
	/// </summary>
	public static class MultiTauxOutils
	{
		private static List<Decimal> _tauxReconnu;
		private static Char[] _separateurDecimaux;

		public static List<Decimal> ListeTaux
		{
			get
			{
				if (_tauxReconnu == null)
				{
					_tauxReconnu = new List<Decimal>(6) { 2.10m, 5.50m, 7.00m, 10.00m, 19.60m, 20.00m };
					_tauxReconnu.Sort();
					_tauxReconnu.Reverse();
				}

				return _tauxReconnu;
			}
		}

		public static Char[] SeparateurDecimaux
		{
			get
			{
				if (_separateurDecimaux == null)
					_separateurDecimaux = new Char[] { ',', '.' };
                return _separateurDecimaux;
			}
		}
	}
}
