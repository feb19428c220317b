/*
 * Maps a DematBox service name to a GED document nature, and exposes the group and service names
 * as public constants.
 */
using System;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Global.Metier.Modeles.DematBox
{
	public static class GedDematBoxOutil
	{
		public const String Cstgroupe_FactureFournisseur = "Facture-fournisseur";
		public const String Cstgroupe_FactureClient = "Facture-client";

		public const String CstService_Autre = "Autre";
		public const String CstService_MonoClient = "Mono-client";
		public const String CstService_MultiClient = "Multi-client";
		public const String CstService_MonoFournisseur = "Mono-fournisseur";
		public const String CstService_MultiFournisseur = "Multi-fournisseur";
		public const String CstService_Releve = "Releve";

		/// <summary>
		/// Récupérer le type de document en fonction du nom du service de la dematbox
		/// </summary>
		public static NatureDocumentGedValeur RecupererTypeDocument(String pServiceName)
		{
			// Inconnue is returned only if the switch throws, after the error is logged with the
			// service name.
			NatureDocumentGedValeur resultat = NatureDocumentGedValeur.Inconnue;

			try
			{
				// Matching is exact and case-sensitive: "Mono-fournisseur" and "Multi-fournisseur"
				// give FactureAvoirFournisseur, "Mono-client" and "Multi-client" give
				// FactureAvoirClient, and "Releve" gives ReleveBancaire. "mono-client", any other
				// name and null all fall to AutreDocument.
				switch (pServiceName)
				{
					case CstService_MonoFournisseur:
					case CstService_MultiFournisseur:
						resultat = NatureDocumentGedValeur.FactureAvoirFournisseur;
						break;
					case CstService_MonoClient:
					case CstService_MultiClient:
						resultat = NatureDocumentGedValeur.FactureAvoirClient;
						break;
					case CstService_Autre:
						resultat = NatureDocumentGedValeur.AutreDocument;
						break;
					case CstService_Releve:
						resultat = NatureDocumentGedValeur.ReleveBancaire;
						break;
					default:
						resultat = NatureDocumentGedValeur.AutreDocument;
						break;
				}
			}
			catch (Exception ex)
			{
				Loggers.Default.Error(ex, "GedDematBoxOutil.RecupererTypeDocument({0})", pServiceName);
			}

			return resultat;
		}
	}
}
