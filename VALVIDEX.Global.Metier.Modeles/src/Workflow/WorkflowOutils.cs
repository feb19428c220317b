/*
 * Translates document statuses between the detailed WFDocument.StatutValeur and the simplified
 * WFDocumentSimple.StatutSimplifieValeur, and builds a detailed status from an OCR flag, a
 * treatment state and an internal/external side. WFDocumentSimple.Statut calls
 * TransformeDonneesStatut with OcrExecute, Traite and InterneExterne. InterneExterne comes from
 * ATraiteEnEntreprise: true gives Externe, false gives Interne, and null leaves it null.
 * TransformeStatuSimpleEnStatut goes from simple to detailed, and each of the three
 * TransformeWFdocumentStatut overloads maps back from a different set of detailed values. The
 * conversions throw VALVIDEXDataException on unmapped values, while TransformeDonneesStatut falls
 * back to Inconnu or Absent.
 */
using System;
using VALVIDEX.Framework.Supervision.Exceptions;

namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    /// <summary>
    /// Actions liées au statut aux différents types de traite
    /// </summary>
    public static class WorkflowOutils
    {
        /// <summary>
        /// Fonction qui transforme un status simple en status complet
        /// </summary>
        /// <param name="pStatut">Le statut simple</param>
        /// <param name="pOcrRequis"></param>
        /// <returns>Le statut complexe</returns>
        public static WFDocument.StatutValeur TransformeStatuSimpleEnStatut(WFDocumentSimple.StatutSimplifieValeur pStatut, Boolean pOcrRequis)
        {
            // Only the simplified statuses from EnAttenteOCR to EnAttenteComptabilisationExterne
            // and the modification choices PasEncoreEnvoye, Relire and Valide are accepted.
            // Erreur, Inconnu and Absent throw.
            switch (pStatut)
            {
                // pOcrRequis only matters for the four waiting stages and for Relire and Valide;
                // EnAttenteOCR maps the same either way.
                case WFDocumentSimple.StatutSimplifieValeur.EnAttenteOCR:
                    return (WFDocument.StatutValeur.EnAttenteOCR);
                case WFDocumentSimple.StatutSimplifieValeur.EnAttenteIndexationInterne:
                    // pOcrRequis picks the AvecRetourOCR variant when true and SansRetourOCR when
                    // false. For example, EnAttenteIndexationInterne with false gives
                    // EnAttenteIndexationInterneSansRetourOCR, which the WFDocument overload maps
                    // back to EnAttenteIndexationInterne.
                    if (pOcrRequis == false)
                        return (WFDocument.StatutValeur.EnAttenteIndexationInterneSansRetourOCR);
                    else
                        return (WFDocument.StatutValeur.EnAttenteIndexationInterneAvecRetourOCR);
                case WFDocumentSimple.StatutSimplifieValeur.EnAttenteIndexationExterne:
                    if (pOcrRequis == false)
                        return (WFDocument.StatutValeur.EnAttenteIndexationExterneSansRetourOCR);
                    else
                        return (WFDocument.StatutValeur.EnAttenteIndexationExterneAvecRetourOCR);
                case WFDocumentSimple.StatutSimplifieValeur.EnAttenteComptabilisationInterne:
                    if (pOcrRequis == false)
                        return (WFDocument.StatutValeur.EnAttenteComptabilisationInterneSansRetourOCR);
                    else
                        return (WFDocument.StatutValeur.EnAttenteComptabilisationInterneAvecRetourOCR);
                // Example: with pOcrRequis true, this gives
                // EnAttenteComptabilisationExterneAvecRetourOCR.
                case WFDocumentSimple.StatutSimplifieValeur.EnAttenteComptabilisationExterne:
                    if (pOcrRequis == false)
                        return (WFDocument.StatutValeur.EnAttenteComptabilisationExterneSansRetourOCR);
                    else
                        return (WFDocument.StatutValeur.EnAttenteComptabilisationExterneAvecRetourOCR);
                // Choix de modification (ModifierWFDocument) : statuts du traitement OCR, avec ou sans OCR.
                case WFDocumentSimple.StatutSimplifieValeur.PasEncoreEnvoye:
                    // PasEncoreEnvoye becomes Index whatever pOcrRequis is, and only the
                    // WFDocument overload maps Index back to PasEncoreEnvoye.
                    return (WFDocument.StatutValeur.Index);
                case WFDocumentSimple.StatutSimplifieValeur.Relire:
                    // Relire becomes Identification when OCR is required and Fondre otherwise; the
                    // WFDocument overload maps both back to Relire.
                    return (pOcrRequis ? WFDocument.StatutValeur.Identification : WFDocument.StatutValeur.Fondre);
                case WFDocumentSimple.StatutSimplifieValeur.Valide:
                    // Valide becomes SaisieManuelle with OCR and MauvaiseQualite without. The
                    // detailed Valide itself is never produced here, though the WFDocument and
                    // LotDeBase overloads accept it.
                    return (pOcrRequis ? WFDocument.StatutValeur.SaisieManuelle : WFDocument.StatutValeur.MauvaiseQualite);
                default:
                    // The message does not include the rejected value, so ARelire, PasModifie,
                    // DocumentEnAttenteValidation and DocumentRejete fail with the same text as
                    // Erreur.
                    throw new VALVIDEXDataException("Statut Invalide");
            }
        }
        /// <summary>
        /// Transforme les trois données du statuts en un statut complet.
        /// Si par exemple l'Ocr aune valeur non référencé, le statut est d'office "inconnu".
        /// </summary>
        /// <param name="pOcrExecute">Est ce que le statut prend en compte l'Ocr.</param>
        /// <param name="pTraite">Est ce que c'est traité interne ou externe.</param>
        /// <param name="pInterneExterneValeur">Est ce que c'est interne ou externe</param>
        /// <returns></returns>
        public static WFDocument.StatutValeur TransformeDonneesStatut(Nullable<Boolean> pOcrExecute,
                                                                     Nullable<WFDocument.TraiteValeur> pTraite,
                                                                     Nullable<Demat.InterneExterneValeur> pInterneExterneValeur)
        {
            // Every path below that does not assign ret returns this Inconnu, so an unhandled
            // combination gives Inconnu rather than throwing.
            WFDocument.StatutValeur ret = WFDocument.StatutValeur.Inconnu;
            // When called from WFDocumentSimple.Statut, a null side comes from a null
            // ATraiteEnEntreprise. That case alone yields Absent, whatever the other two arguments
            // hold.
            if (pInterneExterneValeur.HasValue)
            {
                switch (pInterneExterneValeur)
                {
                    // An explicit Inconnu side differs from a null one: it gives Inconnu, not
                    // Absent.
                    case Demat.InterneExterneValeur.Inconnu:
                        break;
                    case Demat.InterneExterneValeur.Interne:
                        // Without a treatment state the status stays Inconnu, even when the OCR
                        // flag is known.
                        if (!pTraite.HasValue)
                            break;
                        switch (pTraite)
                        {
                            // A treatment in Erreur yields Inconnu, not StatutValeur.Erreur; this
                            // method never returns Erreur or EnAttenteOCR.
                            case WFDocument.TraiteValeur.Erreur:
                                break;
                            case WFDocument.TraiteValeur.Inconnu:
                                break;
                            case WFDocument.TraiteValeur.EnAttenteIndexation:
                                // A null OCR flag leaves the status Inconnu when the document is
                                // waiting to be indexed or booked.
                                ret = !pOcrExecute.HasValue ? WFDocument.StatutValeur.Inconnu : pOcrExecute.Value ? WFDocument.StatutValeur.EnAttenteIndexationInterneAvecRetourOCR : WFDocument.StatutValeur.EnAttenteIndexationInterneSansRetourOCR;
                                break;
                            case WFDocument.TraiteValeur.EnAttenteComptabilisation:
                                // Example: Interne with EnAttenteComptabilisation gives
                                // EnAttenteComptabilisationInterneAvecRetourOCR when pOcrExecute
                                // is true and EnAttenteComptabilisationInterneSansRetourOCR when
                                // it is false.
                                ret = !pOcrExecute.HasValue ? WFDocument.StatutValeur.Inconnu : pOcrExecute.Value ? WFDocument.StatutValeur.EnAttenteComptabilisationInterneAvecRetourOCR : WFDocument.StatutValeur.EnAttenteComptabilisationInterneSansRetourOCR;
                                break;
                            // EnCoursOCR ignores pOcrExecute, and Interne and Externe give the
                            // same status for it.
                            case WFDocument.TraiteValeur.EnCoursOCR:
                                ret = WFDocument.StatutValeur.EnCoursOCR;
                                break;
                            default:
                                break;
                        }
                        break;
                    // This branch mirrors Interne case for case, choosing the Externe variants of
                    // the waiting statuses.
                    case Demat.InterneExterneValeur.Externe:
                        if (!pTraite.HasValue)
                            break;
                        switch (pTraite)
                        {
                            case WFDocument.TraiteValeur.Erreur:
                                break;
                            case WFDocument.TraiteValeur.Inconnu:
                                break;
                            case WFDocument.TraiteValeur.EnAttenteIndexation:
                                ret = !pOcrExecute.HasValue ? WFDocument.StatutValeur.Inconnu : pOcrExecute.Value ? WFDocument.StatutValeur.EnAttenteIndexationExterneAvecRetourOCR : WFDocument.StatutValeur.EnAttenteIndexationExterneSansRetourOCR;
                                break;
                            case WFDocument.TraiteValeur.EnAttenteComptabilisation:
                                ret = !pOcrExecute.HasValue ? WFDocument.StatutValeur.Inconnu : pOcrExecute.Value ? WFDocument.StatutValeur.EnAttenteComptabilisationExterneAvecRetourOCR : WFDocument.StatutValeur.EnAttenteComptabilisationExterneSansRetourOCR;
                                break;
                            case WFDocument.TraiteValeur.EnCoursOCR:
                                ret = WFDocument.StatutValeur.EnCoursOCR;
                                break;
                            default:
                                break;
                        }
                        break;
                    // Any other InterneExterneValeur value keeps Inconnu.
                    default:
                        break;
                }

            }
            else
            {
                ret=WFDocument.StatutValeur.Absent;
            }
            return ret;
        }

        /// <summary>
        /// Transforme simple
        /// </summary>
        /// <param name="pWFstatut"></param>
        /// <returns></returns>
        public static WFDocumentSimple.StatutSimplifieValeur TransformeWFdocumentStatut(WFDocument pWFstatut)
        {
            // pWFstatut is dereferenced at once, so a null document raises NullReferenceException
            // rather than VALVIDEXDataException.
            switch (pWFstatut.Statut)
            {
                case WFDocument.StatutValeur.Erreur:
                    return WFDocumentSimple.StatutSimplifieValeur.Erreur;
                case WFDocument.StatutValeur.Inconnu:
                    return WFDocumentSimple.StatutSimplifieValeur.Inconnu;
                // EnCoursOCR collapses into EnAttenteOCR, so converting back with
                // TransformeStatuSimpleEnStatut gives EnAttenteOCR, not EnCoursOCR.
                case WFDocument.StatutValeur.EnAttenteOCR:
                case WFDocument.StatutValeur.EnCoursOCR:
                    return WFDocumentSimple.StatutSimplifieValeur.EnAttenteOCR;
                // The Avec and Sans RetourOCR variants merge here and the OCR flag is lost. The
                // flag must be passed again to TransformeStatuSimpleEnStatut to rebuild the
                // detailed value.
                case WFDocument.StatutValeur.EnAttenteIndexationInterneAvecRetourOCR:
                case WFDocument.StatutValeur.EnAttenteIndexationInterneSansRetourOCR:
                    return WFDocumentSimple.StatutSimplifieValeur.EnAttenteIndexationInterne;
                case WFDocument.StatutValeur.EnAttenteComptabilisationInterneAvecRetourOCR:
                case WFDocument.StatutValeur.EnAttenteComptabilisationInterneSansRetourOCR:
                    return WFDocumentSimple.StatutSimplifieValeur.EnAttenteComptabilisationInterne;
                case WFDocument.StatutValeur.EnAttenteIndexationExterneAvecRetourOCR:
                case WFDocument.StatutValeur.EnAttenteIndexationExterneSansRetourOCR:
                    return WFDocumentSimple.StatutSimplifieValeur.EnAttenteIndexationExterne;
                case WFDocument.StatutValeur.EnAttenteComptabilisationExterneAvecRetourOCR:
                case WFDocument.StatutValeur.EnAttenteComptabilisationExterneSansRetourOCR:
                    return WFDocumentSimple.StatutSimplifieValeur.EnAttenteComptabilisationExterne;
                // Statuts du traitement OCR que rend TransformeStatuSimpleEnStatut pour les choix de modification.
                case WFDocument.StatutValeur.Index:
                    return WFDocumentSimple.StatutSimplifieValeur.PasEncoreEnvoye;
                // Identification and Fondre both become Relire; which one a later conversion
                // restores depends only on the pOcrRequis given to TransformeStatuSimpleEnStatut.
                case WFDocument.StatutValeur.Identification:
                case WFDocument.StatutValeur.Fondre:
                    return WFDocumentSimple.StatutSimplifieValeur.Relire;
                case WFDocument.StatutValeur.SaisieManuelle:
                case WFDocument.StatutValeur.MauvaiseQualite:
                // The detailed Valide is accepted although TransformeStatuSimpleEnStatut never
                // produces it, so a round trip turns it into SaisieManuelle or MauvaiseQualite.
                case WFDocument.StatutValeur.Valide:
                    return WFDocumentSimple.StatutSimplifieValeur.Valide;
                default:
                    // Absent, which TransformeDonneesStatut returns for a null side, ends here and
                    // throws.
                    throw new VALVIDEXDataException("Statut Invalide");
            }
        }

        /// <summary>
        /// Transforme simple
        /// </summary>
        /// <param name="pStatutValeur"></param>
        /// <returns></returns>
        public static WFDocumentSimple.StatutSimplifieValeur TransformeWFdocumentStatut(WFDocument.StatutValeur pStatutValeur)
        {
            // This is the only overload that maps Absent. Every other detailed status is treated
            // the same as in the WFDocument overload, except the OCR processing statuses (Index…),
            // which throw here.
            switch (pStatutValeur)
            {
                case WFDocument.StatutValeur.Erreur:
                    return WFDocumentSimple.StatutSimplifieValeur.Erreur;
                case WFDocument.StatutValeur.Inconnu:
                    return WFDocumentSimple.StatutSimplifieValeur.Inconnu;
                case WFDocument.StatutValeur.EnAttenteOCR:
                case WFDocument.StatutValeur.EnCoursOCR:
                    return WFDocumentSimple.StatutSimplifieValeur.EnAttenteOCR;
                case WFDocument.StatutValeur.EnAttenteIndexationInterneAvecRetourOCR:
                case WFDocument.StatutValeur.EnAttenteIndexationInterneSansRetourOCR:
                    return WFDocumentSimple.StatutSimplifieValeur.EnAttenteIndexationInterne;
                case WFDocument.StatutValeur.EnAttenteComptabilisationInterneAvecRetourOCR:
                case WFDocument.StatutValeur.EnAttenteComptabilisationInterneSansRetourOCR:
                    return WFDocumentSimple.StatutSimplifieValeur.EnAttenteComptabilisationInterne;
                case WFDocument.StatutValeur.EnAttenteIndexationExterneAvecRetourOCR:
                case WFDocument.StatutValeur.EnAttenteIndexationExterneSansRetourOCR:
                    return WFDocumentSimple.StatutSimplifieValeur.EnAttenteIndexationExterne;
                case WFDocument.StatutValeur.EnAttenteComptabilisationExterneAvecRetourOCR:
                case WFDocument.StatutValeur.EnAttenteComptabilisationExterneSansRetourOCR:
                    return WFDocumentSimple.StatutSimplifieValeur.EnAttenteComptabilisationExterne;
                // With this case, every output of TransformeDonneesStatut can be simplified: it
                // only returns Inconnu, Absent, EnCoursOCR and the eight waiting variants, all
                // listed here.
                case WFDocument.StatutValeur.Absent:
                    return WFDocumentSimple.StatutSimplifieValeur.Absent;
                // The detailed Valide throws here too, unlike in the two other overloads.
                default:
                    throw new VALVIDEXDataException("Statut Invalide");
            }
        }

        /// <summary>
        /// Transforme simple
        /// </summary>
        /// <param name="pLotBase"></param>
        /// <returns></returns>
        public static WFDocumentSimple.StatutSimplifieValeur TransformeWFdocumentStatut(this LotDeBase pLotBase)
        {
            // This has the same mapping as the WFDocument overload, without the OCR processing
            // statuses (Index…) but Valide, and Absent throws here too.
            switch (pLotBase.Statut)
            {
                // As an extension method this can be called as lot.TransformeWFdocumentStatut(). A
                // null lot still enters the method and fails with NullReferenceException when
                // Statut is read.
                case WFDocument.StatutValeur.Erreur:
                    return WFDocumentSimple.StatutSimplifieValeur.Erreur;
                case WFDocument.StatutValeur.Inconnu:
                    return WFDocumentSimple.StatutSimplifieValeur.Inconnu;
                case WFDocument.StatutValeur.EnAttenteOCR:
                case WFDocument.StatutValeur.EnCoursOCR:
                    return WFDocumentSimple.StatutSimplifieValeur.EnAttenteOCR;
                case WFDocument.StatutValeur.EnAttenteIndexationInterneAvecRetourOCR:
                case WFDocument.StatutValeur.EnAttenteIndexationInterneSansRetourOCR:
                    return WFDocumentSimple.StatutSimplifieValeur.EnAttenteIndexationInterne;
                case WFDocument.StatutValeur.EnAttenteComptabilisationInterneAvecRetourOCR:
                case WFDocument.StatutValeur.EnAttenteComptabilisationInterneSansRetourOCR:
                    return WFDocumentSimple.StatutSimplifieValeur.EnAttenteComptabilisationInterne;
                case WFDocument.StatutValeur.EnAttenteIndexationExterneAvecRetourOCR:
                case WFDocument.StatutValeur.EnAttenteIndexationExterneSansRetourOCR:
                    return WFDocumentSimple.StatutSimplifieValeur.EnAttenteIndexationExterne;
                case WFDocument.StatutValeur.EnAttenteComptabilisationExterneAvecRetourOCR:
                case WFDocument.StatutValeur.EnAttenteComptabilisationExterneSansRetourOCR:
                    return WFDocumentSimple.StatutSimplifieValeur.EnAttenteComptabilisationExterne;
                // Valide is the only status beyond the waiting ones accepted here; Index,
                // Identification, Fondre, SaisieManuelle and MauvaiseQualite throw.
                case WFDocument.StatutValeur.Valide:
                    return WFDocumentSimple.StatutSimplifieValeur.Valide;
                default:
                    throw new VALVIDEXDataException("Statut Invalide");
            }
        }
    }
}
