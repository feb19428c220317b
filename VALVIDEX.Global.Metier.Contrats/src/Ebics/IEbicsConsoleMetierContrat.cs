/*
 * Adds InitialiserPPI and FermerCanal, each returning a bool, to the server EBICS contract.
 */
namespace VALVIDEX.Global.Metier.Contrats.Ebics
{
	public interface IEbicsConsoleMetierContrat : IEbicsMetierServeurContratBase
	{
		bool InitialiserPPI();
		bool FermerCanal();
	}
}
