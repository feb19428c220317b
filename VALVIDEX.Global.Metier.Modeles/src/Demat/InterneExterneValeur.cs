using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Modeles.Demat
{
    /// <summary>
    /// Starts at 1, like EmisRecuValeur.
    /// </summary>
    public enum InterneExterneValeur
    {
        Inconnu = -1,

        Interne = 1,

        Externe = 2,
        /// <summary>
        /// Document destiné à la GED (vérification GED plutôt qu'OCR)
        /// </summary>
        pourGed = 3
    }

    /// <summary>
    /// Outcome for an attached document; values from 0.
    /// </summary>
    public enum IssueDocumentAttacheValeur
    { 
        Inconnu = -1,
        
        ARenvoyerEnSaisie = 0,

        AConserverSansEcriture = 1,

        ASupprimer = 2
    }  
}
