using System.Collections.Generic;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.GestionTiers;

namespace VALVIDEX.Global.Metier.Contrats.GestionTiers
{
    /// <summary>
    /// Interface métier
    /// </summary>
    public interface IGestionTiersMetierContratBase : IMetierContratBase
    {
        /// <summary>
        /// Méthode permettant de mettre a jour la liste des tiers
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pReferenceTechnique">La référence du dossier ou stocker ces informations</param>
        /// <param name="pListeTiers">La liste des tiers a mettre à jour</param>
        /// <returns>True si tout se passe bien</returns>
        bool MiseAJour(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, List<Tiers> pListeTiers);

        /// <summary>
        /// Méthode permettant de récupérer la liste des tiers par dossier
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pReferenceTechnique">La référence du dossier</param>
        /// <param name="pListeTiers">La liste des tiers</param>
        /// <returns>True si tout se passe bien</returns>
        bool RecupererListeDesTiers(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, out List<Tiers> pListeTiers);

        /// <summary>
        /// Méthode permettant de récupérer la liste des tiers sans prendre en compte les dossiers de rattachement
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pListeTiers">La liste des tiers</param>
        /// <returns>true si tout c'est bien passé</returns>
        bool RecupererListeDesTiersDistincts(InfoCabinet pInfoCabinet, out List<Tiers> pListeTiers);

        /// <summary>
        /// Méthode permettant de vérifier si un tiers existe à partir de son id
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pReferenceTechniquer">La référence du dossier</param>
        /// <param name="pId">L'id du tiers</param>
        /// <returns>Le tiers s'il existe</returns>
        Tiers Recuperer(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechniquer, int pId);

        /// <summary>
        /// Méthode permettant de rechercher un tiers à patir de plusieur critères
        /// </summary>
        /// <param name="pInfoCabinet">Les informations du cabinet</param>
        /// <param name="pReferenceTechnique">La référence du dossier où faire la recherche</param>
        /// <param name="pCaracteristiquesDuTiersPourRecherche">Les critères de recherche</param>
        /// <param name="pListeTiers">Le résultat</param>
        /// <returns>True si tout c'est bien passé</returns>
        bool RechercherTiers(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, Tiers pCaracteristiquesDuTiersPourRecherche, out List<Tiers> pListeTiers);

        /// <summary>
        /// Méthode permettant de vérifier si un tiers donné existe dans la base de données
        /// </summary>
        /// <param name="pReferenceTechnique">La Reference du dossier</param>
        /// <param name="pSIREN">Le numero SIREN à chercher</param>
        /// <param name="pTVAIntracom">Le numero de TVA a chercher</param>
        /// <param name="pTelephone">le numero de telephone à chercher</param>
        /// <param name="pNom">Le nom du tiers</param>
        /// <param name="pReference">la référence interne du tiers</param>
        /// <param name="pIdTiers">L'id du tiers (0 si non trouvé)</param>
        /// <returns>True si le tiers est trouvé</returns>
        bool IdentifierTiers(ReferenceTechnique pReferenceTechnique, string pSIREN, string pTVAIntracom, string pTelephone, string pNom, string pReference, out int pIdTiers);

        /// <summary>
        /// Méthode permettant d'initialiser la gestion des tiers à l'ouverture du dossier
        /// </summary>
        void InitialiserDonneesGestionTiers(InfoCabinet pInfoCabinet);
    }
}
