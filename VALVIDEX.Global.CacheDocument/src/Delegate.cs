using System;

namespace VALVIDEX.Global.CacheDocument
{
    /// <summary>
    /// Delegate pour la notification d'affichage termine d'un fichier
    /// </summary>
    /// <param name="pNomFichierFinal">Nom du fichier final</param>
    /// <param name="pFichierXml">Nom du fichier xml</param>
    public delegate void CallbackAffichageTermine(string pNomFichierFinal, string pFichierXml);
    /// <summary>
    /// Delegate pour la notification de progression pour chaque page
    /// </summary>
    /// <param name="pIdDocument">Id du document</param>
    /// <param name="pNomFichierDocument">Nom du fichier traité</param>
    /// <param name="pProgression">Position actuel</param>
    /// <param name="pMax">Maximum</param>
    public delegate void CallbackAfficherDocument(string pIdDocument, string pNomFichierDocument, Int32 pProgression, Int32 pMax);

}
