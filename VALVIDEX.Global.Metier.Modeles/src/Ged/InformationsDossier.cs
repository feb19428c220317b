/*
 * Counts a folder's documents and their total volume in a mutable struct that is copied on
 * assignment.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    [Serializable]
    public struct InformationsDossier
    {
        #region Public Fields

        public int NombreDeDocuments;

        public long VolumeTotal;

        #endregion Public Fields
    }
}
