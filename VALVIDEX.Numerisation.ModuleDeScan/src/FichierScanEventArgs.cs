using System;
using System.Collections.Generic;

namespace VALVIDEX.Numerisation.ModuleDeScan
{
    /// <summary>
    /// Fichiers produits par une numérisation (ParametrerScanner.OnImageDisponible)
    /// </summary>
    public class FichierScanEventArgs : EventArgs
    {
        public List<string> FichierScanne { get; set; }
    }
}
