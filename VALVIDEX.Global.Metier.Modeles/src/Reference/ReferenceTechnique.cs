/*
 * Wraps a technical reference name in a serializable struct, with Nom written as the XML attribute
 * "Nom" and returned by ToString. Acting as its own comparer, it treats two references as equal
 * when their names compare equal, culture- and case-sensitively, two null names included.
 */
using System;
using System.Collections.Generic;
using Xml = System.Xml.Serialization;

namespace VALVIDEX.Global.Metier.Modeles.Reference
{
    [Serializable()]
    public struct ReferenceTechnique : IEqualityComparer<ReferenceTechnique>
    {
        [Xml.XmlAttribute(AttributeName = "Nom")]
        public string Nom;

        public ReferenceTechnique(string pNom)
        {
            Nom = pNom;
        }

        public override string ToString()
        {
            return Nom;
        }

        #region IEqualityComparer Members

        public bool Equals(ReferenceTechnique pReference1, ReferenceTechnique pReference2)
        {
            return String.Compare(pReference1.Nom, pReference2.Nom) == 0;
        }

        public int GetHashCode(ReferenceTechnique obj)
        {
            return obj.GetHashCode();
        }

        #endregion
    }
}
