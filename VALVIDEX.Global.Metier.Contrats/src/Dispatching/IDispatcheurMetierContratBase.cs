using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Contrats.Dispatching
{
    /// <summary>
    /// Contrat parent des contrats du dispatcheur de cabinets.
    /// </summary>
    public interface IDispatcheurMetierContratBase : IMetierContratBase
    {
    }
}
