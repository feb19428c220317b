/*
 * Serializable counters of transfers for one technical and one business reference, split into
 * simple, EC, CE and Ecriture transfer counts.
 */
using System;


namespace VALVIDEX.Global.Metier.Modeles.Collaboratif
{
	[Serializable]
	public class ClbCompteTransfert
	{
		public String ReferenceTechnique { get; set; }

		public String ReferenceMetier { get; set; }

		public Int32 NombreTransfertSimple { get; set; }

		public Int32 NombreTransfertEC { get; set; }

		public Int32 NombreTransfertCE { get; set; }

		public Int32 NombreTransfertEcriture { get; set; }

		public ClbCompteTransfert()
		{
		}
	}
}
