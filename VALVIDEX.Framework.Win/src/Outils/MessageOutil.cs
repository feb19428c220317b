/*
 * Shows modal Windows Forms message boxes for questions, errors, warnings and information, and
 * turns the user's answer into a bool where there is one. Overloads funnel into a few core
 * methods. The formatting overloads run string.Format on the message with their arguments, then
 * call the overload that takes finished text. Overloads without a title use "Question", and those
 * without a default button use the first button. The class keeps no state, and each call blocks
 * until the user closes the box.
 */
namespace VALVIDEX.Framework.Win.Outils
{
    using System.Text;
    using System.Windows.Forms;
    using VALVIDEX.Framework.Supervision.Exceptions;

    public static class MessageOutil
    {
        /// <summary>
        /// This is the three-choice core, and the other five overloads with this name end here. Yes
        /// gives true and No gives false. A bool has no third value, so any other answer is
        /// reported through an exception instead of a return.
        /// </summary>
        public static bool VALVIDEXQuestionOuiNonAnnuler(string pMessage, string pTitre, MessageBoxDefaultButton pBoutonParDefaut)
        {
            switch (MessageBox.Show(pMessage, pTitre, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, pBoutonParDefaut))
            {
                case DialogResult.Yes:
                    return true;
                case DialogResult.No:
                    return false;
                default:
                    // Any result other than Yes or No ends up here, including Cancel and closing
                    // the box with Escape or the close button. Callers must catch
                    // VALVIDEXAnnulerException to treat this as an abort.
                    throw new VALVIDEXAnnulerException();
            }
        }

        /// <summary>
        /// string.Format throws FormatException when a placeholder index has no matching argument,
        /// for example "{1}" with a single argument. Literal braces in pMessage must be doubled.
        /// </summary>
        public static bool VALVIDEXQuestionOuiNonAnnuler(string pMessage, string pTitre, MessageBoxDefaultButton pBoutonParDefaut, params object[] pArgs)
        {
            return VALVIDEXQuestionOuiNonAnnuler(string.Format(pMessage, pArgs), pTitre, pBoutonParDefaut);
        }

