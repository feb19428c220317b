using System;
using System.Collections.Generic;
using System.Linq;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Contrats.Demat;
using VALVIDEX.Global.Metier.Modeles.Demat;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;
using VALVIDEX.Global.Metier.Modeles.Workflow;

namespace ServeurVALVIDEX
{
    /// <summary>
    /// Dématérialisation (IDematMetierProxyContrat) : paramétrage des documents par référence et nature,
    /// statut d'entrée dans le workflow, relevés bancaires, profils B2B et statistiques.
    /// </summary>
    public class ServeurDemat : MarshalByRefObject, IDematMetierProxyContrat
    {
        private static string Cle(ReferenceTechnique pReference, string pIdDocument)
        {
            return pReference.Nom + "|" + pIdDocument;
        }

        bool IMetierContratBase.TesterAssembly()
        {
            return true;
        }

        void IDematMetierContratBase.InsererModifierParametrage(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, ParametrageDocument pParametrageDocument)
        {
            lock (Magasin.Verrou)
            {
                pParametrageDocument.ReferenceTechnique = pReferenceTechnique.Nom;
                Magasin.Parametrages.RemoveAll(p => p.ReferenceTechnique == pReferenceTechnique.Nom && p.Nature == pParametrageDocument.Nature);
                Magasin.Parametrages.Add(pParametrageDocument);
            }
        }

        ParametrageDocument IDematMetierContratBase.RecupererParametrage(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature)
        {
            lock (Magasin.Verrou)
            {
                // Sans paramétrage enregistré : celui par défaut (interne, avec OCR), comme StatutInitial.
                return Magasin.Parametrages.FirstOrDefault(p => p.ReferenceTechnique == pReferenceTechnique.Nom && p.Nature == pNature)
                    ?? new ParametrageDocument(pReferenceTechnique.Nom, pNature, InterneExterneValeur.Interne, true);
            }
        }

        List<ParametrageDocument> IDematMetierContratBase.RecupererListeParametrages(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique)
        {
            lock (Magasin.Verrou)
            {
                return Magasin.Parametrages.Where(p => p.ReferenceTechnique == pReferenceTechnique.Nom).ToList();
            }
        }

        bool IDematMetierContratBase.InsererModifierParametrageReference(InfoCabinet pInfoCabinet, ParametrageReference pParametrageReference)
        {
            lock (Magasin.Verrou)
            {
                Magasin.ParametragesReference.RemoveAll(p => Magasin.Meme(p.ReferenceTechnique, pParametrageReference.ReferenceTechnique));
                Magasin.ParametragesReference.Add(pParametrageReference);
            }
            return true;
        }

        ParametrageReference IDematMetierContratBase.RecupererParametrageReference(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique)
        {
            lock (Magasin.Verrou)
            {
                return Magasin.ParametragesReference.FirstOrDefault(p => Magasin.Meme(p.ReferenceTechnique, pReferenceTechnique))
                    ?? new ParametrageReference { ReferenceTechnique = pReferenceTechnique };
            }
        }

        WFDocument.StatutValeur IDematMetierContratBase.RecupererStatut(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, NatureDocumentGedValeur pNature)
        {
            lock (Magasin.Verrou)
            {
                return Magasin.StatutInitial(pReferenceTechnique, pNature);
            }
        }

        /// <summary>
        /// Lecture d'un relevé : ses informations complémentaires enregistrées ; sans OCR ici, aucune écriture n'est lue.
        /// </summary>
        ResultatLectureReleve IDematMetierContratBase.RecupererListeEcritures(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument)
        {
            lock (Magasin.Verrou)
            {
                ResultatLectureReleve vReleve;
                return Magasin.Releves.TryGetValue(Cle(pReferenceTechnique, pIdDocument), out vReleve) ? vReleve : new ResultatLectureReleve();
            }
        }

