/*
 * Holds what was read from a statement: its list of entries, and the opening and closing balances
 * with the period they cover. Once the entries are filled in, CalculerAnneeDatesImputationEtValeur
 * gives each entry's booking and value dates the year they lack. It does this by testing the day
 * and month against the statement period and, failing that, against the current year. The period
 * dates must be set on InformationsComplementaires before that call for the period test to apply.
 */
using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;

namespace VALVIDEX.Global.Metier.Modeles.Demat
{
    #region Usings

    

    #endregion

[Serializable]
public class InformationsComplementairesReleve
{
    #region Attributs

    #endregion

    #region Proprietes

    public double? SoldeDebut
    {
        get;
        set;
    }

    public double? SoldeFin
    {
        get;
        set;
    }

    public DateTime? DateDebPeriode
    {
        get;
        set;
    }

    public DateTime? DateFinPeriode
    {
        get;
        set;
    }

    #endregion

    #region Constructeurs

    public InformationsComplementairesReleve()
    {
        try
        {
            // Both balances start at 0.0 rather than null; the period dates stay null.
            SoldeDebut = SoldeFin = 0.0;
        }
        catch (Exception e)
        {
            throw e;
        }
    }
    #endregion
}

[Serializable]
public class ResultatLectureReleve
{
    #region Attributs

    /// <summary>
    /// Created once in the constructor and exposed without a setter, so callers add entries to this
    /// same list rather than replace it.
    /// </summary>
    private List<cEcriture> _Ecritures;
    private InformationsComplementairesReleve _InformationsComplementaires;

    #endregion

    #region Proprietes

    public List<cEcriture> Ecritures
    {
        get { return _Ecritures; }
    }

    public InformationsComplementairesReleve InformationsComplementaires
    {
        get { return _InformationsComplementaires; }
    }

    #endregion

    #region Methodes Privees

    #endregion

    #region Constructeurs

    public ResultatLectureReleve()
    {
        try
        {
            _Ecritures = new List<cEcriture>();
            _InformationsComplementaires = new InformationsComplementairesReleve();
        }
        catch (Exception e)
        {
            throw e;
        }
    }
    #endregion

    #region Methodes Protegees

    /// <summary>
    /// Picks a year for a day and month, trying the start year of the period and then its end year,
    /// and keeps the first whose date lies within DateDebPeriode..DateFinPeriode inclusive.
    /// Example: for the period 2023-12-01 to 2024-01-31 and 15/01, 2023-01-15 falls outside but
    /// 2024-01-15 falls inside, so the result is 2024. With no match it falls back to the current
    /// year, and returns 0 when that day and month make no valid date in it, such as 29/02 in a
    /// non-leap year.
    /// </summary>
    private int CalculerAnneeValablePourLaPeriodeVisee(int pJour, int pMois)
    {
        int lPeriodeValable = 0;
        DateTime? lTestDateDebutEtFinPeriode;

        try
        {
            try
            {
                // A null DateDebPeriode or an impossible date such as 31/04 throws here and is
                // caught, leaving the test date null so this branch is skipped.
                lTestDateDebutEtFinPeriode = new DateTime(_InformationsComplementaires.DateDebPeriode.Value.Year, pMois, pJour);
            }
            catch
            {
                lTestDateDebutEtFinPeriode = null;
            }

            if (lTestDateDebutEtFinPeriode != null && lTestDateDebutEtFinPeriode >= _InformationsComplementaires.DateDebPeriode
                && lTestDateDebutEtFinPeriode <= _InformationsComplementaires.DateFinPeriode)
            {
                lPeriodeValable = lTestDateDebutEtFinPeriode.Value.Year;
            }
            else
            {
                lTestDateDebutEtFinPeriode = null;
                try
                {
                    lTestDateDebutEtFinPeriode = new DateTime(_InformationsComplementaires.DateFinPeriode.Value.Year, pMois, pJour);
                }
                catch
                {
                    lTestDateDebutEtFinPeriode = null;
                }

                if (lTestDateDebutEtFinPeriode != null && lTestDateDebutEtFinPeriode >= _InformationsComplementaires.DateDebPeriode
                    && lTestDateDebutEtFinPeriode <= _InformationsComplementaires.DateFinPeriode)
                {
                    lPeriodeValable = lTestDateDebutEtFinPeriode.Value.Year;
                }
            }

            //On teste maintenant les années civiles
            if (lPeriodeValable == 0)
            {
                lPeriodeValable = DateTime.Now.Year;
                try
                {
                    lTestDateDebutEtFinPeriode = new DateTime(lPeriodeValable, pMois, pJour);
                }
                catch
                {
                    lPeriodeValable = 0;
                }
            }
        }
        catch (Exception e)
        {
            lPeriodeValable = 0;
            throw e;
        }
        return lPeriodeValable;
    }

    #endregion

    #region Methodes Publiques

    /// <summary>
    /// Fills only years still at 0, and only for dates whose day and month are both set; a computed
    /// 0 leaves the year at 0. It never returns false: any exception is logged and rethrown wrapped
    /// in a VALVIDEXMetierException.
    /// </summary>
    public bool CalculerAnneeDatesImputationEtValeur()
    {
        bool CalculOK = true;
        try
        {
            foreach (cEcriture lEcriture in _Ecritures)
            {
                if (lEcriture.DateImputationEstValide && lEcriture.DateImputation_Annee == 0)
                {
                    lEcriture.DateImputation_Annee = CalculerAnneeValablePourLaPeriodeVisee(lEcriture.DateImputation_Jour, lEcriture.DateImputation_Mois);
                }

                if (lEcriture.DateValeurEstValide && lEcriture.DateValeur_Annee == 0)
                {
                    lEcriture.DateValeur_Annee = CalculerAnneeValablePourLaPeriodeVisee(lEcriture.DateValeur_Jour, lEcriture.DateValeur_Mois);
                }
            }
        }
        catch (Exception e)
        {
            CalculOK = false;

            Loggers.Default.Error(e, "ResultatLectureReleve.CalculerAnneeDatesImputationEtValeur()");
            throw new VALVIDEXMetierException("ResultatLectureReleve.CalculerAnneeDatesImputationEtValeur", e);
        }
        return CalculOK;
    }
    #endregion
}
}
