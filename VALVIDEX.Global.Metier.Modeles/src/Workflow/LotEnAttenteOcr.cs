/*
 * Lot waiting for OCR, with an identifier, an order and an in-progress flag. Its status is fixed:
 * reading it always returns EnAttenteOCR, and any assignment throws.
 */
using System;
using VALVIDEX.Global.Metier.Modeles.Ged;

namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    [Serializable]
    public class LotEnAttenteOcr : LotDeBase
    {
        #region Champs

        private int _id;
        private int _ordre;

        private bool _estEnCoursOcr;
        #endregion

        #region Constructeurs

        public LotEnAttenteOcr()
        {

        }

        /// <summary>
        /// The only way to set EnCoursOCR, whose setter is private. The parameterless constructor
        /// leaves it false, with identifier and order at 0.
        /// </summary>
        public LotEnAttenteOcr(bool pEnCourOcr)
        {
            _estEnCoursOcr = pEnCourOcr;
        }

        #endregion

        #region Propriétés

        public int Identifiant
        {
            get { return _id; }
            set { _id = value; }
        }

        public int Ordre
        {
            get { return _ordre; }
            set { _ordre = value; }
        }

        public bool EnCoursOCR
        {
            get { return _estEnCoursOcr; }
            private set { _estEnCoursOcr = value; }
        }

        public override WFDocument.StatutValeur Statut
        {
            get
            {
                return WFDocument.StatutValeur.EnAttenteOCR;
            }
            set
            {
                throw new Exception("Opération impossible.");
            }
        }
        #endregion
    }
}
