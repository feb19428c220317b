using System;

namespace VALVIDEX.Framework.Win.Composants
{
	/// <summary>
	/// Préfixe de nommage des instances d'un composant VALVIDEX (ex : "btn")
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class PrefixeAttribute : Attribute
	{
		private string _prefixe;

		/// <summary>
		/// Constructeur de la classe
		/// </summary>
		/// <param name="pPrefixe">Le préfixe de nommage</param>
		public PrefixeAttribute(string pPrefixe)
		{
			_prefixe = pPrefixe;
		}

		/// <summary>
		/// Le préfixe de nommage
		/// </summary>
		public string Prefixe
		{
			get { return _prefixe; }
		}
	}
}
