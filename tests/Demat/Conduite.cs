using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VALVIDEX.Tests.Ihm;

namespace VALVIDEX.Tests.Demat
{
    /// <summary>
    /// Conduit les fenêtres modales qu'ouvre une action sur le fil du test : un timer applique chaque étape, dans
    /// l'ordre, à la dernière fenêtre modale de ce fil quand elle est du type attendu. Les boîtes d'erreur (de ce fil ou
    /// d'un autre) sont fermées à mesure : sous Xvfb, la visionneuse y signale ce qu'elle ne peut pas disposer.
    /// Passé le délai, les fenêtres restantes sont fermées pour que le test échoue sans bloquer.
    /// </summary>
    internal sealed class Conduite
    {
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> _etapes = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private readonly List<Form> _enCours = new List<Form>();
        private readonly HashSet<Form> _erreursFermees = new HashSet<Form>();

        /// <summary>Textes des boîtes de message du fil du test auxquelles une étape a répondu.</summary>
        public List<string> Messages { get; } = new List<string>();

        /// <summary>Textes des boîtes d'erreur du fil du test, fermées à mesure.</summary>
        public List<string> Erreurs { get; } = new List<string>();

        public Conduite Sur<T>(Action<T> pTraitement) where T : Form
        {
            _etapes.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => pTraitement((T)f)));
            return this;
        }

        /// <summary>Répond à la boîte de message suivante du fil du test en gardant son texte.</summary>
        public Conduite SurMessage(DialogResult pReponse = DialogResult.OK)
        {
            _etapes.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(EstMessage, f =>
            {
                Messages.Add(Texte(f));
                Repondre(f, pReponse);
            }));
            return this;
        }

        private static bool EstMessage(Form pFenetre)
        {
            return pFenetre.GetType().Name == "MessageBoxForm";
        }

        private static string Texte(Form pFenetre)
        {
            return (string)pFenetre.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pFenetre);
        }

        private static bool EstErreur(Form pFenetre)
        {
            return EstMessage(pFenetre) && (pFenetre.InvokeRequired || pFenetre.Text == "Erreur");
        }

        private static void Repondre(Form pFenetre, DialogResult pReponse)
        {
            pFenetre.BeginInvoke((MethodInvoker)(() => pFenetre.DialogResult = pReponse));
        }

        /// <summary>Lance l'action et rend le nombre d'étapes restées sans fenêtre.</summary>
        public int Executer(Action pAction)
        {
            Pilote.LierLeContexteAuFil();
            SynchronizationContext contexte = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            DateTime limite = DateTime.Now.AddSeconds(60);
            try
            {
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        Form[] ouvertes = Application.OpenForms.Cast<Form>().ToArray();
                        foreach (Form erreur in ouvertes.Where(f => EstErreur(f) && _erreursFermees.Add(f)))
                        {
                            if (!erreur.InvokeRequired)
                                Erreurs.Add(Texte(erreur));
                            Repondre(erreur, DialogResult.OK);
                        }
                        Form[] modales = ouvertes.Where(f => !f.InvokeRequired && f.Modal && f.Visible && !EstErreur(f)).ToArray();
                        if (DateTime.Now > limite)
                        {
                            foreach (Form f in modales)
                                Repondre(f, DialogResult.Cancel);
                            return;
                        }
                        Form fenetre = modales.LastOrDefault();
                        if (fenetre == null || _etapes.Count == 0 || _enCours.Contains(fenetre) || !_etapes.Peek().Key(fenetre))
                            return;
                        Action<Form> traitement = _etapes.Dequeue().Value;
                        _enCours.Add(fenetre);
                        // Hors du Tick : Mono ne relance pas un timer dont le Tick est en cours, et l'étape peut
                        // ouvrir une autre fenêtre modale.
                        fenetre.BeginInvoke((MethodInvoker)(() =>
                        {
                            try
                            {
                                traitement(fenetre);
                            }
                            finally
                            {
                                _enCours.Remove(fenetre);
                            }
                        }));
                    };
                    timer.Start();
                    pAction();
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(contexte);
            }
            return _etapes.Count;
        }

        /// <summary>Champ privé d'un objet.</summary>
        public static T Champ<T>(object pObjet, string pNom)
        {
            return (T)pObjet.GetType().GetField(pNom, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pObjet);
        }

        /// <summary>Appelle la méthode privée d'un objet.</summary>
        public static object Appeler(object pObjet, string pNom, params object[] pArguments)
        {
            return pObjet.GetType().GetMethod(pNom, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pObjet, pArguments);
        }
    }
}
