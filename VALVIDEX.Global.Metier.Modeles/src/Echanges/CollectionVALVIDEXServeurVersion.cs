using System.Collections.Generic;
using System.Linq;
using VALVIDEX.Global.Metier.Modeles.Serveur;

namespace VALVIDEX.Global.Metier.Modeles.Echanges
{
    /// <summary>
    /// Liste des versions des serveurs, affichée par le diagnostic des serveurs.
    /// </summary>
    public class CollectionVALVIDEXServeurVersion : List<VALVIDEXServeurVersion>
    {
        /// <summary>
        /// Crée la collection à partir des versions lues sur le serveur d'applications.
        /// </summary>
        /// <param name="pListeVersions">Versions des serveurs</param>
        public CollectionVALVIDEXServeurVersion(List<VALVIDEXServeurVersion> pListeVersions)
            : base(pListeVersions)
        {
        }

        /// <summary>
        /// Vrai si tous les serveurs sont à la même version.
        /// </summary>
        public bool VersionOK
        {
            get { return this.Select(pVersion => pVersion.ServeurVersion).Distinct().Count() <= 1; }
        }

        /// <summary>
        /// Message du diagnostic.
        /// </summary>
        public string Message
        {
            get
            {
                return VersionOK ? "Les serveurs sont à la même version."
                                 : "Les serveurs ne sont pas à la même version : veuillez les mettre à jour.";
            }
        }

        /// <summary>
        /// Remplace les versions d'un type de serveur par celles données.
        /// </summary>
        /// <param name="pTypeServeur">Type de serveur</param>
        /// <param name="pListeVersions">Versions de ce type de serveur</param>
        public void MAJTypeServeur(VALVIDEXServeurType pTypeServeur, List<VALVIDEXServeurVersion> pListeVersions)
        {
            RemoveAll(pVersion => pVersion.TypeServeur == pTypeServeur);
            AddRange(pListeVersions.Where(pVersion => pVersion.TypeServeur == pTypeServeur));
        }
    }
}
