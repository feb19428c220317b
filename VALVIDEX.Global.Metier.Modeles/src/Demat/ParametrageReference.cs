/*
 * Serializable per-reference settings for ExportEcritures, Visa and InvisibleSurComExpert. The
 * parameterless constructor sets Visa to true, leaves ExportEcritures and InvisibleSurComExpert
 * false, and leaves ReferenceTechnique null.
 */
using System;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.Demat
{
	[Serializable]
	public class ParametrageReference
	{
		public ReferenceTechnique ReferenceTechnique { get; set; }

		public Boolean ExportEcritures { get; set; }

		public Boolean Visa { get; set; }

		public Boolean InvisibleSurComExpert { get; set; }

		public ParametrageReference()
		{
			Visa = true;
			InvisibleSurComExpert = false;
		}

		public ParametrageReference(ReferenceTechnique pReferenceTechnique, Boolean pExportEcritures, Boolean pVisa, Boolean pInvisibleSurComExpert)
		{
			ReferenceTechnique = pReferenceTechnique;
			ExportEcritures = pExportEcritures;
			Visa = pVisa;
			InvisibleSurComExpert = pInvisibleSurComExpert;
		}
	}
}
