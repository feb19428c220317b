/*
 * Checks three message windows through BoiteModale.Repondre, which answers the modal window with a
 * chosen result and returns the text it showed. The first is an exception display that shows and
 * logs the inner cause. The second is a yes/no/cancel question that throws when cancelled. The
 * third is a two-button box that reports the chosen button.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;
using VALVIDEX.Framework.Win;
using VALVIDEX.Framework.Win.Outils;
using Xunit;

namespace VALVIDEX.Tests.Win
{
    [Collection("Fenetres")]
    public class MessagesTests
    {
        [Fact]
        public void AfficheException_Afficher_MontreEtJournaliseLesMessages()
        {
            // The GUID in the cause lets the log check find this run's entry and not an older one.
            string cause = "Cause " + Guid.NewGuid();
            Exception exception = new ApplicationException("Erreur durant la progression.", new IOException(cause));

            string message = BoiteModale.Repondre(() => AfficheException.Afficher(exception), DialogResult.OK);

            // The shown text is the outer message, a newline, then the inner exception's message.
            Assert.Equal("Erreur durant la progression.\n" + cause, message);
            Assert.Contains(cause, File.ReadAllText(Loggers.Default.Fichier));
        }

        [Fact]
        public void MessageOutil_QuestionAnnulee_MontreLeMessageEtLeveAnnulation()
        {
            // Assert.Throws runs inside the action, so the cancellation exception is checked on
            // the call that showed the box.
            string message = BoiteModale.Repondre(() =>
                Assert.Throws<VALVIDEXAnnulerException>(() => MessageOutil.VALVIDEXQuestionOuiNonAnnuler("Supprimer {0} ?", "Titre", MessageBoxDefaultButton.Button1, "doc.pdf")),
                DialogResult.Cancel);

            // "{0}" is replaced by the extra argument, as with string.Format.
            Assert.Equal("Supprimer doc.pdf ?", message);
        }

        [Fact]
        public void VALVIDEXMessageBox_Affiche_MontreLeMessageEtRendLePremierBouton()
        {
            // Starting from Bouton2 proves that Affiche really returned Bouton1.
            VALVIDEXMessageBox.BoutonValeur bouton = VALVIDEXMessageBox.BoutonValeur.Bouton2;

            // Answering Yes selects the first button, labelled "Compléter".
            string message = BoiteModale.Repondre(() => bouton = VALVIDEXMessageBox.Affiche("Numérisation", "Compléter le document ?", "Compléter", "Fin"), DialogResult.Yes);

            Assert.Equal("Compléter le document ?", message);
            Assert.Equal(VALVIDEXMessageBox.BoutonValeur.Bouton1, bouton);
        }
    }
}
