/*
 * Drives the date, month-only date, amount and currency input controls without showing a form.
 * Small subclasses raise their protected leave, lost-focus and key-down handlers directly. Date
 * checks go through Saisir, which fills the child text zones and answers the message box raised on
 * leaving. Each test then reads back the control's parsed value.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Composants;
using Xunit;

namespace VALVIDEX.Tests.Win
{
    /// <summary>
    /// Joins the shared xUnit collection so these tests never run in parallel with other window
    /// tests.
    /// </summary>
    [Collection("Fenetres")]
    public class SaisiesTests
    {
        /// <summary>
        /// Saisit jour, mois et année dans les zones du contrôle puis le quitte (contrôle de la date).
        /// </summary>
        private static string Saisir(VALVIDEXDate pDate, string pJour, string pMois, string pAnnee, Action pQuitter)
        {
            // Zones dans l'ordre d'ajout : année, "/", mois, "/", jour.
            if (pJour != null) pDate.Controls[4].Text = pJour;
            pDate.Controls[2].Text = pMois;
            pDate.Controls[0].Text = pAnnee;
            // Leaves the control through Repondre, which answers OK to a modal box; the tests read
            // its result as the message shown, null when the entry is accepted.
            return BoiteModale.Repondre(pQuitter, DialogResult.OK);
        }

        private class DateTest : VALVIDEXDate
        {
            public void Quitter() { OnLeave(EventArgs.Empty); }
        }

        private class DateSansJourTest : VALVIDEXDateSansJour
        {
            public void Quitter() { OnLeave(EventArgs.Empty); }
        }

        private class MontantTest : VALVIDEXMontant
        {
            /// <summary>
            /// Puts the caret after the existing text before sending the key, so the control judges
            /// the key as typed at the end; returns false when the control suppresses it.
            /// </summary>
            public bool Taper(string pTexte, Keys pTouche)
            {
                Text = pTexte;
                SelectionStart = pTexte.Length;
                KeyEventArgs e = new KeyEventArgs(pTouche);
                OnKeyDown(e);
                return !e.SuppressKeyPress;
            }

            public void Quitter() { OnLostFocus(EventArgs.Empty); }
        }

        [Fact]
        public void VALVIDEXDate_AccepteUneDateValideEtRefuseLe31Fevrier()
        {
            DateTest date = new DateTest();

            Assert.Null(Saisir(date, "14", "07", "2024", date.Quitter));
            Assert.Equal(new DateTime(2024, 7, 14), date.Date);

            // 2024 is a leap year, but February still stops at 29, so day 31 is refused and Date
            // falls back to null.
            Assert.Equal("Date invalide", Saisir(date, "31", "02", "2024", date.Quitter));
            Assert.Null(date.Date);
        }

        [Fact]
        public void VALVIDEXDateSansJour_AccepteUnMoisValideEtRefuseLeMois13()
        {
            DateSansJourTest date = new DateSansJourTest();

            Assert.Null(Saisir(date, null, "03", "2024", date.Quitter));
            // A month-only entry is stored as the first day of that month.
            Assert.Equal(new DateTime(2024, 3, 1), date.Date);

            Assert.NotNull(Saisir(date, null, "13", "2024", date.Quitter));
            Assert.Null(date.Date);
        }

        [Fact]
        public void VALVIDEXMontant_AccepteDeuxDecimalesEtRefuseLaTroisieme()
        {
            MontantTest montant = new MontantTest();

            Assert.True(montant.Taper("12.3", Keys.D4));
            Assert.False(montant.Taper("12.34", Keys.D5));

            // Quitté sous une culture au point décimal, le montant garde sa valeur ; sans décimale, zéro reste 0.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The en-US culture makes the point the decimal separator, so "12.5" is parsed as
                // 12.5; the finally block restores the thread culture for the other tests.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                montant.Text = "12.5";
                montant.Quitter();
                Assert.Equal(12.5m, montant.Valeur);

                montant.TypeMontant = VALVIDEXMontant.TypeMontantValeur.SansDecimal;
                montant.Text = "0";
                montant.Quitter();
                Assert.Equal(0m, montant.Valeur);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void VALVIDEXDevise_SelectionneUnCodeIsoConnuEtIgnoreUnInconnu()
        {
            VALVIDEXDevise devise = new VALVIDEXDevise();

            devise.Text = "EUR";
            // ZZZ matches no known currency, so the control keeps EUR and its selected currency.
            devise.Text = "ZZZ";

            Assert.Equal("EUR", devise.Text);
            Assert.Equal("Euro", devise.DeviseSelectionnee.NomDevise);
        }
    }
}
