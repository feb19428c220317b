using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace VALVIDEX.Tests.Ihm
{
    /// <summary>
    /// Conduit les fenêtres modales qu'ouvre une action : un timer de la boucle modale applique chaque étape,
    /// dans l'ordre, à la dernière fenêtre modale ouverte quand elle est du type attendu. Passé le délai, les
    /// fenêtres restantes sont fermées pour que le test échoue sans bloquer.
    /// </summary>
    internal sealed class Pilote
    {
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> _etapes = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private readonly List<Form> _enCours = new List<Form>();

        /// <summary>Messages des boîtes de message fermées.</summary>
        public List<string> Messages { get; } = new List<string>();

        public Pilote Sur<T>(Action<T> pTraitement) where T : Form
        {
            _etapes.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => pTraitement((T)f)));
            return this;
        }

        /// <summary>Ferme la boîte de message suivante (elle peut venir du fil d'une Barre) en gardant son texte.</summary>
        public Pilote SurMessage()
        {
            _etapes.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                FieldInfo texte = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Messages.Add((string)texte.GetValue(f));
                f.DialogResult = DialogResult.OK;
            }));
            return this;
        }

        /// <summary>
        /// Sous Mono, WindowsFormsSynchronizationContext poste à un seul contrôle, fait par le premier fil qui a créé un
        /// contrôle : un fil de la visionneuse, par exemple, fini depuis. Avant de conduire des fenêtres, ce contrôle est
        /// refait sur le fil du test, où arrivent alors les fins de tâche (celles du BackgroundWorker d'une Barre), s'il
        /// n'y est pas déjà.
        /// </summary>
        public static void LierLeContexteAuFil()
        {
            FieldInfo champ = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
            Control actuel = (Control)champ.GetValue(null);
            if (actuel != null && actuel.IsHandleCreated && !actuel.InvokeRequired)
                return;
            Control controle = new Control();
            controle.CreateControl();
            champ.SetValue(null, controle);
        }

        /// <summary>Lance l'action et rend le nombre d'étapes restées sans fenêtre.</summary>
        public int Executer(Action pAction)
        {
            LierLeContexteAuFil();
            SynchronizationContext contexte = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            DateTime limite = DateTime.Now.AddSeconds(30);
            try
            {
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        Form[] modales = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray();
                        if (DateTime.Now > limite)
                        {
                            foreach (Form f in modales)
                                f.BeginInvoke((MethodInvoker)(() => f.DialogResult = DialogResult.Cancel));
                            return;
                        }
                        Form fenetre = modales.LastOrDefault();
                        lock (_enCours)
                        {
                            if (fenetre == null || _etapes.Count == 0 || _enCours.Contains(fenetre) || !_etapes.Peek().Key(fenetre))
                                return;
                            _enCours.Add(fenetre);
                        }
                        // Hors du Tick : Mono ne relance pas un timer dont le Tick ouvre une boucle modale.
                        Action<Form> traitement = _etapes.Dequeue().Value;
                        fenetre.BeginInvoke((MethodInvoker)(() =>
                        {
                            try
                            {
                                traitement(fenetre);
                            }
                            finally
                            {
                                lock (_enCours)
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

        /// <summary>Champ privé d'une fenêtre.</summary>
        public static T Champ<T>(object pObjet, string pNom)
        {
            return (T)pObjet.GetType().GetField(pNom, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pObjet);
        }

        /// <summary>Appelle le gestionnaire d'événement privé d'une fenêtre.</summary>
        public static void Evenement(object pObjet, string pNom)
        {
            pObjet.GetType().GetMethod(pNom, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pObjet, new object[] { pObjet, EventArgs.Empty });
        }
    }
}
