using VALVIDEX.Global.Metier.Modeles;

namespace VALVIDEX.Global.Metier.Contrats.Ebics
{
	/// <summary>
	/// EBICS contract reached through inter-process calls. It returns a file name instead of a
	/// RemotingStream for stored bank data.
	/// </summary>
	public interface IEbicsMetierServeurContratIPC : IEbicsMetierServeurContratBase
	{
		/// <summary>
		/// Initialises PPI; pair it with FermerCanal.
		/// </summary>
		bool InitialiserPPI();
		/// <summary>
		/// Closes the channel opened for these calls.
		/// </summary>
		bool FermerCanal();

		/// <summary>
		/// Récupérer les données bancaires stockées au format chiffré
		/// </summary>
		/// <param name="pIdDonneesARecuperer">l'identifiant du fichier cherché</param>
		/// <param name="pNomFichierTrace">le nom du fichier en retour qui devra etre supprimé à la fin du déplacement</param>
		bool RecupererDonneesBancaires(int pIdDonneesARecuperer, out string pNomFichierTrace);
	}
}
