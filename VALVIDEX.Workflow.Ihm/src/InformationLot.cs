/*
 * Wraps a workflow lot as a read-only set of display values. The constructor copies the lot's
 * reference names, period, document count and OCR flag, maps its nature to a label through a
 * shared lookup table, and takes the user and folder from the caller. Lots are identified and
 * ordered by business reference, then folder, then nature label. Values are fixed at construction,
 * so later changes to the lot show only through LotEnCours.
 */
using System.Collections.Generic;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Workflow;

namespace VALVIDEX.Workflow.Ihm
{
    internal class InformationLot : System.IEquatable<InformationLot>, System.IComparable<InformationLot>
    {
        /// <summary>
        /// Read once when the type is first used and shared by every instance for nature-to-label
        /// lookups.
        /// </summary>
        private static Dictionary<NatureDocumentGedValeur, string> _dictionnaireNatureDocument = GedOutil.DictionnaireNatureDocumentGed;

        private Lot _lotEnCours;
        private string _reference;
        private string _referenceMetier;
        private string _dossier;
        private string _natureDocument;
        private string _acquisPar;
        private System.Nullable<System.DateTime> _periode;
        private int _nombreDocument;
        private bool _retourOCR;

        public InformationLot(Lot pLot, string pUtilisateur, string pDossier)
        {
            _lotEnCours = pLot;
            _reference = _lotEnCours.ReferenceTechnique.Nom;
            _referenceMetier = _lotEnCours.ReferenceMetier.Nom;
            _dossier = pDossier;
            // The dictionary indexer throws KeyNotFoundException when the lot's nature has no
            // label, so construction fails instead of leaving the label empty.
            _natureDocument = _dictionnaireNatureDocument[_lotEnCours.Nature];
            _acquisPar = pUtilisateur;
            // When the lot has no period, _periode keeps its default of null.
            if(_lotEnCours.Periode.HasValue)
            {
                _periode = _lotEnCours.Periode.Value;
            }

            _nombreDocument = _lotEnCours.NombreDocuments;
            _retourOCR = _lotEnCours.OcrTermine;
        }

        public string Reference
        {
            get { return this._reference; }
        }

        public string ReferenceMetier
        {
            get { return this._referenceMetier; }
        }

        public string Dossier
        {
            get { return this._dossier; }
        }

        public Lot LotEnCours
        {
            get { return this._lotEnCours; }
        }

        public string NatureDocument
        {
            get { return this._natureDocument; }
        }

        public string AcquisPar
        {
            get { return _acquisPar; }
        }

        public System.Nullable<System.DateTime> Periode
        {
            get { return _periode; }
        }

        public int NombreDocument
        {
            get { return _nombreDocument; }
        }

        public bool RetourOCR
        {
            get { return _retourOCR; }
        }


        /// <summary>
        /// Compares business reference, then folder, then document type, stopping at the first
        /// difference. This differs from CompareTo, which ignores case.
        /// </summary>
        public int Compare(InformationLot x, InformationLot y)
        {
            // string.Compare is culture-sensitive here and places a null string before any
            // non-null one.
            int result = string.Compare(x.ReferenceMetier, y.ReferenceMetier);
            if(result == 0)
            {
                result = string.Compare(x.Dossier, y.Dossier);
            }
            if(result == 0)
            {
                result = string.Compare(x.NatureDocument, y.NatureDocument);
            }

            return result;
        }

        #region IEquatable<InformationLot> Membres

        /// <summary>
        /// All three keys are always compared, with no early exit. For example, business references
        /// "ab" and "AB" with matching folder and label give true, which agrees with CompareTo
        /// returning zero.
        /// </summary>
        public bool Equals(InformationLot other)
        {
            bool result = string.Compare(this._referenceMetier, other.ReferenceMetier, true) == 0;
            result &= string.Compare(this._dossier, other.Dossier, true) == 0;
            result &= string.Compare(this._natureDocument, other.NatureDocument, true) == 0;
            return result;
        }

        #endregion IEquatable<InformationLot> Membres

        #region IComparable<InformationLot> Membres

        /// <summary>
        /// A later key is consulted only on a tie. For example, with equal business references,
        /// folders "a" and "B" give a negative result whatever the labels, because case is ignored.
        /// </summary>
        public int CompareTo(InformationLot other)
        {
            int result = string.Compare(this._referenceMetier, other.ReferenceMetier, true);
            if(result == 0)
            {
                result = string.Compare(this._dossier, other.Dossier, true);
                if(result == 0)
                {
                    result = string.Compare(this._natureDocument, other.NatureDocument, true);
                }
            }
            return result;
        }

        #endregion IComparable<InformationLot> Membres
    }
}
