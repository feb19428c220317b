/*
 * Models one value read by OCR on a document page: its identifier, name, page, anchor text,
 * rectangles for anchor and value, and the owning profil. The value is kept as text and also in
 * optional date, decimal and invoice-type fields. When Valeur is empty, it is rebuilt from the
 * typed field that matches Identifiant. ValeurDecimal, ValeurDate and ValeurTypeFacture each
 * re-derive their typed value from Valeur or TexteAncre on every read, and keep the last stored
 * value when that fails. Reads therefore update the private fields as a side effect.
 */
using System;
using System.Drawing;

using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;

namespace VALVIDEX.Global.Metier.Modeles.OCR
{
    [Serializable]
    public class OcrIndex
    {
        private string _valeur;

        private Nullable<DateTime> _valeurDate;

        private Nullable<decimal> _valeurDecimal;

        private Nullable<OcrTypeFacture> _valeurTypeFacture;

        /// <summary>
        /// Anchor texts recognised as invoice or credit note, matched ignoring case by both Valeur
        /// and ValeurTypeFacture.
        /// </summary>
        private const string _cstFacture = "facture";

        private const string _cstAvoir = "avoir";

        public bool Geographique { get; set; }
        
        public OcrIndexDocumentValeur Identifiant { get; set; }

        public string Nom { get; set; }
        
        public int Page { get; set; }
        
        public string Valeur 
        {
            get
            {
                // The text is only rebuilt while it is empty; once set, later changes to the typed
                // fields no longer show through Valeur.
                if (String.IsNullOrEmpty(_valeur))
                {
                    switch (Identifiant)
                    {
                        case OcrIndexDocumentValeur.DATE_DOCUMENT:
                        case OcrIndexDocumentValeur.DATE_ECHEANCE:
                        case OcrIndexDocumentValeur.DATE_DEBUT_RELEVE:
                        case OcrIndexDocumentValeur.DATE_FIN_RELEVE:
                            {
                                if(_valeurDate.HasValue)
                                {
                                    // Formatted with the current culture's short date pattern, so
                                    // the text depends on the machine's regional settings.
                                    _valeur = _valeurDate.Value.ToShortDateString();
                                }
                                break;
                            }
                        case OcrIndexDocumentValeur.TOTAL_HT:
                        case OcrIndexDocumentValeur.TOTAL_TC:
                        case OcrIndexDocumentValeur.TOTAL_TVA:
                        case OcrIndexDocumentValeur.SOLDE_DEBUT:
                        case OcrIndexDocumentValeur.SOLDE_FIN:
                            {
                                if(_valeurDecimal.HasValue)
                                {
                                    // Uses the decimal's ToString under the current culture, e.g.
                                    // 12.5 becomes "12,5" under a French culture.
                                    _valeur = _valeurDecimal.ToString();
                                }
                                break;
                            }
                        case OcrIndexDocumentValeur.FACTURE_AVOIR:
                            {
                                // This branch only fills the invoice-type field from the anchor
                                // text and leaves _valeur untouched, so Valeur stays empty for
                                // this identifier.
                                if (String.Compare(_cstFacture, TexteAncre, true) == 0)
                                {
                                    _valeurTypeFacture = OcrTypeFacture.FACTURE;
                                }
                                else if (String.Compare(_cstAvoir, TexteAncre, true) == 0)
                                {
                                    _valeurTypeFacture = OcrTypeFacture.AVOIR;
                                }
                            }
                            break;
                    }
                }
                return _valeur;
            }
            set { _valeur = value; }
        }
        
        public string TexteAncre { get; set; }

        public Rectangle RectangleValeur { get; set; }

        public Rectangle RectangleAncre { get; set; }

        public Nullable<decimal> ValeurDecimal 
        {
            get
            {
                try 
                {
                    // Parsed afresh from Valeur on each read; Valeur may itself have just been
                    // built from the stored decimal.
                    this._valeurDecimal = StringOutil.ConvertirChaineDecimal(this.Valeur);
                }
                catch(Exception ex)
                {
                    // A conversion failure is logged and the previously stored decimal is returned
                    // unchanged.
                    Loggers.Default.Error("Ocrindex Decimal", ex); 
                }

                return this._valeurDecimal;
            }
            set { _valeurDecimal = value; }
        }

