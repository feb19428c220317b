/*
 * Holds a decimal amount that may be absent by pairing the value with a flag saying whether it was
 * set. The decimal, int and double constructors mark the amount as set, while the parameterless
 * default leaves it unset, and so null. Operators between two Montant values treat a null side as
 * neutral. Operators that mix a Montant with a plain number mostly read the stored value directly.
 * The implicit conversions hand that stored value back as decimal, int or double.
 */
using System;

namespace VALVIDEX.Framework.Commun.Modeles
{
	/// <summary>
	/// Montant decimal autorisant la valeur nulle.
	/// </summary>
	public struct Montant: IEquatable<Montant>
	{
		private decimal _montant;
		/// <summary>
		/// The flag is stored as "is set" rather than "is null", so the struct's default value,
		/// where every field is zero or false, comes out as a null amount.
		/// </summary>
		private bool _estRenseigne;

		public decimal Valeur
		{
			get { return _montant; }
			set { _montant = value; }
		}

		/// <summary>
		/// Setting EstNul to true only flips the flag and leaves Valeur unchanged; Equals then
		/// ignores that stored value.
		/// </summary>
		public bool EstNul
		{
			get { return (!_estRenseigne); }
			set { _estRenseigne = (!value); }
		}

		public Montant(Montant pMontant)
		{
			_montant = pMontant._montant;
			_estRenseigne = pMontant._estRenseigne;
		}

		public Montant(decimal pDecimal)
		{
			_montant = pDecimal;
			_estRenseigne = true;
		}

		public Montant(int pEntier)
		{
			_montant = Convert.ToDecimal(pEntier);
			_estRenseigne = true;
		}

		/// <summary>
		/// Convert.ToDecimal throws OverflowException when the double is NaN, infinite or outside
		/// the decimal range.
		/// </summary>
		public Montant(double pDouble)
		{
			_montant = Convert.ToDecimal(pDouble);
			_estRenseigne = true;
		}

		/// <summary>
		/// A null amount gives null rather than an empty string; a set amount uses the current
		/// culture's "N" format, with group separators.
		/// </summary>
		public override string ToString()
		{
			if (EstNul)
			{
				return null;
			}
			return Valeur.ToString("N");
		}

