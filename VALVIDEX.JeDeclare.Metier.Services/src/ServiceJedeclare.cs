/*
 * Implements the business contract for declaration accounts, the daily retrieval time and the
 * retrieval history of a cabinet. The class holds no data of its own beyond one cached proxy,
 * created through MetierFabrique the first time any contract method needs it and reused for the
 * object's lifetime. Each contract method hands its arguments, out parameters included, to the
 * same method on that proxy. No call order is required.
 */
using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.JeDeclare;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.JeDeclare;

namespace VALVIDEX.JeDeclare.Metier.Services
{
	/// <summary>
	/// Each call passes straight to the proxy; any exception is logged, then rethrown wrapped in
	/// VALVIDEXMetierException with the method name and the original as inner exception.
	/// </summary>
	public class ServiceJeDeclare : IJeDeclareMetierContrat
	{
		/// <summary>
		/// Declared with the base contract type, so the getter below casts it back to the proxy
		/// contract before use.
		/// </summary>
		private IMetierContratBase _serviceProxyJeDeclare;
		private IJeDeclareMetierProxyContrat ServiceProxyJeDeclare
		{
			get
			{
				// Null means no proxy has been requested yet; once set, the field is never
				// cleared, so the factory is called at most once per non-concurrent instance.
				if (_serviceProxyJeDeclare == null)
				{
					_serviceProxyJeDeclare = MetierFabrique.CreerContrat<IJeDeclareMetierProxyContrat>();
				}

				// Needed because the field's static type is the base contract; the cast exposes
				// the JeDeclare proxy methods used below.
				return (IJeDeclareMetierProxyContrat)_serviceProxyJeDeclare;
			}
		}

		#region IMetierFonctionnelBase Members.

		/// <summary>
		/// Instancier la classe 
		/// </summary>
		public ServiceJeDeclare() { }

		/// <summary>
		/// Answers true directly, without touching the proxy, so this check never causes the proxy
		/// to be created.
		/// </summary>
		bool IMetierContratBase.TesterAssembly()
		{
			return true;
		}

		#endregion

		#region IJedeclareMetierContratBase

		/// <summary>
		/// The members are explicit interface implementations, so callers reach them only through
		/// the contract type, not through a ServiceJeDeclare reference.
		/// </summary>
		bool IJeDeclareMetierContratBase.InsererCompteJedeclare(InfoCabinet pInfoCabinet, AuthentificationJedeclare pAuthentification, out int pIdCompte)
		{
			try
			{
				// On success the proxy assigns pIdCompte; if it throws, the caller never sees the
				// out value, because the exception propagates.
				return ServiceProxyJeDeclare.InsererCompteJedeclare(pInfoCabinet, pAuthentification, out pIdCompte);
			}
			catch (Exception ex)
			{
				// The account login is logged as context, so the entry identifies which account
				// failed to insert.
				Loggers.Default.Error(ex, "ServiceJeDeclare.InsererCompteJedeclare({0}, out int)", pAuthentification.Login);
				throw new VALVIDEXMetierException("ServiceJeDeclare.InsererCompteJedeclare", ex);
			}
		}

		bool IJeDeclareMetierContratBase.RecupererComptesJedeclare(InfoCabinet pInfoCabinet, out List<AuthentificationJedeclare> pListeComptes)
		{
			try
			{
				return ServiceProxyJeDeclare.RecupererComptesJedeclare(pInfoCabinet, out pListeComptes);
			}
			catch (Exception ex)
			{
				Loggers.Default.Error(ex, "ServiceJeDeclare.RecupererComptesJedeclare(out List<AuthentificationJedeclare>)");
				throw new VALVIDEXMetierException("ServiceJeDeclare.RecupererComptesJedeclare", ex);
			}
		}

		bool IJeDeclareMetierContratBase.SupprimerCompteJedeclare(InfoCabinet pInfoCabinet, int pIdCompte)
		{
			try
			{
				return ServiceProxyJeDeclare.SupprimerCompteJedeclare(pInfoCabinet, pIdCompte);
            }
			catch (Exception ex)
			{
				// The account identifier is logged, tying the failure to the record being deleted.
				Loggers.Default.Error(ex, "ServiceJeDeclare.SupprimerCompteJedeclare({0})", pIdCompte);
				throw new VALVIDEXMetierException("ServiceJeDeclare.SupprimerCompteJedeclare", ex);
			}
		}

		bool IJeDeclareMetierContratBase.ModifierCompteJedeclare(InfoCabinet pInfoCabinet, AuthentificationJedeclare pAuthentification)
		{
			try
			{
				return ServiceProxyJeDeclare.ModifierCompteJedeclare(pInfoCabinet, pAuthentification);
			}
			catch (Exception ex)
			{
				// The whole authentication object is formatted into the message, so what appears
				// in the log depends on that type's string conversion.
				Loggers.Default.Error(ex, "ServiceJeDeclare.ModifierCompteJedeclare({0})", pAuthentification);
				throw new VALVIDEXMetierException("ServiceJeDeclare.ModifierCompteJedeclare", ex);
			}
		}

		bool IJeDeclareMetierContratBase.EnregistrerParametrageHeureDeRecuperation(InfoCabinet pInfoCabinet, DateTime pHeure)
		{
			try
			{
				return ServiceProxyJeDeclare.EnregistrerParametrageHeureDeRecuperation(pInfoCabinet, pHeure);
			}
			catch (Exception ex)
			{
				// Only the time of day is logged, in the current culture's short format; the date
				// part of pHeure is left out.
				Loggers.Default.Error(ex, "ServiceJeDeclare.EnregistrerParametrageHeureDeRecuperation({0})", pHeure.ToShortTimeString());
				throw new VALVIDEXMetierException("ServiceJeDeclare.EnregistrerParametrageHeureDeRecuperation", ex);
			}
		}

		bool IJeDeclareMetierContratBase.DonnerHeureDeRecuperation(InfoCabinet pInfoCabinet, out DateTime? pHeure)
		{
			try
			{
				// The nullable out value is passed through exactly as the proxy sets it.
				return ServiceProxyJeDeclare.DonnerHeureDeRecuperation(pInfoCabinet, out pHeure);
			}
			catch (Exception ex)
			{
				Loggers.Default.Error(ex, "ServiceJeDeclare.DonnerHeureDeRecuperation(out DateTime?)");
				throw new VALVIDEXMetierException("ServiceJeDeclare.DonnerHeureDeRecuperation", ex);
			}
		}

		bool IJeDeclareMetierContratBase.RecupererHistorique(InfoCabinet pInfoCabinet, out List<RecuperationJedeclare> pListeRecuperations)
		{
			try
			{
				return ServiceProxyJeDeclare.RecupererHistorique(pInfoCabinet, out pListeRecuperations);
			}
			catch (Exception ex)
			{
				Loggers.Default.Error(ex, "ServiceJeDeclare.RecupererHistorique(out List<RecuperationJedeclare>)");
				throw new VALVIDEXMetierException("ServiceJeDeclare.RecupererHistorique", ex);
			}
		}

		bool IJeDeclareMetierContratBase.PurgerHistorique(InfoCabinet pInfoCabinet)
		{
			try
			{
				// The proxy's boolean result is returned unchanged.
				return ServiceProxyJeDeclare.PurgerHistorique(pInfoCabinet);
			}
			catch (Exception ex)
			{
				Loggers.Default.Error(ex, "ServiceJeDeclare.PurgerHistorique()");
				throw new VALVIDEXMetierException("ServiceJeDeclare.PurgerHistorique", ex);
			}
		}

		#endregion
	}
}