        bool IDematMetierContratBase.InsererModifierInfosReleve_DatesPeriode(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, string pIdDocument, InformationsComplementairesReleve pInfos)
        {
            lock (Magasin.Verrou)
            {
                ResultatLectureReleve vReleve;
                if (!Magasin.Releves.TryGetValue(Cle(pReferenceTechnique, pIdDocument), out vReleve))
                    Magasin.Releves[Cle(pReferenceTechnique, pIdDocument)] = vReleve = new ResultatLectureReleve();
                vReleve.InformationsComplementaires.DateDebPeriode = pInfos.DateDebPeriode;
                vReleve.InformationsComplementaires.DateFinPeriode = pInfos.DateFinPeriode;
                vReleve.InformationsComplementaires.SoldeDebut = pInfos.SoldeDebut;
                vReleve.InformationsComplementaires.SoldeFin = pInfos.SoldeFin;
            }
            return true;
        }

        /// <summary>
        /// Retire les relevés lus des documents validés de la référence.
        /// </summary>
        void IDematMetierContratBase.SupprimerEcrituresRelevesValides(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique)
        {
            lock (Magasin.Verrou)
            {
                foreach (FicheDocument vFiche in Magasin.Documents.Where(f => f.Statut == WFDocument.StatutValeur.Valide && Magasin.Meme(f.Document.ReferenceTechnique, pReferenceTechnique)))
                    Magasin.Releves.Remove(Cle(pReferenceTechnique, vFiche.Document.IdDocument));
            }
        }

        bool IDematMetierContratBase.InsererModifierProfilB2B(InfoCabinet pInfoCabinet, int pIdProfil, string pNomProfil, int pIdUtilisateur, string pEmetteur)
        {
            lock (Magasin.Verrou)
            {
                ProfilB2B vProfil = Magasin.ProfilsB2B.FirstOrDefault(p => p.IdProfil == pIdProfil);
                if (vProfil == null)
                    Magasin.ProfilsB2B.Add(new ProfilB2B(pIdProfil, pNomProfil, pEmetteur, pIdUtilisateur, pIdUtilisateur, DateTime.Now, null));
                else
                {
                    vProfil.NomProfil = pNomProfil;
                    vProfil.Emetteur = pEmetteur;
                    vProfil.IDUtilisateurModification = pIdUtilisateur;
                    vProfil.DateModification = DateTime.Now;
                }
            }
            return true;
        }

        void IDematMetierContratBase.RecupererProfilB2B(InfoCabinet pInfoCabinet, out List<ProfilB2B> pListeProfilB2b)
        {
            lock (Magasin.Verrou)
            {
                pListeProfilB2b = new List<ProfilB2B>(Magasin.ProfilsB2B);
            }
        }

        /// <summary>
        /// Nombre de documents par référence métier, pour l'année en cours et les deux précédentes.
        /// </summary>
        void IDematMetierContratBase.RecupererStatsDemat(InfoCabinet pInfoCabinet, out Dictionary<string, List<int>> plistStatDemat)
        {
            int vAnnee = DateTime.Now.Year;
            lock (Magasin.Verrou)
            {
                plistStatDemat = Magasin.Documents.Where(f => !f.Supprime).GroupBy(f => f.Document.ReferenceMetier.Nom ?? string.Empty)
                    .ToDictionary(g => g.Key, g => new List<int> { g.Count(f => f.Document.DateArrivee.Year == vAnnee), g.Count(f => f.Document.DateArrivee.Year == vAnnee - 1), g.Count(f => f.Document.DateArrivee.Year == vAnnee - 2) });
            }
        }

        #region Membres qu'aucun travail n'appelle

        void IDematMetierContratBase.RecupererListeInfosProfilB2B(InfoCabinet pInfoCabinet, out Dictionary<string, int> pListeProfilB2b) { throw new NotSupportedException(); }
        int IDematMetierContratBase.RecupererTypeProfilB2B(InfoCabinet pInfoCabinet, int pIDProfil) { throw new NotSupportedException(); }

        #endregion
    }
}
