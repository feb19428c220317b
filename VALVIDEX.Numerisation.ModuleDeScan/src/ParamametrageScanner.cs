using System;

namespace VALVIDEX.Numerisation.ModuleDeScan
{
    /// <summary>
    /// Paramétrage enregistré d'un scanner, repéré par le nom de son produit (ScannerSettings.ListParametrageScanner)
    /// </summary>
    [Serializable]
    public class ParamametrageScanner
    {
        public string NomScanner { get; set; }
        public int FormatPapier { get; set; }
        public int Luminosite { get; set; }
        public int Contraste { get; set; }
        public int DemiTeinte { get; set; }
        public bool InterfaceLogiciel { get; set; }
        public bool RectoVerso { get; set; }
    }
}
