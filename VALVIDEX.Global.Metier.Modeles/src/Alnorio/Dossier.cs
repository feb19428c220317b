/*
 * Holds a client file's surname, first name and its business and technical references as a
 * bindable, serializable model. Each setter compares the new value with the stored one, and only
 * when they differ does it store the value and raise change notifications through the inherited
 * OnPropertyChanged. Unchanged assignments therefore stay silent. Denomination is computed on each
 * read from the two name fields, which is why both name setters also announce it. The copy
 * constructor fills the fields directly and so raises no notifications.
 */
using System;

using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.Alnorio
{
    /// <summary>
    /// Classe metier Dossier à utiliser dans la couche report du Framework
    /// </summary>
    [Serializable]
    public class Dossier : ModeleBase
    {
        private String _nom;
        private String _prenom;
        private ReferenceTechnique _referenceTechnique;
        private ReferenceMetier _referenceMetier;        
        
        public Dossier()
        {

        }

        /// <summary>
        /// Constructeur par copie de dossier
        /// </summary>
        /// <param name="pDossier"></param>
        public Dossier(Dossier pDossier)
        {
            // Fields are assigned directly rather than through the setters, so no change event
            // fires while copying; the two references are structs and are copied by value.
            this._nom = pDossier.Nom;
            this._prenom = pDossier.Prenom;            
            this._referenceMetier = pDossier.ReferenceMetier;
            this._referenceTechnique = pDossier.ReferenceTechnique;
        }
        
        #region Propriétés de liaisons de Données

        /// <summary>
        /// Expose le nom du client
        /// </summary>
        public String Nom
        {
            get { return this._nom; }
            set
            {
                if (_nom != value)
                {
                    _nom = value;
                    OnPropertyChanged("Nom");
                    // Denomination has no setter and no field of its own, so a change of surname
                    // must announce it explicitly or bound views keep showing the old full name.
                    OnPropertyChanged("Denomination");
                }
            }
        }
        
        /// <summary>
        /// Expose le prénom du client
        /// </summary>
        public String Prenom 
        { 
            get { return this._prenom; }
            set
            {
                if (_prenom != value)
                {
                    _prenom = value;
                    OnPropertyChanged("Prenom");
                    OnPropertyChanged("Denomination");
                }
            }
        }

        /// <summary>
        /// Expose la denomination du client ( Nom + prénom )
        /// </summary>
        public String Denomination
        {
            get
            {
                // String.Format renders a null argument as empty text: Nom "A" with Prenom "B"
                // gives "A B", while a null Prenom gives "A ".
                return String.Format("{0} {1}", this._nom, this._prenom);
            }
        }

        public ReferenceTechnique ReferenceTechnique
        {
            get { return this._referenceTechnique; }
            set 
            {
                // Only Nom, the struct's single field, is compared, so assigning a value with the
                // same Nom is ignored. Because a struct is never null, this read also works before
                // any assignment, when Nom is still null.
                if (this._referenceTechnique.Nom != value.Nom)
                {
                    this._referenceTechnique = value;
                    OnPropertyChanged("ReferenceTechnique");
                }
            }
        }

        public ReferenceMetier ReferenceMetier
        {
            get { return this._referenceMetier; }
            set 
            {
                if (this._referenceMetier.Nom != value.Nom)
                {
                    this._referenceMetier = value;
                    OnPropertyChanged("ReferenceMetier");
                }
            }
        }

        #endregion

        public override String ToString()
        {
            return String.Format("Dossier Nom = {0}, Prénom = {1}", this.Nom, this.Prenom);
        }

    }
}
