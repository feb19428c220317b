/*
 * A modal dialog lets an internal user choose which internal users are mailed when an acquisition
 * is made for the current dossier's reference. The constructor loads those users for the
 * reference's technical key through a lazily created collaboratif contract and binds them to the
 * grid. Valider sends the whole list back, and the user-management button reloads it after that
 * screen is called. Four text boxes search the grid one column each and are moved under their
 * columns whenever the form resizes or a column width changes.
 */
#region  Imports
using System;
using System.Windows.Forms;
using VALVIDEX.Droits.Ihm;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats;
using VALVIDEX.Global.Metier.Contrats.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Collaboratif;

#endregion

namespace VALVIDEX.Collaboratif.Ihm
{
  /// <summary>
  /// formulaire de gestion de l'envoi de mails suite à l'acquisition
  /// </summary>
  public partial class GestionNotificationsReference : VALVIDEXForm
  {
    #region  Attributs privés

    /// <summary>
    /// Backing field for ServiceProxyCollaboratif; read it only through that property so it is
    /// created before use.
    /// </summary>
    private ICollaboratifMetierContrat _serviceProxyCollaboratif;

    #endregion

    #region  Propriétés
    /// <summary>
    /// Liste des utilisateurs
    /// </summary>
    public VALVIDEXBindingList<ClbMailInfos_Utilisateur> ListeUtilisateurs { get; set; }

    /// <summary>
    /// Gets the service proxy collaboratif.
    /// </summary>
    /// <value>
    /// The service proxy collaboratif.
    /// </value>
    private ICollaboratifMetierContrat ServiceProxyCollaboratif
    {
      get
      {
        // Created on the first read, then reused for every later call from this form.
        if (_serviceProxyCollaboratif == null)
          _serviceProxyCollaboratif = MetierFabrique.CreerContrat<ICollaboratifMetierContrat>();
        return _serviceProxyCollaboratif;
      }
    }

    #endregion

    #region  Méthodes

    #region  Méthodes spécifiques

    /// <summary>
    /// Affiche écran de gestion de l'envoi des mails pour la référence sélectionnée
    /// </summary>
    public static void Affiche()
    {
      try
      {
        // External users are turned away before the form is built, so no service call is made for
        // them.
        if (Environnement.UtilisateurCourant.Externe)
        {
          MessageOutil.VALVIDEXInformation("Cet écran n'est accessible que pour les utilisateurs internes");
          return;
        }
        // The using block disposes the dialog once ShowDialog returns, whichever button closed it.
        using (var ecran = new GestionNotificationsReference())
        {
          ecran.ShowDialog();
        }
      }
      catch (Exception ex)
      {
        // Failures here, including the service load run by the constructor, are logged and shown
        // rather than passed to the caller.
        Loggers.Default.Error(ex, "GestionNotificationsReference.Affiche()");
        AfficheException.Afficher(ex);
      }
    }

    #endregion

    #region Constructeurs

    /// <summary>
    /// Initializes a new instance of the <see cref="GestionNotificationsReference" /> class.
    /// </summary>
    private GestionNotificationsReference()
    {
      InitializeComponent();
      // Stops the grid adding columns of its own, so only the five designer columns, bound by
      // DataPropertyName, appear.
      dgvUtilisateurs.AutoGenerateColumns = false;
      // The designer label text holds a {0} placeholder, filled here with the dossier's business
      // reference.
      lblTexteInfo.Text = String.Format(lblTexteInfo.Text, Environnement.DossierCourant.ReferenceMetier);
      ListeUtilisateurs = new VALVIDEXBindingList<ClbMailInfos_Utilisateur>(ServiceProxyCollaboratif.RecupererListeUtilisateursInternes_Reference(Environnement.DossierCourant.ReferenceTechnique));
      dgvUtilisateurs.DataSource = ListeUtilisateurs;
    }

    #endregion

    #region  Evennements

