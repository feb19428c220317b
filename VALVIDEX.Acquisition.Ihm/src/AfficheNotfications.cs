using System.Drawing;
using System.Windows.Forms;

using VALVIDEX.Framework.Commun.Modeles;

namespace VALVIDEX.Acquisition.Ihm
{
    /// <summary>
    /// Fenêtre du rapport d'un export : la liste des notifications du rapport (niveau, sujet, détail).
    /// </summary>
    public class AfficheNotfications : Form
    {
        /// <summary>
        /// Liste des notifications du rapport.
        /// </summary>
        private ListView lvwNotifications;

        /// <summary>
        /// Crée la fenêtre du rapport.
        /// </summary>
        /// <param name="pCollection">Rapport à afficher : son sujet en titre, ses notifications en liste.</param>
        public AfficheNotfications(NotificationCollection pCollection)
        {
            lvwNotifications = new ListView();
            lvwNotifications.Dock = DockStyle.Fill;
            lvwNotifications.View = View.Details;
            lvwNotifications.FullRowSelect = true;
            lvwNotifications.Columns.Add("Niveau", 80);
            lvwNotifications.Columns.Add("Sujet", 100);
            lvwNotifications.Columns.Add("Détail", 420);
            foreach (Notification vNotification in pCollection.ListeNotifications)
            {
                lvwNotifications.Items.Add(new ListViewItem(new string[] { vNotification.NiveauTexte, vNotification.Sujet, vNotification.Detail }));
            }

            Controls.Add(lvwNotifications);
            ClientSize = new Size(620, 260);
            StartPosition = FormStartPosition.CenterScreen;
            Text = pCollection.Sujet;
        }
    }
}
