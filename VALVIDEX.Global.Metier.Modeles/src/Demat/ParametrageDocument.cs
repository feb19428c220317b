/*
 * Serializable settings for one document: GED nature, internal or external handling, OCR flag and
 * technical reference string, each a plain field behind its property. The three-argument
 * constructor leaves ReferenceTechnique null, and the parameterless one leaves every setting at
 * its default, with Ocr false.
 */
using System;
using VALVIDEX.Global.Metier.Modeles.Ged;


namespace VALVIDEX.Global.Metier.Modeles.Demat
{
	[Serializable]
	public class ParametrageDocument
	{
		private NatureDocumentGedValeur _nature;
		private InterneExterneValeur _traitePar;
		private Boolean _estOcr;
		private String _referenceTechnique;

		public NatureDocumentGedValeur Nature
		{
			get { return _nature; }
			set { _nature = value; }
		}

		public InterneExterneValeur TraitePar
		{
			get { return _traitePar; }
			set { _traitePar = value; }
		}

		public Boolean Ocr
		{
			get { return _estOcr; }
			set { _estOcr = value; }
		}

		public String ReferenceTechnique
		{
			get { return _referenceTechnique; }
			set { _referenceTechnique = value; }
		}

		public ParametrageDocument(NatureDocumentGedValeur pNature, InterneExterneValeur pTraitePar, Boolean pOcr)
		{
			Nature = pNature;
			TraitePar = pTraitePar;
			Ocr = pOcr;
		}

		public ParametrageDocument(String pReferenceTechnique, NatureDocumentGedValeur pNature, InterneExterneValeur pTraitePar, Boolean pOcr)
		{
			ReferenceTechnique = pReferenceTechnique;
			Nature = pNature;
			TraitePar = pTraitePar;
			Ocr = pOcr;
		}

		public ParametrageDocument()
		{
		}
	}
}
