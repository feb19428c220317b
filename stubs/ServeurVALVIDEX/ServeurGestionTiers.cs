using System;
using System.Collections.Generic;
using System.Linq;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Contrats.GestionTiers;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.GestionTiers;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace ServeurVALVIDEX
{
    /// <summary>
    /// Tiers des dossiers (IGestionTiersMetierContrat) : la comptabilité envoie la liste complète des tiers d'un dossier.
    /// </summary>
    public class ServeurGestionTiers : MarshalByRefObject, IGestionTiersMetierContrat
    {
        bool IMetierContratBase.TesterAssembly()
        {
            return true;
        }

        bool IGestionTiersMetierContratBase.MiseAJour(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, List<Tiers> pListeTiers)
        {
            lock (Magasin.Verrou)
            {
                Magasin.Tiers.RemoveAll(t => Magasin.Meme(t.ReferenceTechnique, pReferenceTechnique));
                foreach (Tiers vTiers in pListeTiers)
                {
                    vTiers.ReferenceTechnique = pReferenceTechnique;
                    Magasin.Tiers.Add(vTiers);
                }
            }
            return true;
        }

        bool IGestionTiersMetierContratBase.RecupererListeDesTiers(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, out List<Tiers> pListeTiers)
        {
            lock (Magasin.Verrou)
            {
                pListeTiers = Magasin.Tiers.Where(t => Magasin.Meme(t.ReferenceTechnique, pReferenceTechnique)).ToList();
            }
            return true;
        }

        /// <summary>
        /// Les tiers de tous les dossiers, un seul par identité (nom, SIREN, TVA intracommunautaire, téléphone, IBAN).
        /// </summary>
        bool IGestionTiersMetierContratBase.RecupererListeDesTiersDistincts(InfoCabinet pInfoCabinet, out List<Tiers> pListeTiers)
        {
            lock (Magasin.Verrou)
            {
                pListeTiers = Magasin.Tiers.GroupBy(t => string.Join("|", t.Nom, t.Siren, t.TvaIntracomm, t.Telephone, t.Iban)).Select(g => g.First()).ToList();
            }
            return true;
        }

        Tiers IGestionTiersMetierContratBase.Recuperer(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechniquer, int pId)
        {
            lock (Magasin.Verrou)
            {
                return Magasin.Tiers.FirstOrDefault(t => t.Id == pId && Magasin.Meme(t.ReferenceTechnique, pReferenceTechniquer));
            }
        }

        #region Membres qu'aucun travail n'appelle

        bool IGestionTiersMetierContratBase.RechercherTiers(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, Tiers pCaracteristiquesDuTiersPourRecherche, out List<Tiers> pListeTiers) { throw new NotSupportedException(); }
        bool IGestionTiersMetierContratBase.IdentifierTiers(ReferenceTechnique pReferenceTechnique, string pSIREN, string pTVAIntracom, string pTelephone, string pNom, string pReference, out int pIdTiers) { throw new NotSupportedException(); }
        void IGestionTiersMetierContratBase.InitialiserDonneesGestionTiers(InfoCabinet pInfoCabinet) { throw new NotSupportedException(); }

        #endregion
    }
}