		public override bool Equals(Object obj)
		{
			if (obj == null || !(obj is Montant))
			{
				return false;
			}
			return Equals((Montant)obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Two null amounts are equal whatever values they store, and a null amount never equals a
		/// set one. Two set amounts compare by decimal value, so 1.0 equals 1.00.
		/// </summary>
		public bool Equals(Montant pMontant)
		{
			if (_estRenseigne)
			{
				return (pMontant._estRenseigne && _montant == pMontant._montant);
			}
			return (!pMontant._estRenseigne);
		}

		#region Opérateurs arithmétiques sur Montant

		/// <summary>
		/// Null acts as the neutral element: null + 5 gives 5, 5 + null gives 5, and only null +
		/// null stays null.
		/// </summary>
		public static Montant operator +(Montant pMontant1, Montant pMontant2)
		{
			if (pMontant1.EstNul)
			{
				if (pMontant2.EstNul)
				{
					return new Montant();
				}
				return new Montant(pMontant2);
			}
			if (pMontant2.EstNul)
			{
				return new Montant(pMontant1);
			}
			return new Montant(pMontant1._montant + pMontant2._montant);
		}

		/// <summary>
		/// The mixed operators for addition, subtraction and multiplication do not read the null
		/// flag. A null Montant contributes its stored Valeur, which is zero for a default value,
		/// and the result is always set.
		/// </summary>
		public static Montant operator +(Montant pMontant, decimal pDecimal)
		{
			return new Montant(pMontant._montant + pDecimal);
		}

		public static Montant operator +(decimal pDecimal, Montant pMontant)
		{
			return new Montant(pDecimal + pMontant._montant);
		}

		public static Montant operator +(Montant pMontant, double pDouble)
		{
			return new Montant(pMontant._montant + (decimal)pDouble);
		}

		public static Montant operator +(double pDouble, Montant pMontant)
		{
			return new Montant((decimal)pDouble + pMontant._montant);
		}

		public static Montant operator +(Montant pMontant, int pEntier)
		{
			return new Montant(pMontant._montant + pEntier);
		}

		public static Montant operator +(int pEntier, Montant pMontant)
		{
			return new Montant(pEntier + pMontant._montant);
		}

		/// <summary>
		/// A null left side yields the negated right side, so null − 5 gives −5; a null right side
		/// returns the left side unchanged.
		/// </summary>
		public static Montant operator -(Montant pMontant1, Montant pMontant2)
		{
			if (pMontant1.EstNul)
			{
				if (pMontant2.EstNul)
				{
					return new Montant();
				}
				return new Montant(-pMontant2._montant);
			}
			if (pMontant2.EstNul)
			{
				return new Montant(pMontant1);
			}
			return new Montant(pMontant1._montant - pMontant2._montant);
		}

		public static Montant operator -(Montant pMontant, decimal pDecimal)
		{
			return new Montant(pMontant._montant - pDecimal);
		}

		public static Montant operator -(decimal pDecimal, Montant pMontant)
		{
			return new Montant(pDecimal - pMontant._montant);
		}

		public static Montant operator -(Montant pMontant, double pDouble)
		{
			return new Montant(pMontant._montant - (decimal)pDouble);
		}

		public static Montant operator -(double pDouble, Montant pMontant)
		{
			return new Montant((decimal)pDouble - pMontant._montant);
		}

		public static Montant operator -(Montant pMontant, int pEntier)
		{
			return new Montant(pMontant._montant - pEntier);
		}

		public static Montant operator -(int pEntier, Montant pMontant)
		{
			return new Montant(pEntier - pMontant._montant);
		}

		/// <summary>
		/// As with addition, a null side is skipped rather than counted as zero, so null × 5 gives
		/// 5.
		/// </summary>
		public static Montant operator *(Montant pMontant1, Montant pMontant2)
		{
			if (pMontant1.EstNul)
			{
				if (pMontant2.EstNul)
				{
					return new Montant();
				}
				return new Montant(pMontant2);
			}
			if (pMontant2.EstNul)
			{
				return new Montant(pMontant1);
			}
			return new Montant(pMontant1._montant * pMontant2._montant);
		}

		public static Montant operator *(Montant pMontant, decimal pDecimal)
		{
			return new Montant(pMontant._montant * pDecimal);
		}

		public static Montant operator *(decimal pDecimal, Montant pMontant)
		{
			return new Montant(pDecimal * pMontant._montant);
		}

		public static Montant operator *(Montant pMontant, double pDouble)
		{
			return new Montant(pMontant._montant * (decimal)pDouble);
		}

		public static Montant operator *(double pDouble, Montant pMontant)
		{
			return new Montant((decimal)pDouble * pMontant._montant);
		}

		public static Montant operator *(Montant pMontant, int pEntier)
		{
			return new Montant(pMontant._montant * pEntier);
		}

		public static Montant operator *(int pEntier, Montant pMontant)
		{
			return new Montant(pEntier * pMontant._montant);
		}

		/// <summary>
		/// A null dividend gives null, and a null divisor returns the dividend, so 10 / null gives
		/// 10. A set zero divisor throws DivideByZeroException from decimal division.
		/// </summary>
		public static Montant operator /(Montant pMontant1, Montant pMontant2)
		{
			if (pMontant1.EstNul)
			{
				return new Montant();
			}
			if (pMontant2.EstNul)
			{
				return new Montant(pMontant1);
			}
			return new Montant(pMontant1._montant / pMontant2._montant);
		}

		public static Montant operator /(Montant pMontant, decimal pDecimal)
		{
			if (pMontant.EstNul)
			{
				return new Montant();
			}
			return new Montant(pMontant._montant / pDecimal);
		}

		/// <summary>
		/// With a null divisor the plain number itself is returned as a set amount, so 7 / null
		/// gives 7.
		/// </summary>
		public static Montant operator /(decimal pDecimal, Montant pMontant)
		{
			if (pMontant.EstNul)
			{
				return new Montant(pDecimal);
			}
			return new Montant(pDecimal / pMontant._montant);
		}

		public static Montant operator /(Montant pMontant, double pDouble)
		{
			if (pMontant.EstNul)
			{
				return new Montant();
			}
			// The double is cast to decimal first, which throws OverflowException for NaN or
			// infinity.
			return new Montant(pMontant._montant / (decimal)pDouble);
		}

		public static Montant operator /(double pDouble, Montant pMontant)
		{
			if (pMontant.EstNul)
			{
				return new Montant(pDouble);
			}
			return new Montant((decimal)pDouble / pMontant._montant);
		}

		public static Montant operator /(Montant pMontant, int pEntier)
		{
			if (pMontant.EstNul)
			{
				return new Montant();
			}
			return new Montant(pMontant._montant / pEntier);
		}

		public static Montant operator /(int pEntier, Montant pMontant)
		{
			if (pMontant.EstNul)
			{
				return new Montant(pEntier);
			}
			// The int is widened to decimal, so 1 / 3 keeps its fraction instead of truncating to
			// 0.
			return new Montant(pEntier / pMontant._montant);
		}

		/// <summary>
		/// These conversions read Valeur without checking EstNul, so a null default amount converts
		/// to 0.
		/// </summary>
		public static implicit operator decimal(Montant pMontant)
		{
			return pMontant.Valeur;
		}

		/// <summary>
		/// The cast truncates toward zero, so 2.9 gives 2, and it throws OverflowException outside
		/// the int range.
		/// </summary>
		public static implicit operator int(Montant pMontant)
		{
			return (int)pMontant.Valeur;
		}

		public static implicit operator double(Montant pMontant)
		{
			return (double)pMontant.Valeur;
		}

		#endregion Opérateurs arithmétiques sur Montant
	}
}
