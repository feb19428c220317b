using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Contrats.Upload
{
    /// <summary>
    /// Contrat marqueur des services recevant un flux par morceaux.
    /// </summary>
    public interface IUploadMetierServeurContrat : IMetierContratBase
    {
    }
}
