/*
 * Describes the XML export of an accounting entry linked to a GED document. The root Ecriture
 * element holds the business reference, document id, nature, image stream type, file name, a
 * Lignes list of Ligne entries and a ListeIndex list of Index entries. Each line and each index is
 * written as XML attributes. The technical reference travels with the object but is excluded from
 * the XML. Both lists are created on first read, so callers never see null collections.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    [Serializable]
    [XmlRoot(ElementName = "Ecriture")]
    public class GedEcriture
    {
        /// <summary>
        /// Référence métier du fichier associé à cette écriture
        /// </summary>
        private ReferenceMetier _referenceMetier;
        /// <summary>
        /// Its property is marked XmlIgnore, so the value is kept only in memory and is lost after
        /// an XML round trip.
        /// </summary>
        private ReferenceTechnique _referenceTechnique;

        /// <summary>
        /// Identifiant de document du fichier associé à cette écriture
        /// </summary>
        private String _idDocument;

        /// <summary>
        /// Nature de l'écriture
        /// </summary>
        private String _nature;

        private String _typeImage;

        private String _nomFichier;

        /// <summary>
        /// Contient la liste des écritures
        /// </summary>
        private List<GedLigneEcriture> _ecriture;

        /// <summary>
        /// Contient la liste des informations
        /// </summary>
        private List<GedIndexExport> _listeGedIndex;

        [XmlElement("ReferenceMetier")]
        public ReferenceMetier ReferenceMetier
        {
            get { return _referenceMetier; }
            set { _referenceMetier = value; }
        }

        [XmlIgnore]
        public ReferenceTechnique ReferenceTechnique
        {
            get { return _referenceTechnique; }
            set { _referenceTechnique = value; }
        }

        [XmlElement("IdDocument")]
        public string IdDocument
        {
            get { return _idDocument; }
            set { _idDocument = value; }
        }

        /// <summary>
        /// Serialized under the TypeFluxImage element name, not under the property name.
        /// </summary>
        [XmlElement("TypeFluxImage")]
        public string TypeImage
        {
            get { return _typeImage; }
            set { _typeImage = value; }
        }

        [XmlElement("NomFichier")]
        public string NomFichier
        {
            get { return _nomFichier; }
            set { _nomFichier = value; }
        }

        [XmlElement("Nature")]
        public string Nature
        {
            get { return _nature; }
            set { _nature = value; }
        }

        [XmlArray("Lignes")]
        [XmlArrayItem(typeof(GedLigneEcriture), ElementName = "Ligne")]
        public List<GedLigneEcriture> Ecriture
        {
            // Created on demand so callers that add lines never meet null; assigning null is
            // undone by the next read.
            get
            {
                if (_ecriture == null)
                {
                    _ecriture = new List<GedLigneEcriture>();
                }
                return _ecriture;
            }
            set { _ecriture = value; }
        }

        [XmlArray(ElementName = "ListeIndex")]
        [XmlArrayItem(typeof(GedIndexExport), ElementName = "Index")]
        public List<GedIndexExport> ListeGedIndex
        {
            get
            {
                if (_listeGedIndex == null)
                {
                    _listeGedIndex = new List<GedIndexExport>();
                }
                return _listeGedIndex;
            }
            set { _listeGedIndex = value; }
        }

        /// <summary>
        /// Parameterless constructor needed by XmlSerializer; the lists are then created lazily.
        /// </summary>
        public GedEcriture()
        {
        }

        /// <summary>
        /// Creates both lists up front; nature, image type and file name stay null until they are
        /// set.
        /// </summary>
        public GedEcriture(ReferenceMetier pReferenceMetier, ReferenceTechnique pReferenceTechnique, String pIdDocument)
        {
            _idDocument = pIdDocument;
            _referenceMetier = pReferenceMetier;
            _referenceTechnique = pReferenceTechnique;
            _ecriture = new List<GedLigneEcriture>();
            _listeGedIndex = new List<GedIndexExport>();
        }
    }

    /// <summary>
    /// One exported index as a name/value pair of strings, written as the Nom and Valeur attributes
    /// of an Index element.
    /// </summary>
    [Serializable]
    [XmlRoot]
    public class GedIndexExport
    {
        private string _nomIndex;

        private string _valeurIndex;

        [XmlAttribute(AttributeName = "Nom")]
        public string NomIndex
        {
            get { return _nomIndex; }
            set { _nomIndex = value; }
        }

        [XmlAttribute(AttributeName = "Valeur")]
        public string ValeurIndex
        {
            get { return _valeurIndex; }
            set { _valeurIndex = value; }
        }

        /// <summary>
        /// Parameterless constructor needed for XML deserialization.
        /// </summary>
        public GedIndexExport()
        {
        }

        public GedIndexExport(string pNom, string pValeur)
        {
            _nomIndex = pNom;
            _valeurIndex = pValeur;
        }
    }

    [Serializable]
    [XmlRoot]
    public class GedLigneEcriture
    {
        #region Constructeur

        public GedLigneEcriture()
        {
        }

        /// <summary>
        /// Fills every field except _chaineDate, which is derived from the date on each read.
        /// </summary>
        public GedLigneEcriture(DateTime pDate, string pLibelle, string pPiece, string pCodeJournal, Boolean pEstCredit, double pMontantValeur, string pCompte)
        {
            _date = pDate;
            _libelle = pLibelle;
            _piece = pPiece;
            _codeJournal = pCodeJournal;
            _estCredit = pEstCredit;
            _valeur = pMontantValeur;
            _compte = pCompte;
        }

        #endregion
        #region Attributs

        private DateTime _date;

        private string _chaineDate;

        private string _libelle;

        private string _piece;

        private string _codeJournal;

        private Boolean _estCredit;

        private double _valeur;

        private string _compte;

        #endregion

        #region Propriétés

        /// <summary>
        /// Not written to XML; the date appears only through ChaineDate.
        /// </summary>
        [XmlIgnore]
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }
        [XmlAttribute("Date")]
        public string ChaineDate
        {
            // Each read reformats _date with the invariant "G" pattern (month/day/year followed by
            // 24-hour time with seconds), so the output does not depend on the current culture. A
            // value assigned here is not parsed back into Date and is replaced on the next read.
            get { return _chaineDate = _date.ToString("G", DateTimeFormatInfo.InvariantInfo); }
            set { _chaineDate = value; }
        }
        [XmlAttribute("Libelle")]
        public string Libelle
        {
            get { return _libelle; }
            set { _libelle = value; }
        }
        [XmlAttribute("Piece")]
        public string Piece
        {
            get { return _piece; }
            set { _piece = value; }
        }
        [XmlAttribute("CodeJournal")]
        public string CodeJournal
        {
            get { return _codeJournal; }
            set { _codeJournal = value; }
        }
        [XmlAttribute("EstCredit")]
        public Boolean EstCredit
        {
            get { return _estCredit; }
            set { _estCredit = value; }
        }
        [XmlAttribute("Valeur")]
        public double Valeur
        {
            get { return _valeur; }
            set { _valeur = value; }
        }
        [XmlAttribute("Compte")]
        public string Compte
        {
            get { return _compte; }
            set { _compte = value; }
        }
        #endregion
    }

}
