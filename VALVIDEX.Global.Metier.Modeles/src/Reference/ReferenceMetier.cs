/*
 * Wraps a business reference name in a serializable struct, with Nom written as the XML attribute
 * "Nom" and returned by ToString. Acting as its own comparer, it treats two references as equal
 * when their names compare equal, culture- and case-sensitively, two null names included.
 */
using System;
using Xml = System.Xml.Serialization;
using System.Collections.Generic;

namespace VALVIDEX.Global.Metier.Modeles.Reference
{
    [Serializable()]
    public struct ReferenceMetier : IEqualityComparer<ReferenceMetier>
    {
        [Xml.XmlAttribute(AttributeName = "Nom")]
        public string Nom;

        public ReferenceMetier(string pNom)
        {
            Nom = pNom;
        }

        public override string ToString()
        {
            return Nom;
        }

        #region IEqualityComparer Members

        public bool Equals(ReferenceMetier pReference1, ReferenceMetier pReference2)
        {
            return String.Compare(pReference1.Nom, pReference2.Nom) == 0;
        }

        public int GetHashCode(ReferenceMetier obj)
        {
            return obj.GetHashCode();
        }

        #endregion
    }
}
