/*
 * Mail recipient data tied to a business reference and a technical reference; the only constructor
 * sets both references and passes the names to ClbMailInfos.
 */
using System;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.Collaboratif
{
	[Serializable]
	public class ClbMailInfos_Reference : ClbMailInfos
	{
		public ReferenceMetier ReferenceMetier { get; set; }

		public ReferenceTechnique ReferenceTechnique { get; set; }

		public ClbMailInfos_Reference(ReferenceMetier pReferenceMetier, ReferenceTechnique pReferenceTechnique, String pNom, String pPrenom)
			: base(pNom, pPrenom)
		{
			ReferenceMetier = pReferenceMetier;
			ReferenceTechnique = pReferenceTechnique;
		}
	}
}
