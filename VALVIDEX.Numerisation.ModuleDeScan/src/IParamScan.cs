namespace VALVIDEX.Numerisation.ModuleDeScan
{
    /// <summary>
    /// Paramétrage d'un scanner (implémenté par ParametrerScanner)
    /// </summary>
    public interface IParamScan
    {
    }
}
