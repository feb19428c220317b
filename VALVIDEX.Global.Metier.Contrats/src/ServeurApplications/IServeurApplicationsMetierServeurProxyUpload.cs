using VALVIDEX.Global.Metier.Contrats.Upload;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
namespace VALVIDEX.Global.Metier.Contrats.ServeurApplications
{
	/// <remarks>
	/// N'impose pas de type de client ou de provider, la seule contrainte est de respecter les types de communication pour les
	/// providers disponibles pour les serveurs d'applications
	/// </remarks>
	public interface IServeurApplicationsMetierServeurProxyUpload : IUploadMetierServeurContrat
	{
		/// <summary>
		/// Same upload as the server contract, with InfoCabinet added so the upload reaches the
		/// right cabinet.
		/// </summary>
		string Upload(InfoCabinet pInfoCabinet, byte[] pbufferFlux, string pCleFlux, bool pFinFlux);
	}
}
