/*
 * Abstract serializable base for mail recipient data: last name, first name, and a nullable
 * Selectionne flag that may also stay unset.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.Collaboratif
{
	[Serializable]
	public abstract class ClbMailInfos
	{
		public String Nom { get; set; }

		public String Prenom { get; set; }

		public Boolean? Selectionne { get; set; }

		public ClbMailInfos()
		{
		}

		public ClbMailInfos(String pNom, String pPrenom)
		{
			Nom = pNom;
			Prenom = pPrenom;
		}
	}
}
