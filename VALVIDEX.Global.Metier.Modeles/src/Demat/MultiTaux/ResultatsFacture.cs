/*
 * Serializable result of a multi-rate analysis of one document: reference, document id, whether it
 * was computed, rate count, processing time and the MTFacture results. Both constructors start
 * with an empty ListeResultats; only the second sets Id and TempsTraitement, which otherwise stay
 * 0 and TimeSpan.Zero.
 */
using System;
using System.Collections.Generic;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.Demat.MultiTaux
{
	[Serializable]
	public class ResultatsFacture
	{
		public ReferenceTechnique ReferenceTechnique { get; set; }

		public String IdDocument { get; set; }

		public Boolean EstCalcule { get; set; }

		public Int32 NbTaux { get; set; }

		public TimeSpan TempsTraitement { get; set; }

		public List<MTFacture> ListeResultats { get; set; }

		public Int32 Id { get; set; }

		public ResultatsFacture(ReferenceTechnique pReferenceTechnique, String pIdDocument, Boolean pEstCalcule, Int32 pNbTaux)
		{
			ReferenceTechnique = pReferenceTechnique;
			IdDocument = pIdDocument;
			EstCalcule = pEstCalcule;
			NbTaux = pNbTaux;

			ListeResultats = new List<MTFacture>();
		}

		public ResultatsFacture(Int32 pId, ReferenceTechnique pReferenceTechnique, String pIdDocument, Boolean pEstCalcule, Int32 pNbTaux, TimeSpan pTempsTraitement)
		{
			Id = pId;
			ReferenceTechnique = pReferenceTechnique;
			IdDocument = pIdDocument;
			EstCalcule = pEstCalcule;
			NbTaux = pNbTaux;
			TempsTraitement = pTempsTraitement;

			ListeResultats = new List<MTFacture>();
		}
	}
}
