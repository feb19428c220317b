using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VALVIDEX.Tests.Ihm;

namespace VALVIDEX.Tests.Win
{
    /// <summary>
    /// Répond à la fenêtre modale qu'ouvre une action, sans bloquer le test : un timer de la boucle
    /// modale lit le message de la fenêtre puis la ferme avec la réponse donnée.
    /// </summary>
    internal static class BoiteModale
    {
        public static string Repondre(Action pAction, DialogResult pReponse)
        {
            Pilote.LierLeContexteAuFil();
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            string message = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form fenetre = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (fenetre == null) return;
                    timer.Stop();
                    // La MessageBox de Mono garde son texte dans un champ privé.
                    FieldInfo texte = fenetre.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    message = texte != null ? (string)texte.GetValue(fenetre) : fenetre.Controls["lblMessage"].Text;
                    fenetre.DialogResult = pReponse;
                };
                timer.Start();
                pAction();
            }
            return message;
        }
    }
}
