/*
 * Declares the server-side JeDeclare operations for accounts, the retrieval hour and history.
 * Every member returns a bool, and any data comes back through out parameters.
 */
using System;
using System.Collections.Generic;

using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.JeDeclare;

namespace VALVIDEX.Global.Metier.Contrats.JeDeclare
{
	public interface IJeDeclareMetierServeurContratBase : IMetierContratBase
	{
		/// <summary>
		/// The new account's identifier comes back in pIdCompte, the same int that
		/// SupprimerCompteJedeclare takes.
		/// </summary>
		bool InsererCompteJedeclare(AuthentificationJedeclare pAuthentification, out int pIdCompte);
		bool RecupererComptesJedeclare(out List<AuthentificationJedeclare> pListeComptes);
		bool SupprimerCompteJedeclare(int pIdCompte);
		bool ModifierCompteJedeclare(AuthentificationJedeclare pAuthentification);
		bool EnregistrerParametrageHeureDeRecuperation(DateTime pHeure);
		/// <summary>
		/// pHeure is a nullable DateTime, so the out value can hold no hour while the call still
		/// returns its bool.
		/// </summary>
		bool DonnerHeureDeRecuperation(out DateTime? pHeure);
		bool RecupererHistorique(out List<RecuperationJedeclare> pListeRecuperations);
		bool PurgerHistorique();
	}
}
