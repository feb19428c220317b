using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Contrats.Collaboratif
{
    /// <summary>
    /// Full collaborative contract, combining the base and client contracts with copying of
    /// attachments to a local path.
    /// </summary>
    public interface ICollaboratifMetierContrat : ICollaboratifMetierContratBase, ICollaboratifMetierContratClient
    {
        /// <summary>
        /// Récupère les flux des pièces jointes
        /// </summary>
        /// <param name="pInfoCabinet">informations de connexions</param>
        /// <param name="pDestination">chemin a utiliser pour la copie des fichiers</param>
        /// <param name="pListePieceJointe">liste des pièces jointes</param>
        bool RecupererListeFluxPieceJointe(InfoCabinet pInfoCabinet, String pDestination, List<ClbPieceJointe> pListePieceJointe);
    }
}
