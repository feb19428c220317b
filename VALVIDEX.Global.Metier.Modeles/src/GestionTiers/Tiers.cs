/*
 * Models a third party with an identifier, type, account, name, tax, contact and bank fields, all
 * held in plain get/set properties. The static constructor builds one shared "unknown" instance
 * once, which TiersInconnu hands out. Equality compares values field by field, with == and !=
 * routed through the typed Equals. The hash uses only Id and Nom, so equal objects always hash
 * alike.
 */
using System;
using System.Linq;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.GestionTiers
{
    #region Tiers
    /// <summary>
    /// Tiers associé à un mouvement de type balance ou à une gestion de comptes
    /// </summary>
    [Serializable]
    public class Tiers : IEquatable<Tiers>
    {
        #region Attributs
        private ReferenceTechnique _referenceTechnique;
        private int _id;
        private TypeDeTiersValeur _type;
        private string _compte;
        private string _nom;
        private string _siren;
        private string _tvaIntracomm;
        private string _telephone;
        private string _referenceClient;
        private string _iban;
        /// <summary>
        /// One instance is shared through TiersInconnu, and its setters stay public, so a change
        /// made by any caller is seen by every other caller.
        /// </summary>
        private static readonly Tiers _tiersInconnu;
        #endregion
        #region Constructeurs
        public Tiers() { }

        public Tiers(int pID, string pNom, string pSiren, string pTVAIntracomm, string pTelephone, string pIban, TypeDeTiersValeur pTypeTiers)
        {
            _id = pID;
            _nom = pNom;
            _siren = pSiren;
            _tvaIntracomm = pTVAIntracomm;
            _telephone = pTelephone;
            _iban = pIban;
            _type = pTypeTiers;
        }

        static Tiers()
        {
            // Apart from Nom, the unknown instance keeps default values: Id 0, the default Type
            // and null strings.
            _tiersInconnu = new Tiers();
            _tiersInconnu.Nom = "* INCONNU *";
        }
        #endregion

        #region Propriétés
        public ReferenceTechnique ReferenceTechnique
        {
            get { return _referenceTechnique; }
            set
            {
                _referenceTechnique = value;
            }
        }
        /// <summary>
        /// Representation nonmérique unique du tiers 
        /// </summary>
        public int Id
        {
            get
            { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Type de tier (Client, fournisseur....)
        /// </summary>
        public TypeDeTiersValeur Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Le compte de gestion unique du tiers
        /// </summary>
        public string Compte
        {
            get { return _compte; }
            set { _compte = value; }
        }
        public string Nom
        {
            get { return _nom; }
            set { _nom = value; }
        }
        /// <summary>
        /// N°SIREN
        /// </summary>
        public string Siren
        {
            get { return _siren; }
            set { _siren = value; }
        }
        /// <summary>
        /// N°Tva intracomm
        /// </summary>
        public string TvaIntracomm
        {
            get { return _tvaIntracomm; }
            set { _tvaIntracomm = value; }
        }

        public string Telephone
        {
            get { return _telephone; }
            set { _telephone = value; }
        }
        /// <summary>
        /// limité à 13 caractères à cause de POLYMAN
        /// </summary>
        public string ReferenceClient
        {
            get
            {
                if (!string.IsNullOrEmpty(_referenceClient))
                {
                    // Only the returned value is cut, and the stored field is left as it is. A
                    // 20-character value reads as its first 13 characters, a shorter value reads
                    // whole, and null or empty reads back unchanged. Equals reads through this
                    // getter, so two references that differ only after the 13th character compare
                    // equal.
                    return _referenceClient.Substring(0, Math.Min(13, _referenceClient.Length));
                }
                else return _referenceClient;
            }
            set { _referenceClient = value; }
        }
        public string Iban
        {
            get { return _iban; }
            set { _iban = value; }
        }

        public static Tiers TiersInconnu
        {
            get { return _tiersInconnu; }
        }

        #endregion


        #region Integration
        public override string ToString()
        {
            // Id 5, Compte "411A" and Nom "X" give "[5].[<Type>].[411A].[X]", and a null Compte or
            // Nom gives empty brackets.
            return string.Format("[{0}].[{1}].[{2}].[{3}]", this.Id, this.Type, this.Compte, this.Nom);
        }
        #endregion

        #region Equals
        public static bool operator ==(Tiers pT1, Tiers pT2)
        {
            // The casts to object keep these null checks from calling this operator again and
            // recursing.
            if ((object)pT1 == null) return ((object)pT2 == null);
            return pT1.Equals(pT2);
        }

        public static bool operator !=(Tiers pT1, Tiers pT2)
        {
            return !(pT1 == pT2);
        }

        public override bool Equals(object obj)
        {
            Tiers lTiers = obj as Tiers;
            // The as cast yields null for any type that is not Tiers, so such objects are never
            // equal.
            if ((object)lTiers == null) return false;
            return this.Equals(lTiers);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Unchecked lets Id * 397 wrap on overflow instead of throwing. For example, Id 2
                // with a null Nom hashes to 794.
                return (Id * 397) ^ (Nom != null ? Nom.GetHashCode() : 0);
            }
        }

        public bool Equals(Tiers pTiers)
        {
            if ((object)pTiers == null) return false;
            // ReferenceTechnique is not compared. String == compares text ordinally, and two nulls
            // count as equal.
            return (Id == pTiers.Id && Type == pTiers.Type && Nom == pTiers.Nom && ReferenceClient == pTiers.ReferenceClient &&
                Compte == pTiers.Compte && Iban == pTiers.Iban && Siren == pTiers.Siren && Telephone == pTiers.Telephone &&
                TvaIntracomm == pTiers.TvaIntracomm);
        }


        #endregion
    }
    #endregion
}
