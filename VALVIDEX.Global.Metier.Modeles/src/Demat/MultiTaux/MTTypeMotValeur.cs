/*
 * Lists the kinds of word returned to the borne for multi-rate documents. The hundreds digit gives
 * the family: 1 for rate, 2 for VAT, 3 for net amount. The last digit gives the rate slot from 1
 * to 4, so TVA3 is 203. The 100x values are totals, and INCONNU 0 is the default.
 */
using System;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Modeles.Demat.MultiTaux
{
    /// <summary>
    /// Type du mot retourné à la borne.
    /// </summary>
    public enum MTTypeMotValeur
    {
        INCONNU = 0,

        TX1 = 101,
        TX2 = 102,
        TX3 = 103,
        TX4 = 104,

        TVA1 = 201,
        TVA2 = 202,
        TVA3 = 203,
        TVA4 = 204,

        HT1 = 301,
        HT2 = 302,
        HT3 = 303,
        HT4 = 304,
        
        TT_TVA = 1002,
        TT_HT = 1003,
        TT_TTC = 1004
    }
}
