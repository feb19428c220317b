using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Contrats.Collaboratif
{
    /// <summary>
    /// Contrat parent des contrats métier collaboratifs.
    /// </summary>
    public interface ICollaboratifMetierContratBase : IMetierContratBase
    {
    }
}
