/*
 * Pairs a business reference with its technical reference; both are structs held by value, and the
 * empty constructor leaves each with a null Nom.
 */
using System;
using Xml = System.Xml.Serialization;

namespace VALVIDEX.Global.Metier.Modeles.Reference
{
    [Serializable()]
    public class PaireReference
    {
        public ReferenceMetier Metier { get; set; }
        public ReferenceTechnique Technique { get; set; }

        public PaireReference()
        {

        }

        public PaireReference(ReferenceMetier pReferenceMetier, ReferenceTechnique pReferenceTechnique)
        {
            this.Metier = pReferenceMetier;
            this.Technique = pReferenceTechnique;
        }
    }
}
