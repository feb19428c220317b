/*
 * Models one entry read from a statement page. It holds booking and value dates split into day,
 * month and year, a label, optional debit and credit amounts, the page number, and the rectangle
 * and line range the entry covers on the page. A zero in a day, month or year field means that
 * part is unknown; the validity and emptiness properties test those zeros, and
 * ResultatLectureReleve later fills the missing years. AjouterPoint grows the rectangle and line
 * range as pieces of the entry are added.
 */
using System;
using System.Drawing;

namespace VALVIDEX.Global.Metier.Modeles.Demat
{
    #region Usings

    

    #endregion

[Serializable]
public class cEcriture
{
    #region Attributs

    private Point _debutEcriture;
    private Point _finEcriture;
    /// <summary>
    /// A value of 0 means no line has been recorded yet, and AjouterPoint treats it as unset.
    /// </summary>
    private int _nbLigneMin;
    private int _nbLigneMax;

    #endregion

    #region Proprietes

    public int DateImputation_Jour
    {
        get;
        set;
    }

    public int DateImputation_Mois
    {
        get;
        set;
    }

    public int DateImputation_Annee
    {
        get;
        set;
    }

    public int DateValeur_Jour
    {
        get;
        set;
    }

    public int DateValeur_Mois
    {
        get;
        set;
    }

    public int DateValeur_Annee
    {
        get;
        set;
    }

    public int NbLigneTotal
    {
        get { return _nbLigneMax - _nbLigneMin; }
    }

    public string Libelle
    {
        get;
        set;
    }

    public double? Debit
    {
        get;
        set;
    }

    public double? Credit
    {
        get;
        set;
    }

    public int NumeroPage
    {
        get;
        set;
    }

    public Point DebutEcriture
    {
        get { return _debutEcriture; }
    }

    public Point FinEcriture
    {
        get { return _finEcriture; }
    }

    public bool DateImputationEstValide
    {
        get { return GetDateImputationEstValide(); }
    }

    public bool DateImputationEstNulle
    {
        get { return GetDateImputationEstNulle(); }
    }

    public bool DateValeurEstValide
    {
        get { return GetDateValeurEstValide(); }
    }

    public bool DateValeurEstNulle
    {
        get { return GetDateValeurEstNulle(); }
    }

    public bool EstValide
    {
        get { return GetEcritureEstValide(); }
    }

    public bool EstVide
    {
        get { return GetEcritureEstVide(); }
    }
    #endregion

    #region Methodes Privees

    private bool GetDateImputationEstValide()
    {
        // A date counts as usable once day and month are set, even while the year is still 0,
        // which is the state the year computation looks for.
        return (DateImputation_Jour != 0 && DateImputation_Mois != 0);
    }

    private bool GetDateImputationEstNulle()
    {
        return (DateImputation_Jour == 0 && DateImputation_Mois == 0 && DateImputation_Annee == 0);
    }

    private bool GetDateValeurEstValide()
    {
        return (DateValeur_Jour != 0 && DateValeur_Mois != 0);
    }

    private bool GetDateValeurEstNulle()
    {
        return (DateValeur_Jour == 0 && DateValeur_Mois == 0 && DateValeur_Annee == 0);
    }

