/*
 * Supplies the Interne and Externe choices with their display labels; each read builds a new list,
 * so a caller may change it without affecting others.
 */
using System;
using System.Collections.Generic;

namespace VALVIDEX.Global.Metier.Modeles.Demat
{
	public static class InterneExterneOutil
	{
		public static List<KeyValuePair<InterneExterneValeur, String>> ListeInterneExterne
		{
			get { return new List<KeyValuePair<InterneExterneValeur, String>> { new KeyValuePair<InterneExterneValeur, String>(InterneExterneValeur.Interne, "Interne"), new KeyValuePair<InterneExterneValeur, String>(InterneExterneValeur.Externe, "Externe") }; }
		}
	}
}
