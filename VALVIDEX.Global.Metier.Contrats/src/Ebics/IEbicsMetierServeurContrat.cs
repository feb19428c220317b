using System;

using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.Metier.Modeles;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Ebics;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Contrats.Ebics
{
	/// <summary>
	/// Server-only EBICS file operations: trace files and stored bank data are handed to the client
	/// as streams, then deleted by name.
	/// </summary>
	public interface IEbicsMetierServeurContrat : IEbicsMetierServeurContratBase
	{
		/// <summary>
		/// Pass the returned name to SupprimerFichierEBICS once the client holds the file.
		/// </summary>
		bool RecupererFichierEBICS(out RemotingStream pFlux, out String pNomFichier);

		/// <summary>
		/// Deletes the file named by RecupererFichierEBICS.
		/// </summary>
		bool SupprimerFichierEBICS(String pNomFichier);

		/// <summary>
		/// Supprimer un fichier situé sur le serveur
		/// </summary>
		/// <param name="pNomFichier">chemin du fichier</param>
		bool SupprimerFichierDonneesBancaires(String pNomFichier);

		/// <summary>
		/// Méthode permettant de récupérer un fichier stocké en base pour le déposer sur le dossier utilisateurs
		/// </summary>
		/// <param name="pIdDonneesARecuperer">l'identifiant du fichier cherché</param>
		/// <param name="pNomFichierPourSuppressionUlterieure">le nom du fichier en retour qui devra etre supprimé à la fin du déplacement</param>
		bool RecupererDonneesBancaires(int pIdDonneesARecuperer, out RemotingStream pFluxFichierTrace, out String pNomFichierPourSuppressionUlterieure);
	}
}
