/*
 * Models a document in the GED with the fields every nature shares: identity, references, dates,
 * users, file versioning and file stream type. Each property tagged with IndexGed becomes a named
 * index. The indexer reads and writes these indexes by reflection, and the enumerator lists them
 * as index/value pairs; Copier and ReinitialiserIndex are built on those two. TypeFlux and
 * TypeDeFlux share a lazily resolved cache of the stream type. Creer picks the concrete subclass
 * from a nature, and equality rests on the technical reference name and IdDocument.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    [Serializable]
    public abstract class DocumentGedBase : IEnumerable<PaireIndexGedValeur>, IEqualityComparer<DocumentGedBase>
    {
        #region Type énuméré

        /// <summary>
        /// Stream type of the attached file. ADeterminer is a marker that is stored only while a
        /// TypeFlux string waits to be mapped by the TypeDeFlux getter; Inconnu covers an empty
        /// stream or an unmapped extension.
        /// </summary>
        public enum TypeDeFluxValeur
        {
            ADeterminer = -1,
            Inconnu = 0,
            PDF,
            TIFF,
            BMP,
            DOC,
            XLS,
            JPEG,
            PNG
        }

        #endregion

        #region Attributs

        private String _idDocument;
        private Int32 _id;

        private ReferenceTechnique _referenceTechnique;
        private ReferenceMetier _referenceMetier;
        private Nullable<Int32> _idTiers;
        /// <summary>
        /// Protected so each concrete subclass can set it in its constructor. Nature exposes no
        /// setter, so the reflective indexer cannot write it; only subclass constructors and
        /// ModifierNatureDocument change it.
        /// </summary>
        protected NatureDocumentGedValeur _nature;
        private DateTime _dateArrivee;
        private DateTime _dateDerniereModification;
        private Nullable<DateTime> _dateReception;
        private Nullable<DateTime> _periode;
        private Int32 _idUtilisateurModification;
        private Int32 _idUtilisateurCreation;
        private Int32 _version;
        private Int32 _versionFichier;
        private Boolean _estEnCoursDeModification;
        /// <summary>
        /// Normalised extension: upper case with no leading dot, or null when empty.
        /// </summary>
        private String _typeFlux;
        /// <summary>
        /// Cache for TypeDeFlux. Every non-empty TypeFlux assignment resets it to ADeterminer, and
        /// the next TypeDeFlux read fills it.
        /// </summary>
        private TypeDeFluxValeur _typeDeFlux;

        private String _annotation;
        private DateTime _dateDerniereModifFichier;
        private Int32 _compteurAcces;
        private Nullable<DateTime> _dateExercice;

        #endregion

        #region Propriétés

        /// <summary>
        /// Carries no IndexGed attribute, like Version, VersionFichier and TypeFlux, so the
        /// enumerator never yields it and Copier copies it explicitly.
        /// </summary>
        public Int32 Id
        {
            get { return _id; }
            internal set { _id = value; }
        }

        /// <summary>
        /// Built from IdDocument and a version padded to four digits: IdDocument "A12" with
        /// VersionFichier 7 gives "A12.0007"; versions above 9999 keep all their digits.
        /// </summary>
        public String NomFichier
        {
            get { return String.Format("{0}.{1:0000}", IdDocument, VersionFichier); }
        }

        public Int32 Version
        {
            get { return _version; }
            internal set { _version = value; }
        }

        public Int32 VersionFichier
        {
            get { return _versionFichier; }
            internal set { _versionFichier = value; }
        }


        #region Fichier

        public String TypeFlux
        {
            get { return _typeFlux; }
            // An empty or null value sets the type straight to Inconnu. Otherwise the value is
            // upper-cased and a leading dot is stripped, so ".pdf" is stored as "PDF", and the
            // type is left for TypeDeFlux to resolve.
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    _typeFlux = null;
                    _typeDeFlux = TypeDeFluxValeur.Inconnu;
                }
                else
                {
                    _typeFlux = value.ToUpper();
                    // Indexing the first character is safe here because the value was checked to
                    // be non-empty.
                    if (_typeFlux[0] == '.')
                    {
                        _typeFlux = _typeFlux.Substring(1);
                    }
                    _typeDeFlux = TypeDeFluxValeur.ADeterminer;
                }
            }
        }

        public TypeDeFluxValeur TypeDeFlux
        {
            get
            {
                // Resolves at most once per TypeFlux assignment: the mapped value replaces
                // ADeterminer, so later reads skip the switch. "TIF" and "TIFF" both give TIFF,
                // "JPG" and "JPEG" give JPEG, and the text "EXCEL" gives XLS; any other text,
                // including "XLS", gives Inconnu.
                if (_typeDeFlux == TypeDeFluxValeur.ADeterminer)
                {
                    switch (_typeFlux)
                    {
                        case "PDF":
                            _typeDeFlux = TypeDeFluxValeur.PDF;
                            break;

                        case "TIFF":
                        case "TIF":
                            _typeDeFlux = TypeDeFluxValeur.TIFF;
                            break;

                        case "JPEG":
                        case "JPG":
                            _typeDeFlux = TypeDeFluxValeur.JPEG;
                            break;

                        case "BMP":
                            _typeDeFlux = TypeDeFluxValeur.BMP;
                            break;

                        case "DOC":
                            _typeDeFlux = TypeDeFluxValeur.DOC;
                            break;

                        case "EXCEL":
                            _typeDeFlux = TypeDeFluxValeur.XLS;
                            break;

                        case "PNG":
                            _typeDeFlux = TypeDeFluxValeur.PNG;
                            break;

                        default:
                            _typeDeFlux = TypeDeFluxValeur.Inconnu;
                            break;
                    }
                }
                return _typeDeFlux;
            }
        }

        public DateTime DateDerniereModifFichier
        {
            get { return _dateDerniereModifFichier; }
            set { _dateDerniereModifFichier = value; }
        }
        #endregion

        public TypeSourceValeur TypeSource
        {
            get;
            set;
        }

        /// <summary>
        /// The IndexGed attribute ties a property to one IndexGedValeur key, and that key is how
        /// the indexer, the enumerator, Copier and ReinitialiserIndex address it. A nullable
        /// property yields no pair while it is null.
        /// </summary>
        [IndexGed(IndexGedValeur.IdentifiantTiers)]
        public Nullable<Int32> IdTiers
        {
            get { return _idTiers; }
            set { _idTiers = value; }
        }

        /// <summary>
        /// An Int32 can never be null, so this index, like every non-nullable one, appears in each
        /// enumeration, even when it is 0.
        /// </summary>
        [IndexGed(IndexGedValeur.CreePar)]
        public Int32 IdUtilisateurCreation
        {
            get { return _idUtilisateurCreation; }
            set { _idUtilisateurCreation = value; }
        }

        [IndexGed(IndexGedValeur.ModifiePar)]
        public Int32 IdUtilisateurModification
        {
            get { return _idUtilisateurModification; }
            set { _idUtilisateurModification = value; }
        }


        /// <summary>
        /// Get-only: setting NatureDocument through the indexer throws, which is why Copier skips
        /// this index.
        /// </summary>
        [IndexGed(IndexGedValeur.NatureDocument)]
        public NatureDocumentGedValeur Nature
        {
            get { return _nature; }
        }

        [IndexGed(IndexGedValeur.Periode)]
        public Nullable<DateTime> Periode
        {
            get { return _periode; }
            set { _periode = value; }
        }

        [IndexGed(IndexGedValeur.DateReception)]
        public Nullable<DateTime> DateReception
        {
            get { return _dateReception; }
            set { _dateReception = value; }
        }

        [IndexGed(IndexGedValeur.DateHeureDerniereModification)]
        public DateTime DateDerniereModification
        {
            get { return _dateDerniereModification; }
            set { _dateDerniereModification = value; }
        }

        [IndexGed(IndexGedValeur.DateHeureArrivee)]
        public DateTime DateArrivee
        {
            get { return _dateArrivee; }
            set { _dateArrivee = value; }
        }

        [IndexGed(IndexGedValeur.ReferenceTechnique)]
        public ReferenceTechnique ReferenceTechnique
        {
            get { return _referenceTechnique; }
            set { _referenceTechnique = value; }
        }

        /// <summary>
        /// Part of the document identity used by Equals and both hash methods, together with
        /// ReferenceTechnique.
        /// </summary>
        [IndexGed(IndexGedValeur.IdentifiantDocument)]
        public String IdDocument
        {
            get { return _idDocument; }
            internal set { _idDocument = value; }
        }

        [IndexGed(IndexGedValeur.EnCoursDeModification)]
        public Boolean EnCoursDeModification
        {
            get { return _estEnCoursDeModification; }
            internal set { _estEnCoursDeModification = value; }
        }

       [IndexGed(IndexGedValeur.Annotation)]
        public String Annotation
        {
            get { return _annotation; }

            set { _annotation = value; }
        }


        /// <summary>
        /// Like TypeSource and DateDerniereModifFichier, carries no IndexGed attribute: the indexer
        /// cannot reach it, the enumerator skips it and Copier does not carry it over.
        /// </summary>
        public Int32 CompteurAcces
        {
            get { return _compteurAcces; }

            set { _compteurAcces = value; }
        }


        [IndexGed(IndexGedValeur.ReferenceMetier)]
        public ReferenceMetier ReferenceMetier
        {
            get { return _referenceMetier; }

            set { _referenceMetier = value; }
        }

        /// <summary>
        /// La date de l'exercice comptable ayant conduit à la création du document
        /// </summary>
        [IndexGed(IndexGedValeur.DateExercice)]
        public Nullable<DateTime> DateExercice
        {
            get { return _dateExercice; }
            set { _dateExercice = value; }
        }

        /// <summary>
        /// Permet un accès à un index du document. Le nom doit être présent dans la liste
        /// Remarque : Il pourrait y avoir un problème de performance si utilisé de manière intensive
        /// car utilisation de l'introspection
        /// </summary>
        /// <param name="pIndexGed">Index recherché</param>
        /// <returns>valeur de l'index recherché</returns>
        public Object this[IndexGedValeur pIndexGed]
        {
            get
            {
                // Scans every public property of the runtime type, including those declared by
                // subclasses, and returns the first one whose first IndexGed attribute matches.
                // Null means either that no property carries that index or that its value is null.
                foreach (PropertyInfo pi in this.GetType().GetProperties())
                {
                    Object[] attributePropriete = pi.GetCustomAttributes(typeof(IndexGedAttribute), true);
                    if (attributePropriete.Length > 0 && ((IndexGedAttribute)attributePropriete[0]).IndexGed == pIndexGed)
                    {
                        return pi.GetValue(this, null);
                    }
                }
                return null;
            }
            // Uses the same scan as the getter. The value must be assignable to the property type,
            // otherwise reflection throws.
            set
            {
                foreach (PropertyInfo pi in this.GetType().GetProperties())
                {
                    Object[] attributePropriete = pi.GetCustomAttributes(typeof(IndexGedAttribute), true);
                    if (attributePropriete.Length > 0 && ((IndexGedAttribute)attributePropriete[0]).IndexGed == pIndexGed)
                    {
                        pi.SetValue(this, value, null);
                        return;
                    }
                }
                // Reached only when no property carries the index, for example MontantHT on a
                // relevé; Copier catches this to skip such indexes.
                throw new Exception();
            }
        }

        #region IEnumerable<PaireIndexGedValeur> Membres

        /// <summary>
        /// Yields lazily, in the order reflection returns the properties, one pair per tagged
        /// property whose value is not null. A relevé with SoldeFin unset therefore yields no
        /// SoldeFinReleve pair.
        /// </summary>
        public IEnumerator<PaireIndexGedValeur> GetEnumerator()
        {
            foreach (PropertyInfo pi in this.GetType().GetProperties())
            {
                Object[] attributePropriete = pi.GetCustomAttributes(typeof(IndexGedAttribute), true);
                if (attributePropriete.Length > 0)
                {
                    IndexGedAttribute indexAttribut = attributePropriete[0] as IndexGedAttribute;
                    Object resultat = pi.GetValue(this, null);
                    if (resultat != null)
                    {
                        yield return new PaireIndexGedValeur(indexAttribut.IndexGed, resultat);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Non-generic form required by IEnumerable; it forwards to the generic enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
        #region Constructeur
        /// <summary>
        /// Only subclasses build documents; the nature stays at its default value unless a subclass
        /// constructor sets it.
        /// </summary>
        protected DocumentGedBase()
        {
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Writes the field only; the concrete class and its set of indexes stay those of the
        /// original nature.
        /// </summary>
        public void ModifierNatureDocument(NatureDocumentGedValeur pNature)
        {
            _nature = pNature;
        }

        #region Méthodes sur les documents GED
        /// <summary>
        /// Copie toutes les propriétés du document source d'après la liste d'index
        /// </summary>
        /// <param name="pDocumentSource">Document source</param>
        /// <param name="pDocumentDestination">Document destination</param>
        public static void Copier(DocumentGedBase pDocumentSource, DocumentGedBase pDocumentDestination)
        {
            if (pDocumentSource == null || pDocumentDestination == null)
            {
                throw new ArgumentNullException();
            }

            // These four carry no IndexGed attribute, so they are copied here rather than by the
            // loop. Going through the TypeFlux setter re-normalises the text and resets the cached
            // TypeDeFlux on the destination.
            pDocumentDestination.Id = pDocumentSource.Id;
            pDocumentDestination.Version = pDocumentSource.Version;
            pDocumentDestination.VersionFichier = pDocumentSource.VersionFichier;
            pDocumentDestination.TypeFlux = pDocumentSource.TypeFlux;

            // Null values are not enumerated, so a destination index whose source value is null
            // keeps its current value.
            foreach (PaireIndexGedValeur paire in pDocumentSource)
            {
                // The destination keeps its own nature, which comes from its concrete class.
                if (paire.IndexGed != IndexGedValeur.NatureDocument)
                {
                    // Source and destination may be different subclasses. An index the destination
                    // lacks, such as MontantTTC copied into a relevé, throws in the indexer setter
                    // and is skipped here, as is any value the property type rejects.
                    try
                    {
                        pDocumentDestination[paire.IndexGed] = paire.Valeur;
                    }
                    catch
                    {
                        // On passe à l'index suivant
                    }
                }
            }
        }

        /// <summary>
        /// Copies everything, then strips the identity so the destination reads as a new document.
        /// Id, Version and VersionFichier become 0 and IdDocument becomes empty. TypeFlux is set to
        /// empty, which the setter turns into null with type Inconnu, and NomFichier then gives
        /// ".0000".
        /// </summary>
        public static void CopierEtFaireDuDocumentDestinationUnNouveauDocument(DocumentGedBase pDocumentSource, DocumentGedBase pDocumentDestination)
        {
            Copier(pDocumentSource, pDocumentDestination);

            pDocumentDestination.Id = 0;
            pDocumentDestination.Version = pDocumentDestination.VersionFichier = 0;
            pDocumentDestination.IdDocument = String.Empty;
            pDocumentDestination.TypeFlux = String.Empty;
        }

        /// <summary>
        /// Création d'un document de type pNature
        /// </summary>
        /// <param name="pNature">Nature du document</param>
        /// <returns>Document ayant le type souhaité</returns>
        /// <exception cref="ApplicationException">La nature est quelconque</exception>
        public static DocumentGedBase Creer(NatureDocumentGedValeur pNature)
        {
            DocumentGedBase documentGed;

            // Each concrete class sets its own nature in its constructor, so the returned document
            // already reports pNature. Any other value throws, with its integer value in the
            // message.
            switch (pNature)
            {
                case NatureDocumentGedValeur.FactureAvoirFournisseur:
                    documentGed = new DocumentGedFactureAvoirFournisseur();
                    break;
                case NatureDocumentGedValeur.FactureAvoirClient:
                    documentGed = new DocumentGedFactureAvoirClient();
                    break;
                case NatureDocumentGedValeur.AutreDocument:
                    documentGed = new DocumentGedAutre();
                    break;
                case NatureDocumentGedValeur.ReleveBancaire:
                    documentGed = new DocumentGedReleveBancaire();
                    break;
                default:
                    // Cas impossible normalement
                    throw new ApplicationException(String.Format("La nature de document {0} n'existe pas.", (int)pNature));
            }
            return documentGed;
        }

        /// <summary>
        /// Clears the business indexes: tiers, amounts, document and statement dates, pieces,
        /// currency and similar values. Identity, references, users and arrival or modification
        /// dates stay. Only indexes that are currently non-null are visited, and indexes absent
        /// from the document's class never appear. The enumerator walks the property list, so
        /// writing values inside the loop does not disturb it.
        /// </summary>
        public static void ReinitialiserIndex(ref DocumentGedBase pDocument)
        {
            foreach (PaireIndexGedValeur paire in pDocument)
            {
                switch (paire.IndexGed)
                {
                    case IndexGedValeur.IdentifiantTiers:
                    case IndexGedValeur.DateDocument:
                    case IndexGedValeur.DateEcheance:
                    case IndexGedValeur.DateDebutReleve:
                    case IndexGedValeur.DateFinReleve:
                    case IndexGedValeur.MontantTTC:
                    case IndexGedValeur.MontantTVA:
                    case IndexGedValeur.MontantHT:
                    case IndexGedValeur.SoldeDebutReleve:
                    case IndexGedValeur.SoldeFinReleve:
                    case IndexGedValeur.FactureOuAvoir:
                    case IndexGedValeur.PieceExterne:
                    case IndexGedValeur.PieceInterne:
                    case IndexGedValeur.Devise:
                    case IndexGedValeur.EmisOuRecu:
                    case IndexGedValeur.DureeMinimumDeConservation:
                        pDocument[paire.IndexGed] = null;
                        break;
                }
            }
        }

        #endregion

        #region Méthodes outillées

        public override String ToString()
        {
            // When the business reference has a non-empty name, the result has three dot-separated
            // parts: technical reference, business reference and IdDocument. Otherwise the
            // business reference is left out. Each reference is formatted by its own ToString.
            if (!String.IsNullOrEmpty(ReferenceMetier.Nom))
            {
                return String.Format("{0}.{1}.{2}", ReferenceTechnique, ReferenceMetier, IdDocument);
            }
            else
            {
                return String.Format("{0}.{1}", ReferenceTechnique, IdDocument);
            }
        }

        public override bool Equals(object obj)
        {
            // String.Compare is case-sensitive and culture-aware; two null IdDocument values
            // compare as equal.
            DocumentGedBase that = obj as DocumentGedBase;
            // Identity is the technical reference name plus IdDocument.
            return that != null && String.Compare(ReferenceTechnique.Nom, that.ReferenceTechnique.Nom) == 0 && String.Compare(IdDocument, that.IdDocument) == 0;
        }

        /// <summary>
        /// Returns the object's default hash; the concrete subclasses shown override it with the
        /// sum of the ReferenceTechnique and IdDocument hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #endregion

        #region IEqualityComparer<DocumentGedBase> Membres

        /// <summary>
        /// Unlike Equals(object), this treats two null documents as not equal: any null argument
        /// gives false.
        /// </summary>
        public Boolean Equals(DocumentGedBase x, DocumentGedBase y)
        {
            return x != null && y != null && String.Compare(x.ReferenceTechnique.Nom, y.ReferenceTechnique.Nom) == 0 && String.Compare(x.IdDocument, y.IdDocument) == 0;
        }

        /// <summary>
        /// Adds the two hash codes; in the default unchecked context an overflowing sum wraps
        /// around. A null document hashes to 0.
        /// </summary>
        public int GetHashCode(DocumentGedBase obj)
        {
            if (obj != null)
            {
                return obj.ReferenceTechnique.GetHashCode() + obj.IdDocument.GetHashCode();
            }
            else
            {
                return 0;
            }
        }

        #endregion
    }
}
