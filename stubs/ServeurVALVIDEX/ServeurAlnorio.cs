using System;
using System.Collections.Generic;
using System.Linq;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Contrats.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Alnorio;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Droits;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace ServeurVALVIDEX
{
    /// <summary>
    /// Dossiers clients (IAlnorioMetierProxyContrat) : référence technique donnée par le serveur, référence métier unique.
    /// </summary>
    public class ServeurAlnorio : MarshalByRefObject, IAlnorioMetierProxyContrat
    {
        internal static Dossier Trouver(ReferenceTechnique pReference)
        {
            return Magasin.Dossiers.FirstOrDefault(d => Magasin.Meme(d.ReferenceTechnique, pReference));
        }

        private static Dossier Trouver(ReferenceMetier pReference)
        {
            return Magasin.Dossiers.FirstOrDefault(d => string.Equals(d.ReferenceMetier.Nom, pReference.Nom, StringComparison.OrdinalIgnoreCase));
        }

        bool IMetierContratBase.TesterAssembly()
        {
            return true;
        }

        /// <summary>
        /// Les dossiers sont en mémoire : il n'y a pas de base à préparer.
        /// </summary>
        bool IAlnorioMetierContratBase.InitialiserBaseDeDonnees(InfoCabinet pInfoCabinet)
        {
            return true;
        }

        bool IAlnorioMetierContratBase.Inserer(InfoCabinet pInfoCabinet, Dossier pDossier)
        {
            lock (Magasin.Verrou)
            {
                if (string.IsNullOrEmpty(pDossier.ReferenceMetier.Nom) || Trouver(pDossier.ReferenceMetier) != null)
                    return false;
                if (string.IsNullOrEmpty(pDossier.ReferenceTechnique.Nom))
                    pDossier.ReferenceTechnique = new ReferenceTechnique(string.Format("D{0:000000}", Magasin.NouvelId()));
                else if (Trouver(pDossier.ReferenceTechnique) != null)
                    return false;
                Magasin.Dossiers.Add(pDossier);
                return true;
            }
        }

        bool IAlnorioMetierContratBase.Modifier(InfoCabinet pInfoCabinet, Dossier pDossier)
        {
            lock (Magasin.Verrou)
            {
                Dossier vDossier = Trouver(pDossier.ReferenceTechnique);
                Dossier vMemeReferenceMetier = Trouver(pDossier.ReferenceMetier);
                if (vDossier == null || (vMemeReferenceMetier != null && vMemeReferenceMetier != vDossier))
                    return false;
                Magasin.Dossiers[Magasin.Dossiers.IndexOf(vDossier)] = pDossier;
                return true;
            }
        }

        bool IAlnorioMetierContratBase.RecupererAvecRefMetier(InfoCabinet pInfoCabinet, ReferenceMetier pReferenceMetier, out Dossier pDossier)
        {
            lock (Magasin.Verrou)
            {
                pDossier = Trouver(pReferenceMetier);
            }
            return pDossier != null;
        }

        bool IAlnorioMetierContratBase.RecupererAvecRefTechnique(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, out Dossier pDossier)
        {
            lock (Magasin.Verrou)
            {
                pDossier = Trouver(pReferenceTechnique);
            }
            return pDossier != null;
        }

        /// <summary>
        /// Tous les dossiers pour un utilisateur interne, ceux qui lui sont rattachés pour un utilisateur externe.
        /// </summary>
        bool IAlnorioMetierContratBase.RecupererListeDesDossiers(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, out List<Dossier> pListeDossier)
        {
            lock (Magasin.Verrou)
            {
                FicheUtilisateur vFiche = pUtilisateur == null ? null : Magasin.Utilisateurs.FirstOrDefault(u => u.Utilisateur.Identifiant == pUtilisateur.Identifiant);
                pListeDossier = Magasin.Dossiers.Where(d => vFiche == null || vFiche.Utilisateur.Interne || vFiche.References.Contains(d.ReferenceTechnique.Nom)).ToList();
            }
            return true;
        }

        bool IAlnorioMetierContratBase.ReferenceExiste(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique)
        {
            lock (Magasin.Verrou)
            {
                return Trouver(pReferenceTechnique) != null;
            }
        }

        ReferenceTechnique IAlnorioMetierContratBase.GetReferenceTechnique(InfoCabinet pInfoCabinet, ReferenceMetier pReferenceMetier)
        {
            lock (Magasin.Verrou)
            {
                Dossier vDossier = Trouver(pReferenceMetier);
                return vDossier != null ? vDossier.ReferenceTechnique : default(ReferenceTechnique);
            }
        }

        bool IAlnorioMetierContratBase.RenommerReferenceMetier(InfoCabinet pInfoCabinet, ReferenceMetier pAncienneRefMetier, ReferenceMetier pNouvelleRefMetier, out bool pNouvelleRefExiste)
        {
            lock (Magasin.Verrou)
            {
                Dossier vDossier = Trouver(pAncienneRefMetier);
                pNouvelleRefExiste = Trouver(pNouvelleRefMetier) != null;
                if (vDossier == null || pNouvelleRefExiste)
                    return false;
                vDossier.ReferenceMetier = pNouvelleRefMetier;
                return true;
            }
        }

        #region Membres qu'aucun travail n'appelle

        bool IAlnorioMetierContratBase.RecupererListeDesDossiersPourComExpertWeb(InfoCabinet pInfoCabinet, Utilisateur pUtilisateur, out List<Dossier> pListeDossier) { throw new NotSupportedException(); }
        ReferenceMetier IAlnorioMetierContratBase.GetReferenceMetier(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique) { throw new NotSupportedException(); }
        void IAlnorioMetierContratBase.InitialiserDonneesAlnorio(InfoCabinet pInfoCabinet) { throw new NotSupportedException(); }

        #endregion
    }
}
