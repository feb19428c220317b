using System;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.Ged
{
    /// <summary>
    /// Modèle du métier : Clé GED.
    /// </summary>
    [Serializable()]
    public class CleGed 
    {
        /// <summary>
        /// Référence technique.
        /// </summary>
        public ReferenceTechnique RefTechnique { get; set; }

        /// <summary>
        /// Identifiant du document.
        /// </summary>
        public string IdDocument { get; set; }

        #region Constructeurs

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CleGed"/>.
        /// </summary>
        /// <param name="pRefTechnique">Référence technique.</param>
        /// <param name="pIdDocument">Identifiant du document.</param>
        public CleGed(ReferenceTechnique pRefTechnique, string pIdDocument) 
        {
            RefTechnique = pRefTechnique;
            IdDocument = pIdDocument;
        }

        #endregion

        #region Autres méthodes

        /// <summary>
        /// Renvoie une chaine qui représente l'objet actuel.
        /// </summary>
        /// <returns>Une chaine qui représente l'objet actuel.</returns>
        public override string ToString()
        {
            // This throws NullReferenceException if RefTechnique is null.
            return String.Format("{0}-{1}", RefTechnique.Nom, IdDocument);
        }

        /// <summary>
        /// Détermine si une instance d'un objet est équivalente à l'instance courante.
        /// </summary>
        /// <param name="other">Une instance d'un objet du même type que cette instance, ou <c>null</c>.</param>
        public override bool Equals(object other)
        {
            CleGed obj = other as CleGed;
            if (obj != null)
            {
                // CompareTo is culture-sensitive, so strings the culture treats as equal count as
                // equal here. A null IdDocument on this instance throws.
                return RefTechnique.Equals(obj.RefTechnique)
                       && IdDocument.CompareTo(obj.IdDocument) == 0;
            }
            return false;
        }

        /// <summary>
        /// Détermine le code de hachage pour cette instance.
        /// </summary>
        /// <returns>
        /// Un objet <see cref="T:System.Int32"/> contenant le code de hachage généré pour cette instance.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is the sum of both hashes, and both fields must be non-null. If either
            // field changes after the key is inserted into a dictionary, the key can no longer be
            // found there.
            return IdDocument.GetHashCode() + RefTechnique.GetHashCode();
        }

        #endregion
    }
}
