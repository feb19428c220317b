using System;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Classe du modèle représentant un document GED de nature autre.
    /// </summary>
    [Serializable()]
    public sealed class DocumentGedAutre
        : DocumentGedBaseEtendu
    {
        #region Variables et propriétés publiques

        private DateTime? _dateDocument;
        private EmisRecuValeur? _emisRecu;
        /// <summary>
        /// All three index fields are nullable, so null means the index is not filled in, unlike a
        /// zero duration.
        /// </summary>
        private int? _dureeMinimaleConservation;

        /// <summary>
        /// Durée minimale de conservation du document.
        /// <remarks>Attribut index GED <see cref="IndexGedValeur.DureeMinimumDeConservation"/>.</remarks>
        /// </summary>
        [IndexGed(IndexGedValeur.DureeMinimumDeConservation)]
        public int? DureeMinimaleConservation
        {
            get { return _dureeMinimaleConservation; }
            set { _dureeMinimaleConservation = value; }
        }

        /// <summary>
        /// Indique si le document a été émis ou reçu.
        /// <remarks>Attribut index GED <see cref="IndexGedValeur.EmisOuRecu"/>.</remarks>
        /// </summary>
        [IndexGed(IndexGedValeur.EmisOuRecu)]
        public EmisRecuValeur? EmisRecu
        {
            get { return _emisRecu; }
            set { _emisRecu = value; }
        }

        /// <summary>
        /// Date du document.
        /// <remarks>Attribut index GED <see cref="IndexGedValeur.DateDocument"/>.</remarks>
        /// </summary>
        [IndexGed(IndexGedValeur.DateDocument)]
        public DateTime? DateDocument
        {
            get { return _dateDocument; }
            set { _dateDocument = value; }
        }

        #endregion

        #region Constructeurs 

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="DocumentGedAutre"/>.
        /// </summary>
        public DocumentGedAutre()
            : base()
        {
            // The nature is forced after the base constructor so that this type always reports
            // AutreDocument.
            _nature = NatureDocumentGedValeur.AutreDocument;
        }

        #endregion

        #region Autres méthodes

        /// <summary>
        /// Détermine si une instance d'un objet est équivalente à l'instance courante.
        /// </summary>
        /// <param name="obj">Une instance d'un objet du même type que cette instance, ou <c>null</c>.</param>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Détermine le code de hachage pour cette instance.
        /// </summary>
        /// <returns>
        /// Un objet <see cref="T:System.Int32"/> contenant le code de hachage généré pour cette instance.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash does not come from base.Equals. It assumes the base considers two documents
            // equal when the technical reference and document id match; otherwise hashed
            // collections break. Neither field can be null here.
            return ReferenceTechnique.GetHashCode() + IdDocument.GetHashCode();
        }

        #endregion
    }
}
