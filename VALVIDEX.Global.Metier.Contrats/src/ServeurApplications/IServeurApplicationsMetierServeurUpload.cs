using VALVIDEX.Global.Metier.Contrats.Upload;
namespace VALVIDEX.Global.Metier.Contrats.ServeurApplications
{
	/// <remarks>
	/// N'impose pas de type de client ou de provider, la seule contrainte est de respecter les types de communication pour les
	/// providers disponibles pour les serveurs d'applications
	/// </remarks>
	public interface IServeurApplicationsMetierServeurUpload : IUploadMetierServeurContrat
	{
		/// <summary>
		/// Sends data in chunks that share the key pCleFlux; pFinFlux marks the last chunk of the
		/// flow.
		/// </summary>
		string Upload(byte[] pbufferFlux, string pCleFlux, bool pFinFlux);
	}
}