    /// <summary>
    /// Valid needs a booking day and month, at least one of Debit or Credit, and a non-empty label;
    /// the value date is not checked.
    /// </summary>
    private bool GetEcritureEstValide()
    {
        if (DateImputation_Jour != 0 && DateImputation_Mois != 0)
        {
            if ((Debit != null || Credit != null) && (!String.IsNullOrEmpty(Libelle)))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Empty only when both dates are all zeros, the label is null or empty, and both amounts are
    /// null.
    /// </summary>
    private bool GetEcritureEstVide()
    {
        if (GetDateImputationEstNulle() && GetDateValeurEstNulle() && String.IsNullOrEmpty(Libelle) && Debit == null && Credit == null)
        {
            return true;
        }

        return false;
    }

    #endregion

    #region Constructeurs

    /// <summary>
    /// Starts with every date part at 0, an empty label, no amounts and empty corner points, so a
    /// new entry reports EstVide until it is filled.
    /// </summary>
    public cEcriture(int pNumeroPage)
    {
        DateImputation_Jour = DateImputation_Mois = DateImputation_Annee = 0;
        DateValeur_Jour = DateValeur_Mois = DateValeur_Annee = 0;
        Libelle = String.Empty;
        Debit = Credit = null;
        NumeroPage = pNumeroPage;
        _debutEcriture = Point.Empty;
        _finEcriture = Point.Empty;
    }

    public cEcriture(int pDateImput_Jour, int pDateImput_Mois, int pDateImput_Annee, string pLibelle, double? pDebit, double? pCredit, int pDateValeur_Jour,
        int pDateValeur_Mois, int pDateValeur_Annee, int pPositionXDeb, int pPositionYDeb, int pPositionXFin, int pPositionYFin, int pNumeroPage)
    {
        DateImputation_Jour = pDateImput_Jour;
        DateImputation_Mois = pDateImput_Mois;
        DateImputation_Annee = pDateImput_Annee;
        DateValeur_Jour = pDateValeur_Jour;
        DateValeur_Mois = pDateValeur_Mois;
        DateValeur_Annee = pDateValeur_Annee;
        Libelle = pLibelle;
        Debit = pDebit;
        Credit = pCredit;
        NumeroPage = pNumeroPage;
        _debutEcriture = new Point(pPositionXDeb, pPositionYDeb);
        _finEcriture = new Point(pPositionXFin, pPositionYFin);
    }

    #endregion

    #region Methodes Publiques

    /// <summary>
    /// Copies all visible data, including the corners, but not the line range, which keeps this
    /// entry's own values.
    /// </summary>
    public void Copy(cEcriture pEcritureACopier)
    {
        DateImputation_Jour = pEcritureACopier.DateImputation_Jour;
        DateImputation_Mois = pEcritureACopier.DateImputation_Mois;
        DateImputation_Annee = pEcritureACopier.DateImputation_Annee;
        DateValeur_Jour = pEcritureACopier.DateValeur_Jour;
        DateValeur_Mois = pEcritureACopier.DateValeur_Mois;
        DateValeur_Annee = pEcritureACopier.DateValeur_Annee;
        Libelle = pEcritureACopier.Libelle;
        Debit = pEcritureACopier.Debit;
        Credit = pEcritureACopier.Credit;
        NumeroPage = pEcritureACopier.NumeroPage;
        _debutEcriture = pEcritureACopier.DebutEcriture;
        _finEcriture = pEcritureACopier.FinEcriture;
    }

    /// <summary>
    /// Widens the line range and the rectangle to include a new piece. The rectangle counts as
    /// unset while both corners equal Point.Empty, so the first piece sets it outright; later
    /// pieces take the minimum start and the maximum end. Example: the box (10,20)-(100,30) plus
    /// the piece (5,25)-(90,40) becomes (5,20)-(100,40).
    /// </summary>
    public void AjouterPoint(Point pPointDebut, Point pPointFin, int pNumeroLigne)
    {
        if (_nbLigneMin == 0 || pNumeroLigne < _nbLigneMin)
        {
            _nbLigneMin = pNumeroLigne;
        }

        if (_nbLigneMax == 0 || pNumeroLigne > _nbLigneMax)
        {
            _nbLigneMax = pNumeroLigne;
        }

        if (DebutEcriture.IsEmpty && FinEcriture.IsEmpty)
        {
            _debutEcriture = new Point(pPointDebut.X, pPointDebut.Y);
            _finEcriture = new Point(pPointFin.X, pPointFin.Y);
        }
        else
        {
            // Assigning X and Y in place works because these are fields; through the read-only
            // properties the Point would be a copy.
            _debutEcriture.X = Math.Min(_debutEcriture.X, pPointDebut.X);
            _debutEcriture.Y = Math.Min(_debutEcriture.Y, pPointDebut.Y);

            _finEcriture.X = Math.Max(_finEcriture.X, pPointFin.X);
            _finEcriture.Y = Math.Max(_finEcriture.Y, pPointFin.Y);
        }
    }

    #endregion
}
}