        public Nullable<DateTime> ValeurDate
        {
            get
            {
                DateTime lValeurDate;

                // TryParse uses the current culture. When Valeur is null, empty or unparsable, the
                // last stored date is kept, so "abc" returns whatever date was set before.
                if (DateTime.TryParse(this.Valeur, out lValeurDate))
                {
                    this._valeurDate = lValeurDate;
                }
               
                return this._valeurDate;
            }
            set { _valeurDate = value; }
        }

        public Nullable<OcrTypeFacture> ValeurTypeFacture
        {
            get
            {
                // TexteAncre "FACTURE" gives FACTURE and "Avoir" gives AVOIR, case ignored; any
                // other text, or an empty one, keeps the previously stored type.
                if (!String.IsNullOrEmpty(TexteAncre))
                {
                    if (String.Compare(_cstFacture, TexteAncre, true) == 0)
                    {
                        _valeurTypeFacture = OcrTypeFacture.FACTURE;
                    }
                    else if (String.Compare(_cstAvoir, TexteAncre, true) == 0)
                    {
                        _valeurTypeFacture = OcrTypeFacture.AVOIR;
                    }
                }
                return this._valeurTypeFacture;
            }
            set { _valeurTypeFacture = value; }
        }

        public int IdProfil { get; set; }

        public String Profil { get; set; }

        public int OrdreProfil { get; set; }

        public OcrIndex()
        { }

        public OcrIndex(bool pGeographique, OcrIndexDocumentValeur pIdentifiant, string pNom, int pPage, string pValeur, string pTexteAncre, Rectangle pRectangleValeur, Rectangle pRectangleAncre)
        {
            Geographique = pGeographique;
            Identifiant = pIdentifiant;
            Nom = pNom;
            Page = pPage;
            // pValeur must not be null, since Trim is called on it unguarded.
            Valeur = pValeur.Trim();
            TexteAncre = pTexteAncre;
            RectangleValeur = pRectangleValeur;
            RectangleAncre = pRectangleAncre;
            _valeurDate = default(Nullable<DateTime>);
            _valeurDecimal = default(Nullable<decimal>);
            // These two constructors set IdProfil to -1, while the parameterless one leaves it at
            // 0.
            IdProfil = -1;
        }

        public OcrIndex(bool pGeographique, OcrIndexDocumentValeur pIdentifiant, string pNom, int pPage, string pValeur, string pTexteAncre, Rectangle pRectangleValeur, Rectangle pRectangleAncre, string pProfil)
        {
            Geographique = pGeographique;
            Identifiant = pIdentifiant;
            Nom = pNom;
            Page = pPage;
            Valeur = pValeur.Trim();
            TexteAncre = pTexteAncre;
            RectangleValeur = pRectangleValeur;
            RectangleAncre = pRectangleAncre;
            _valeurDate = default(Nullable<DateTime>);
            _valeurDecimal = default(Nullable<decimal>);
            IdProfil = -1;
            Profil = pProfil;
        }
        

        /// <summary>
        /// The argument order puts the anchor rectangle before the value rectangle, the reverse of
        /// the other constructors; Geographique is not set and stays false.
        /// </summary>
        public OcrIndex(OcrIndexDocumentValeur pIdentifiant, string pNom, int pPage, string pValeur, Nullable<DateTime> pValeurDate, Nullable<decimal> pValeurNumerique, string pTexteAncre, Rectangle pRectangleAncre, Rectangle pRectangleValeur, String pProfil, int pIdProfil, int pOrdre)
        {
            Identifiant = pIdentifiant;
            Nom = pNom;
            Page = pPage;
            // Unlike the other constructors, this one tolerates a null or empty value and leaves
            // Valeur unset, so it can later be rebuilt from pValeurDate or pValeurNumerique.
            if (!String.IsNullOrEmpty(pValeur))
            {
                Valeur = pValeur.Trim();
            }
            TexteAncre = pTexteAncre;
            RectangleAncre = pRectangleAncre;
            RectangleValeur = pRectangleValeur;
            _valeurDate = pValeurDate;
            _valeurDecimal = pValeurNumerique;
            Profil = pProfil;
            IdProfil = pIdProfil;
            OrdreProfil = pOrdre;
        }
    }
}