    private void btnValider_Click(object sender, EventArgs e)
    {
      // The button's DialogResult is Yes, so the form closes after this handler; every user in the
      // list is sent, so the service gets each one's Selectionne value.
      if (ListeUtilisateurs != null)
        ServiceProxyCollaboratif.MiseAJoursNotifications(Environnement.DossierCourant.ReferenceTechnique, new System.Collections.Generic.List<ClbMailInfos_Utilisateur>(ListeUtilisateurs));
    }

    private void btnGestionUtilisateurs_Click(object sender, EventArgs e)
    {
      VALVIDEX.Droits.Ihm.ListeUtilisateurs.Afficher(false, false);
      // A fresh list replaces the bound one, so boxes ticked but not yet validated are lost.
      ListeUtilisateurs = new VALVIDEXBindingList<ClbMailInfos_Utilisateur>(ServiceProxyCollaboratif.RecupererListeUtilisateursInternes_Reference(Environnement.DossierCourant.ReferenceTechnique));
      dgvUtilisateurs.DataSource = ListeUtilisateurs;
    }

    private void tbxRechercheLogin_TextChanged(object sender, EventArgs e)
    {
      // Each search box matches one bound property by substring.
      dgvUtilisateurs.Recherche<ClbMailInfos_Utilisateur>("Login", tbxRechercheLogin.Text, StringSearchModeValeur.Contains);
    }

    private void tbxRechercheNom_TextChanged(object sender, EventArgs e)
    {
      dgvUtilisateurs.Recherche<ClbMailInfos_Utilisateur>("Nom", tbxRechercheNom.Text, StringSearchModeValeur.Contains);

    }

    private void tbxRecherchePrenom_TextChanged(object sender, EventArgs e)
    {
      dgvUtilisateurs.Recherche<ClbMailInfos_Utilisateur>("Prenom", tbxRecherchePrenom.Text, StringSearchModeValeur.Contains);

    }

    private void tbxRechercheEMail_TextChanged(object sender, EventArgs e)
    {
      dgvUtilisateurs.Recherche<ClbMailInfos_Utilisateur>("EMail", tbxRechercheEMail.Text, StringSearchModeValeur.Contains);
    }

    private void ReplacerChampRecherche()
    {
      try
      {
        // Example: with the group box at Left 12, col_selection (width 50) gets no box, so the
        // Login box starts at 12 + 5 + 50 = 67.
        var leftEnCours = gpxUtilisateur.Left + 5;

        for (var i = 0; i < dgvUtilisateurs.ColumnCount; i++)
        {
          var col = dgvUtilisateurs.Columns[i];
          TextBox tbx;

          /* Attribution de l'objet textbox */
          if (col == col_ReferenceMetier)
            tbx = tbxRechercheLogin;
          else if (col == col_nomREF)
            tbx = tbxRechercheNom;
          else if (col == col_prenomREF)
            tbx = tbxRecherchePrenom;
          else if (col == col_EMail)
            tbx = tbxRechercheEMail;
          else
            tbx = null;

          /* Si un texbox à été trouvé, on le positionne */
          if (tbx != null)
          {
            tbx.Left = leftEnCours;
            // Each box sits 5 pixels below the group box's bottom edge.
            tbx.Top = gpxUtilisateur.Height + gpxUtilisateur.Top + 5;
            // A hidden column still places its box but adds no width, so the next box starts at
            // the same left.
            tbx.Width = col.Width;
          }

          /* on ajoute la colonne dans le calcul du left suivant s'il n'est pas caché*/
          if (col.Visible)
            leftEnCours += col.Width;
        }
      }
      catch (Exception ex)
      {
        // Layout errors are shown but, unlike in Affiche, not logged.
        AfficheException.Afficher(ex);
      }
    }

    #endregion



    #endregion

    private void GestionNotificationsReference_Resize(object sender, EventArgs e)
    {
      ReplacerChampRecherche();
    }

    /// <summary>
    /// Keeps each search box as wide as its column when the user drags a column border.
    /// </summary>
    private void dgvUtilisateurs_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
      ReplacerChampRecherche();
    }
  }
}
