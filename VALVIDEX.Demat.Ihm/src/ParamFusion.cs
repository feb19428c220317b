using System;
using System.Collections.Generic;

namespace VALVIDEX.Demat.Ihm
{
    /// <summary>
    /// Fusion de documents passée au travail de fond de l'acquisition et rendue avec son résultat.
    /// </summary>
    internal class ParamFusion
    {
        /// <summary>Fichiers à fusionner.</summary>
        public List<String> ListeFichier { get; set; }

        /// <summary>Fichier obtenu par la fusion.</summary>
        public String FichierFusion { get; set; }

        /// <summary>Vrai quand la fusion a réussi.</summary>
        public Boolean resultatFusion { get; set; }

        public ParamFusion(List<String> pListeFichier, String pFichierFusion)
        {
            ListeFichier = pListeFichier;
            FichierFusion = pFichierFusion;
        }
    }
}
