/*
 * Checks the common model value types. For Montant it covers arithmetic and the handling of an
 * empty operand, and for currencies it covers lookup by ISO or integer code. IBAN, RIB, SIREN,
 * SIRET and VAT numbers are each checked valid and again with one check character changed.
 */
using System;
using VALVIDEX.Framework.Commun.Modeles;
using Xunit;

namespace VALVIDEX.Tests.Framework
{
    public class ModelesTests
    {
        [Fact]
        public void Montant_Arithmetique()
        {
            // (10.5 + 2) * 2 / 5 - 1 becomes 12.5 * 2 / 5 - 1, then 25 / 5 - 1, giving 4.
            Montant resultat = (new Montant(10.5m) + new Montant(2)) * new Montant(2) / new Montant(5) - new Montant(1);

            Assert.False(resultat.EstNul);
            Assert.Equal(4m, resultat.Valeur);
        }

        [Fact]
        public void Montant_OperandeNul_EstIgnore()
        {
            Montant nul = new Montant();

            // An empty Montant acts as zero in addition and subtraction, giving 5 and -5. Dividing
            // it leaves it empty, as does adding two empty values.
            Assert.Equal(5m, (nul + new Montant(5)).Valeur);
            Assert.Equal(-5m, (nul - new Montant(5)).Valeur);
            Assert.True((nul / new Montant(5)).EstNul);
            Assert.True((nul + nul).EstNul);
        }

        [Fact]
        public void Devise_CodeIsoEtCodeEntier()
        {
            Devise euro = new Devise("EUR");

            Assert.Equal(5395781, euro.CodeDevise);
            Assert.Equal("FRF", new Devise(-4608582).Iso);
            Assert.Equal(6.55957, new Devise("FRF").TauxDevise);
            Assert.Equal(euro, Devise.DonnerDevise("EUR"));
            Assert.Throws<ArgumentException>(() => new Devise("XYZ"));
        }

        [Fact]
        public void IBAN_Et_RIB_ValidesEtInvalides()
        {
            // Only the IBAN check digits differ between these two cases, just as only the RIB key
            // differs below.
            Assert.True(IBAN.VerifierIBAN("FR", "76", "30006000011234567890189"));
            Assert.False(IBAN.VerifierIBAN("FR", "77", "30006000011234567890189"));
            Assert.True(new RIB("30006", "00001", "12345678901", "89").EstValide);
            Assert.False(new RIB("30006", "00001", "12345678901", "88").EstValide);
        }

        [Fact]
        public void SIREN_SIRET_TVA_ValidesEtInvalides()
        {
            Assert.True(new SIREN("443061841").EstValide);
            Assert.False(new SIREN("443061842").EstValide);
            Assert.True(new SIRET("44306184100047").EstValide);
            Assert.False(new SIRET("44306184100048").EstValide);
            Assert.True(new TVAIntraCommunautaire("FR64443061841").EstValide);
            Assert.False(new TVAIntraCommunautaire("FR65443061841").EstValide);
            Assert.True(TVAIntraCommunautaire.VerifierTVAIntraCom("DE123456789"));
            Assert.False(TVAIntraCommunautaire.VerifierTVAIntraCom("DE12345678X"));
        }
    }
}