        /// <summary>
        /// Button1 is Yes in a YesNoCancel box, so pressing Enter at once answers Yes.
        /// </summary>
        public static bool VALVIDEXQuestionOuiNonAnnuler(string pMessage, string pTitre)
        {
            return VALVIDEXQuestionOuiNonAnnuler(pMessage, pTitre, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// A call with one string after the message binds to the title overload above, not this
        /// one. In VALVIDEXQuestionOuiNonAnnuler("Supprimer {0} ?", nom), nom becomes the title and
        /// {0} stays unreplaced.
        /// </summary>
        public static bool VALVIDEXQuestionOuiNonAnnuler(string pMessage, string pTitre, params object[] pArgs)
        {
            return VALVIDEXQuestionOuiNonAnnuler(string.Format(pMessage, pArgs), pTitre, MessageBoxDefaultButton.Button1);
        }

        public static bool VALVIDEXQuestionOuiNonAnnuler(string pMessage)
        {
            return VALVIDEXQuestionOuiNonAnnuler(pMessage, "Question", MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// A single string after the message binds to the (message, title) overload instead. A
        /// non-string argument comes here, so VALVIDEXQuestionOuiNonAnnuler("{0} lignes ?", 3)
        /// shows "3 lignes ?" under the title "Question".
        /// </summary>
        public static bool VALVIDEXQuestionOuiNonAnnuler(string pMessage, params object[] pArgs)
        {
            return VALVIDEXQuestionOuiNonAnnuler(string.Format(pMessage, pArgs), "Question", MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// This is the two-choice core, and no exception is ever thrown. Any result other than Yes
        /// returns false.
        /// </summary>
        public static bool VALVIDEXQuestion(string pMessage, string pTitre, MessageBoxDefaultButton pBoutonParDefaut)
        {
            DialogResult result = MessageBox.Show(pMessage, pTitre, MessageBoxButtons.YesNo, MessageBoxIcon.Question, pBoutonParDefaut);
            return (result == DialogResult.Yes);
        }
        
        /// <summary>
        /// This is the only overload where the caller picks the icon, and no formatting overload
        /// leads to it.
        /// </summary>
        public static bool VALVIDEXQuestion(string pMessage, string pTitre, MessageBoxDefaultButton pBoutonParDefaut, MessageBoxIcon pIcone)
        {
            DialogResult result = MessageBox.Show(pMessage, pTitre, MessageBoxButtons.YesNo, pIcone, pBoutonParDefaut);
            return (result == DialogResult.Yes);
        }

        public static bool VALVIDEXQuestion(string pMessage, string pTitre, MessageBoxDefaultButton pBoutonParDefaut, params object[] pArgs)
        {
            return VALVIDEXQuestion(string.Format(pMessage, pArgs), pTitre, pBoutonParDefaut);
        }

        public static bool VALVIDEXQuestion(string pMessage, string pTitre)
        {
            return VALVIDEXQuestion(pMessage, pTitre, MessageBoxDefaultButton.Button1);
        }

        public static bool VALVIDEXQuestion(string pMessage, string pTitre, params object[] pArgs)
        {
            return VALVIDEXQuestion(string.Format(pMessage, pArgs), pTitre, MessageBoxDefaultButton.Button1);
        }

        public static bool VALVIDEXQuestion(string pMessage)
        {
            return VALVIDEXQuestion(pMessage, "Question", MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The same binding rule applies here: a lone string argument is taken as the title by the
        /// (message, title) overload, while other argument types come here and are formatted into
        /// the message.
        /// </summary>
        public static bool VALVIDEXQuestion(string pMessage, params object[] pArgs)
        {
            return VALVIDEXQuestion(string.Format(pMessage, pArgs), "Question", MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The Hand icon shows the error symbol. With pMessageAbandon set, two line breaks and the
        /// abort note are added, so "Fichier absent" is shown as "Fichier absent\n\nAbandon de
        /// l'opération.".
        /// </summary>
        public static void VALVIDEXErreur(string pMessage, bool pMessageAbandon)
        {
            StringBuilder lMessageBoxTexte = new StringBuilder();
            lMessageBoxTexte.Append(pMessage);
            if (pMessageAbandon)
            {
                lMessageBoxTexte.Append("\n\nAbandon de l'opération.");
            }
            MessageBox.Show(lMessageBoxTexte.ToString(), "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// The short form always adds the abort note.
        /// </summary>
        public static void VALVIDEXErreur(string pMessage)
        {
            VALVIDEXErreur(pMessage, true);
        }

        /// <summary>
        /// This repeats the first error overload but formats the message first. string.Format runs
        /// even when pArgs is empty, so literal braces in pMessage must be doubled.
        /// </summary>
        public static void VALVIDEXErreur(string pMessage, bool pMessageAbandon, params object[] pArgs)
        {
            StringBuilder lMessageBoxTexte = new StringBuilder();
            lMessageBoxTexte.Append(string.Format(pMessage, pArgs));
            if (pMessageAbandon)
            {
                lMessageBoxTexte.Append("\n\nAbandon de l'opération.");
            }
            MessageBox.Show(lMessageBoxTexte.ToString(), "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Like the short form, this turns the abort note on. VALVIDEXErreur(msg, false) binds to
        /// the bool overload, not here.
        /// </summary>
        public static void VALVIDEXErreur(string pMessage, params object[] pArgs)
        {
            VALVIDEXErreur(pMessage, true, pArgs);
        }

        /// <summary>
        /// This only shows a warning with the Exclamation icon and an OK button, and nothing is
        /// returned.
        /// </summary>
        public static void VALVIDEXAttention(string pMessage)
        {
            MessageBox.Show(pMessage, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static void VALVIDEXAttention(string pMessage, params object[] pArgs)
        {
            MessageBox.Show(string.Format(pMessage, pArgs), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// The Asterisk icon shows the information symbol, and the message is displayed as given
        /// with nothing returned.
        /// </summary>
        public static void VALVIDEXInformation(string pMessage)
        {
            MessageBox.Show(pMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void VALVIDEXInformation(string pMessage, params object[] pArgs)
        {
            MessageBox.Show(string.Format(pMessage, pArgs), "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
