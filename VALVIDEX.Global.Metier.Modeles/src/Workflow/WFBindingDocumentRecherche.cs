/*
 * Wraps a WFDocumentRecherche search result in flat, display-ready properties: tiers name, nature
 * label, formatted dates, amount, creator name and status label. Most values are read on demand
 * from the invoice or other-document views of DocumentGedBase, and the setters on these derived
 * properties discard their value. The status label comes from StatutSimple, which the copying
 * constructor computes once from the workflow document. The class is also its own
 * IEqualityComparer, matching results on technical reference name and document identifier.
 */
using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Global.Metier.Modeles.Ged;

namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    public class WFBindingDocumentRecherche : WFDocumentRecherche, IEqualityComparer<WFBindingDocumentRecherche>
    {
        #region Champs

        /// <summary>
        /// The label tables are static and shared by all instances; each is filled on first access
        /// and then reused.
        /// </summary>
        private static Dictionary<NatureDocumentGedValeur, string> _dictionnaireNatureDocument;
        private static Dictionary<WFDocumentSimple.StatutSimplifieValeur, string> _dictionnaireStatut;

        #endregion

        #region Propriétés - Services

        private static Dictionary<NatureDocumentGedValeur, string> DictionnaireNatureDocument
        {
            get
            {
                if (_dictionnaireNatureDocument == null)
                {
                    _dictionnaireNatureDocument = GedOutil.DictionnaireNatureDocumentGed;
                }

                return _dictionnaireNatureDocument;
            }
        }

        public static Dictionary<WFDocumentSimple.StatutSimplifieValeur, string> DictionnaireStatut
        {
            get
            {
                if (_dictionnaireStatut == null)
                {
                    _dictionnaireStatut = EnumOutil.DictionnaireChaines<WFDocumentSimple.StatutSimplifieValeur>();
                }

                return _dictionnaireStatut;
            }
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Nom du Tiers
        /// </summary>
        public string NomTiers { get { return (Tier != null ? Tier.Nom : null); } }

        /// <summary>
        /// Uses the dictionary indexer, so a nature missing from the table throws
        /// KeyNotFoundException. A null DocumentGedBase also throws.
        /// </summary>
        public string NatureDocument { get { return DictionnaireNatureDocument[DocumentGedBase.Nature]; } }

        /// <summary>
        /// Formatted with DateTime.ToString() in the current culture, so it includes both date and
        /// time.
        /// </summary>
        public string DateArrivee { get { return DocumentGedBase.DateArrivee.ToString();} }

        public DateTime DateArriveeValeur { get { return DocumentGedBase.DateArrivee; } }

        
        
        /// <summary>
        /// Returns the invoice date for an invoice, otherwise the other-document date, otherwise
        /// null. The setter ignores its value.
        /// </summary>
        public Nullable<DateTime> DateDocumentValeur
        {
            get
            {
                if (DocumentGedFacture != null)
                {
                    return DocumentGedFacture.DateFacture;
                }

                if (DocumentGedAutre != null)
                {
                    return DocumentGedAutre.DateDocument;
                }

                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Same order as DateDocumentValeur, but as short-date text in the current culture. An
        /// invoice with no date falls through to the other-document check before returning null.
        /// </summary>
        public string DateDocument 
        { 
            get
            {
                if (DocumentGedFacture != null)
                {
                    if (DocumentGedFacture.DateFacture.HasValue)
                    {
                        return DocumentGedFacture.DateFacture.Value.ToShortDateString();
                    }
                }

                if (DocumentGedAutre != null)
                {
                    if (DocumentGedAutre.DateDocument.HasValue)
                    {
                        return DocumentGedAutre.DateDocument.Value.ToShortDateString();
                    }
                }

                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Hides the base CreePar user object with its full name. base.CreePar still holds the
        /// object, and a null user gives null.
        /// </summary>
        public string CreePar { get { return (base.CreePar != null ? base.CreePar.NomComplet : null); } }

        /// <summary>
        /// Uses the invoice amount first, then the other-document amount. A missing amount, or
        /// neither view, yields 0, so 0 cannot tell an empty amount from a real zero.
        /// </summary>
        public decimal MontantTTC 
        { 
            get
            {
                if (DocumentGedFacture != null)
                {
                    if (DocumentGedFacture.MontantTtc.HasValue)
                    {
                        return DocumentGedFacture.MontantTtc.Value;
                    }

                    return decimal.Zero;
                }

                if (DocumentGedAutre != null)
                {
                    if (DocumentGedAutre.MontantTtc.HasValue)
                    {
                        return DocumentGedAutre.MontantTtc.Value;
                    }

                    return decimal.Zero;
                }

                return decimal.Zero;
            }
            set
            {
            }
        }

        public string Identifiant { get { return DocumentGedBase.IdDocument; } }
        /// <summary>
        /// Label for StatutSimple, looked up only when the document is in the workflow. Outside the
        /// workflow, or when the table lacks the value, the result is null.
        /// </summary>
        public string Statut
        {
            get
            {
                string result = null;

                if (WFDocumentSimple != null)
                {
                    DictionnaireStatut.TryGetValue(StatutSimple, out result);
                }

                return result;
            }
            set
            {
            }
        }

        /// <summary>
        /// Settable directly. The copying constructor sets it only when a workflow document exists;
        /// otherwise it keeps the enum default.
        /// </summary>
        public WFDocumentSimple.StatutSimplifieValeur StatutSimple { get; set; }

        public bool EstDansWorkflow { get { return (WFDocumentSimple != null); } }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public WFBindingDocumentRecherche() : base()
        {
            
        }

        /// <summary>
        /// Constructeur à partir de WFDocumentRecherche
        /// </summary>
        /// <param name="pWFDocumentRecherche"></param>
        public WFBindingDocumentRecherche(WFDocumentRecherche pWFDocumentRecherche)
        {
            // Unlike the parameterless constructor, this takes every property from the source
            // result; a null source throws NullReferenceException.
            this.DocumentGedBase = pWFDocumentRecherche.DocumentGedBase;
            this.Tier = pWFDocumentRecherche.Tier;
            base.CreePar = pWFDocumentRecherche.CreePar;
            this.WFDocumentSimple = pWFDocumentRecherche.WFDocumentSimple;
            this.Ligne = pWFDocumentRecherche.Ligne;

            if (WFDocumentSimple != null)
            {
                // Statut.Value throws InvalidOperationException when the workflow document has no
                // status, so such a document cannot be wrapped.
                StatutSimple = WorkflowOutils.TransformeWFdocumentStatut(WFDocumentSimple.Statut.Value);
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Two results match when the technical reference name and the document identifier compare
        /// equal under case-sensitive, culture-aware string.Compare. Null arguments or references
        /// throw.
        /// </summary>
        public bool Equals(WFBindingDocumentRecherche x, WFBindingDocumentRecherche y)
        {
            return (string.Compare(x.DocumentGedBase.ReferenceTechnique.Nom, y.DocumentGedBase.ReferenceTechnique.Nom) == 0
                && string.Compare(x.Identifiant, y.Identifiant) == 0);
        }

        /// <summary>
        /// Adds the identifier hash to the technical reference hash; a null argument gives -1.
        /// </summary>
        public int GetHashCode(WFBindingDocumentRecherche obj)
        {
            if (obj != null)
            {
                return (obj.Identifiant.GetHashCode() + obj.DocumentGedBase.ReferenceTechnique.GetHashCode());
            }

            return -1;
        }

        /// <summary>
        /// Only invoices carry a due date. It is short-date text in the current culture, null for
        /// other documents or when the date is missing; the setter discards its value.
        /// </summary>
        public string DateEcheance
        {
            get
            {
                if ( DocumentGedFacture != null  )
                {
                    if (DocumentGedFacture.DateEcheance.HasValue)
                    {
                        return DocumentGedFacture.DateEcheance.Value.ToShortDateString();
                    }
                }

                return null;
            }
            set
            {
            }
        }

        public Nullable<DateTime> DateEcheanceValeur
        {
            get
            {
                if ( DocumentGedFacture != null  )
                {
                    return DocumentGedFacture.DateEcheance;
                }

                return null;
            }
            set
            {
            }
        }
        #endregion
    }
}
