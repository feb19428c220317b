using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
namespace VALVIDEX.Global.Metier.Contrats
{
    /// <summary>
    /// Contract for proxies that keep the current firm and route the user to it.
    /// </summary>
    public interface IDispatcheurProxy
    {        
        InfoCabinet CabinetCourant { get; set; }

        /// <summary>
        /// Dispatche l'utilisateur sur le cabinet en paramétre
        /// </summary>
        /// <returns>le cabinet dispatché</returns>
        InfoCabinet Dispatcher(InfoCabinet pInfoCabinet);
    }
}
