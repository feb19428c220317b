using System;

namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    /// <summary>
    /// Interface des documents pour la gestion par Workflow.
    /// </summary>
    public interface IWFDocument
    {
        /// <summary>
        /// Identifiant du document dans DematBox.
        /// </summary>
        String IdDocument { get; }

        /// <summary>
        /// Periode
        /// </summary>
        DateTime? Periode { get; set; }

        /// <summary>
        /// Its type is not tied to TypeSourceValeur here.
        /// </summary>
        int Origine { get; set; }
    }
}
