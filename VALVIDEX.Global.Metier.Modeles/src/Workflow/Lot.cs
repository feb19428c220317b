/*
 * Concrete lot whose status can be set freely and starts at Inconnu, with a flag telling whether
 * OCR has finished. Nature, count and period keep the LotDeBase defaults.
 */
using System;
using VALVIDEX.Global.Metier.Modeles.Ged;

namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    [Serializable]
    public class Lot : LotDeBase
    {
        private WFDocument.StatutValeur _statut;
        private bool _estOcrTermine;

        public Lot()
        {
            _statut = WFDocument.StatutValeur.Inconnu;
            _estOcrTermine = false;
        }

        public override WFDocument.StatutValeur Statut
        {
            get { return _statut; }
            set { _statut = value; }
        }

        public bool OcrTermine
        {
            get { return _estOcrTermine; }
            set { _estOcrTermine = value; }
        }
    }
}
