/*
 * Abstract base for a lot of workflow documents: technical and business references, optional
 * period, GED nature, document count, arrival time and origin. Subclasses decide how Statut
 * behaves. The period can be read or written either as a date or as a month/year string. The hash
 * code combines the reference, period and nature.
 */
using System;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    [Serializable]
    public abstract class LotDeBase
    {
        #region Champs

        private ReferenceTechnique _referenceTechnique;
        private ReferenceMetier _referenceMetier;
        
        private DateTime? _periode;

        /// <summary>
        /// Nature du document GED, qui est à l'origine de la création
        /// N'est normalement jamais à Inconnue.
        /// </summary>
        private NatureDocumentGedValeur _nature;

        /// <summary>
        /// Nombre de documents
        /// </summary>
        private int _nombreDocuments;

        private DateTime _dateHeureArrivee;

        private int _origine;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Nature starts at Inconnue and the count at -1 rather than 0, so a lot whose count was
        /// never assigned differs from one holding zero documents.
        /// </summary>
        public LotDeBase()
        {
            _nature = NatureDocumentGedValeur.Inconnue;
            _nombreDocuments = -1;
        }
        #endregion

        #region Propriétés

        public ReferenceTechnique ReferenceTechnique
        {
            get { return _referenceTechnique; }
            set { _referenceTechnique = value; }
        }

        public ReferenceMetier ReferenceMetier
        {
            get { return _referenceMetier; }
            set { _referenceMetier = value; }
        }
        
        public DateTime? Periode
        {
            get { return _periode; }
            set { _periode = value; }
        }

        public string ChainePeriode
        {
            get 
            {
                if (!_periode.HasValue)
                {
                    return string.Empty;
                }

                // Only month and year are kept in the text, so a period on the 15th reads the same
                // as one on the 1st.
                return _periode.Value.ToString("MM/yyyy"); 
            }
            // Prefixes the day 01 before parsing, so '07/<year>' becomes '01/07/<year>'.
            // DateTime.Parse uses the current culture, so the result depends on its day/month
            // order. A null or malformed string throws FormatException instead of clearing the
            // period.
            set { _periode = DateTime.Parse(string.Format("01/{0}", value)); }
        }

        public NatureDocumentGedValeur Nature
        {
            get { return _nature; }
            set { _nature = value; }
        }

        public int NombreDocuments
        {
            get { return _nombreDocuments; }
            set { _nombreDocuments = value; }
        }

        public DateTime DateHeureArrivee
        {
            get { return _dateHeureArrivee; }
            set { _dateHeureArrivee = value; }
        }

        public int Origine
        {
            get { return _origine; }
            set { _origine = value; }
        }

        public abstract WFDocument.StatutValeur Statut { get; set; }

        public override int GetHashCode()
        {
            // Built from the text of the technical reference, the period (empty when null) and the
            // nature name. Lots differing only in business reference, count, arrival time or
            // origin hash alike.
            return (string.Format("{0}{1}{2}", _referenceTechnique, _periode, _nature.ToString()) ).GetHashCode();
        }
        #endregion
    }
}
