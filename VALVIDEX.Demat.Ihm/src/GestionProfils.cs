/*
 * Lists the cabinet's tiers, shows the OCR profiles found for the selected tiers, and lets the
 * user flag profiles and delete them through the OCR service. Tiers are loaded once at
 * construction, and each selection change queries the profiles by the tiers' filled identifiers
 * and rebuilds _listeProfil. Clicks toggle a profile's flag in _listeProfil.
 * PrepareListeSuppression runs on row events in both grids and carries flagged profiles into
 * _listeProfilAsupprimer, which persists across tiers changes. One delete button purges that
 * pending list; the other queries and purges the profiles of every loaded tiers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Win;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Global.Ihm;
using VALVIDEX.Global.Metier.Contrats.OCR;
using VALVIDEX.Global.Metier.Contrats.GestionTiers;
using VALVIDEX.Global.Metier.Modeles.GestionTiers;
using VALVIDEX.Global.Metier.Modeles.OCR;
using VALVIDEX.Global.Metier.Contrats.Alnorio;

namespace VALVIDEX.Demat.Ihm
{
  public partial class GestionProfils : Form
  {
    #region Classes privees
    /// <summary>
    /// Row model shared by the profile grid and the pending-deletion grid; its property names match
    /// the columns' DataPropertyName values, so renaming a property breaks that column's binding.
    /// </summary>
    private class ProfilsAsupprimer
    {
      private int _idProfil;
      private string _nomProfil;
      private string _nomTiers;
      private bool _estASupprimer;

      public ProfilsAsupprimer(int pIdentifiantProfil, string pNomTiers, string pNomProfil)
      {
        _idProfil = pIdentifiantProfil;
        _nomTiers = pNomTiers;
        _nomProfil = pNomProfil;
        _estASupprimer = false;
      }
      /// <summary>
      /// Copies all four values, flag included, so the pending list holds its own instances rather
      /// than those of _listeProfil, which is rebuilt on every tiers change.
      /// </summary>
      public ProfilsAsupprimer(ProfilsAsupprimer pProfilAsupprimer)
      {
        _idProfil = pProfilAsupprimer.IdProfil;
        _nomTiers = pProfilAsupprimer.NomTiers;
        _nomProfil = pProfilAsupprimer.NomProfil;
        _estASupprimer = pProfilAsupprimer.SeraSupprimer;
      }
      public int IdProfil
      {
        get { return _idProfil; }
        set { _idProfil = value; }
      }
      public string NomTiers
      {
        get { return _nomTiers; }
        set { _nomTiers = value; }
      }
      public string NomProfil
      {
        get { return _nomProfil; }
        set { _nomProfil = value; }
      }
      public bool SeraSupprimer
      {
        get { return _estASupprimer; }
        set { _estASupprimer = value; }
      }

      /// <summary>
      /// Two entries are equal when their IdProfil matches, whatever the names or flag;
      /// List.Contains, Remove and RemoveAll in this form rely on this to match different
      /// instances. After the as cast, the reference test only rejects null and other types.
      /// </summary>
      public override bool Equals(object obj)
      {
        ProfilsAsupprimer profilAsupprimer = obj as ProfilsAsupprimer;
        if ((Object)profilAsupprimer == null || (Object)profilAsupprimer != obj)
        {
          return false;
        }
        return (IdProfil == profilAsupprimer.IdProfil);
      }
      public override int GetHashCode()
      {
        return base.GetHashCode();
      }
    }
    #endregion

    #region Attributs Prives
    /// <summary>
    /// Held as base contract types and filled on first access by the properties below, which cast
    /// them back to the specific contract.
    /// </summary>
    private IB2BMetierContrat _serviceOcr;
    private IMetierContratBase _serviceGestionTiers;
    private IMetierContratBase _serviceAlnorio;

    private List<Tiers> _listeTiers;
    /// <summary>
    /// Profile id to profile name from the last OCR query; both the selection handler and the
    /// delete-all loop overwrite it.
    /// </summary>
    private Dictionary<int, string> _dictionnaireProfils;
    /// <summary>
    /// Item bound to the first selected tiers row; its name labels new profile rows and the
    /// per-profile delete log.
    /// </summary>
    private Tiers _tierSelectionne;
    // Created here: Mono binds the grids as soon as InitialiseProfils sets a DataSource, and their
    // handlers read both lists.
    private List<ProfilsAsupprimer> _listeProfil = new List<ProfilsAsupprimer>();
    /// <summary>
    /// Pending deletions gathered across tiers, matched by IdProfil, while _listeProfil holds only
    /// the rows of the current tiers.
    /// </summary>
    private List<ProfilsAsupprimer> _listeProfilAsupprimer = new List<ProfilsAsupprimer>();
    #endregion

    #region Constructeur
    public GestionProfils()
    {
      InitializeComponent();
      // Must follow InitializeComponent, which creates dgvTiers before it is bound here.
      InitialiseProfils();
    }
    #endregion

    #region Propriete
    /// <summary>
    /// Creates the contract through MetierFabrique on first access and reuses it afterwards; the
    /// two properties below follow the same pattern.
    /// </summary>
    private IAlnorioMetierContrat ServiceAlnorio
    {
      get
      {
        if (_serviceAlnorio == null)
        {
          _serviceAlnorio = VALVIDEX.Global.Metier.Contrats.MetierFabrique.CreerContrat<IAlnorioMetierContrat>();
        }
        return (IAlnorioMetierContrat)_serviceAlnorio;
      }
    }
    private IGestionTiersMetierContrat ServiceGestionTier
    {
      get
      {
        if (_serviceGestionTiers == null)
        {
          _serviceGestionTiers = VALVIDEX.Global.Metier.Contrats.MetierFabrique.CreerContrat<IGestionTiersMetierContrat>();
        }
        return (IGestionTiersMetierContrat)_serviceGestionTiers;
      }
    }

    private IB2BMetierContrat ServiceOCR
    {
      get
      {
        if (_serviceOcr == null)
        {
          _serviceOcr = VALVIDEX.Global.Metier.Contrats.MetierFabrique.CreerContrat<IB2BMetierContrat>();
        }
        return _serviceOcr;
      }
    }
    #endregion

    #region Methode static
    /// <summary>
    /// Shows the form modally and disposes it once closed; an exception from construction or
    /// display is logged and shown instead of propagating.
    /// </summary>
    public static void Afficher()
    {
      try
      {
        using (GestionProfils fenetre = new GestionProfils())
        {
          fenetre.ShowDialog();
        }
      }
      catch (Exception ex)
      {
        Loggers.Default.Error(ex, "GestionProfils.Affiche()");
        AfficheException.Afficher(ex);
      }

    }
    #endregion


    #region methodes privees

    private void InitialiseProfils()
    {
      _listeTiers = null;
      try
      {
        // If this load throws, dgvTiers stays unbound, the error is logged and shown, and
        // construction still completes.
        ServiceGestionTier.RecupererListeDesTiersDistincts(Environnement.InfoCabinet, out _listeTiers);
        // Turned off so only the designer columns appear, bound through their DataPropertyName.
        dgvTiers.AutoGenerateColumns = false;
        VALVIDEXBindingList<Tiers> listeTiersCabinet = new VALVIDEXBindingList<Tiers>(_listeTiers);
        dgvTiers.DataSource = listeTiersCabinet;
        _listeProfilAsupprimer = new List<ProfilsAsupprimer>();
      }
      catch (Exception exception)
      {
        Loggers.Default.Error(exception, "GestionProfils.InitialiseProfils()");
        AfficheException.Afficher(exception);
      }

    }

    private void dgvTiers_SelectionChanged(object sender, EventArgs e)
    {
      try
      {
        // Only the first selected row is used; the grid has MultiSelect off.
        if (dgvTiers.SelectedRows.Count > 0)
        {
          _tierSelectionne = (Tiers)dgvTiers.SelectedRows[0].DataBoundItem;
          // When the profile query fails, the previous profile list and grid are kept.
          if (_tierSelectionne != null && RecupereDicoProfils(_tierSelectionne, out _dictionnaireProfils))
          {
            _listeProfil = new List<ProfilsAsupprimer>();
            ProfilsAsupprimer profilASupprimer = null;
            foreach (KeyValuePair<int, string> paireIdentifiantProfil in _dictionnaireProfils)
            {
              profilASupprimer = new ProfilsAsupprimer(paireIdentifiantProfil.Key, _tierSelectionne.Nom, paireIdentifiantProfil.Value);
              _listeProfil.Add(profilASupprimer);
              // A profile already pending from an earlier visit shows as checked again; Contains
              // matches by IdProfil, so this new instance is found even though the pending entry
              // is a copy.
              if (_listeProfilAsupprimer.Contains(profilASupprimer))
              {
                profilASupprimer.SeraSupprimer = true;
              }
            }
            dgvProfils.AutoGenerateColumns = false;
            VALVIDEXBindingList<ProfilsAsupprimer> listeProfilsCabinet = new VALVIDEXBindingList<ProfilsAsupprimer>(_listeProfil);
            // Clearing DataSource first drops the old binding before the new list is attached.
            dgvProfils.DataSource = null;
            dgvProfils.DataSource = listeProfilsCabinet;

          }
        }
      }
      catch (Exception exception)
      {
        Loggers.Default.Error(exception, "GestionProfils.dgvTiers_SelectionChanged()");
        AfficheException.Afficher(exception);
      }
    }

    /// <summary>
    /// Builds OCR search criteria from the tiers' filled identifiers and asks the OCR service for
    /// matching profiles. Returns true only when the call completes; on an exception it logs, shows
    /// the error and returns false.
    /// </summary>
    private bool RecupereDicoProfils(Tiers pTiers, out Dictionary<int, string> pDictionnaireProfils)
    {
      bool retour = false;
      pDictionnaireProfils = null;
      try
      {
        string ibanSimpleSimple;
        Dictionary<OcrIndexDocumentValeur, string> dicoCritereRecherche = new Dictionary<OcrIndexDocumentValeur, string>();
        if (!string.IsNullOrEmpty(pTiers.Siren))
        {
          dicoCritereRecherche.Add(OcrIndexDocumentValeur.SIREN_EMETTEUR, pTiers.Siren);
        }
        if (!string.IsNullOrEmpty(pTiers.TvaIntracomm))
        {
          dicoCritereRecherche.Add(OcrIndexDocumentValeur.TVA_INTRACOM_EMETTEUR, pTiers.TvaIntracomm);
        }
        if (!string.IsNullOrEmpty(pTiers.Telephone))
        {
          dicoCritereRecherche.Add(OcrIndexDocumentValeur.TELEPHONE_EMETTEUR, pTiers.Telephone);
        }
        // Only a 27-character IBAN is used, reduced to characters 0-1 plus 4-8: a value starting
        // "XX00YYYYY" gives "XXYYYYY". Other lengths add no IBAN criterion.
        if (!string.IsNullOrEmpty(pTiers.Iban) && pTiers.Iban.Length == 27)
        {
          ibanSimpleSimple = pTiers.Iban.Substring(0, 2) + pTiers.Iban.Substring(4, 5);
          dicoCritereRecherche.Add(OcrIndexDocumentValeur.IBAN_EMETTEUR, ibanSimpleSimple);
        }

        // Called even when no criterion was added, in which case the dictionary sent is empty.
        ServiceOCR.RecupererProfils(Environnement.InfoCabinet, dicoCritereRecherche, out pDictionnaireProfils);
        retour = true;
      }
      catch (Exception ex)
      {
        Loggers.Default.Error(ex, "RecupereDicoProfils.RecupereDicoProfils({0}, out Dictionary<int, string>)", pTiers);
        AfficheException.Afficher(ex);
      }
      return retour;
    }

    /// <summary>
    /// Sets every profile of the current tiers to the given flag and rebinds the plain list; the
    /// pending list only changes later, when PrepareListeSuppression runs on a row event. With no
    /// profiles loaded, nothing happens.
    /// </summary>
    private void CocherToutLesProfils(bool pSuppression)
    {
      if (_listeProfil != null && _listeProfil.Count != 0)
      {
        foreach (ProfilsAsupprimer profil in _listeProfil)
        {
          profil.SeraSupprimer = pSuppression;
        }
        dgvProfils.DataSource = null;
        dgvProfils.DataSource = _listeProfil;
      }
    }

    private void btnDecocher_Click(object sender, EventArgs e)
    {
      CocherToutLesProfils(false);
    }
    private void btnCocher_Click(object sender, EventArgs e)
    {
      CocherToutLesProfils(true);
    }

    private void btnSupprimerProfils_Click(object sender, EventArgs e)
    {
      // Does nothing when the pending list is empty; deletion runs only if the user picks the left
      // (OK) button.
      if (_listeProfilAsupprimer.Count != 0)
      {
        if (VALVIDEXMessageBox.Affiche(@"Suppression des profils cochés", @"Attention :

 Cette action à pour effet de purger tous les profils que vous avez cochés.
 Cette action est definitive", "OK", "ANNULER") == VALVIDEXMessageBox.BoutonValeur.Gauche)
        {
          foreach (ProfilsAsupprimer profilAsupprimer in _listeProfilAsupprimer)
          {
            Loggers.Default.Debug("Le profil {0} du tiers {1} doit être supprimé", profilAsupprimer.IdProfil, _tierSelectionne.Nom);
            // Pending profiles may belong to several tiers; each is deleted on the server by its
            // id, and an exception here stops the loop and propagates.
            ServiceOCR.SupprimerProfil(Environnement.InfoCabinet, profilAsupprimer.IdProfil);
          }
          // RemoveAll matches by IdProfil through Equals, so the pending copies remove the
          // matching rows of the current tiers.
          _listeProfil.RemoveAll(delegate(ProfilsAsupprimer profil) { return _listeProfilAsupprimer.Contains(profil); });
          _listeProfilAsupprimer.Clear();
          dgvProfilAsupprimer.DataSource = null;
          dgvProfilAsupprimer.DataSource = new VALVIDEXBindingList<ProfilsAsupprimer>(_listeProfilAsupprimer);
          dgvProfils.DataSource = null;
          dgvProfils.DataSource = _listeProfil;
        }
      }
    }

    private void btnSupprToutLesProfils_Click(object sender, EventArgs e)
    {
      int countAsuppr=0;
      if (_listeTiers.Count != 0)
      {
        if (VALVIDEXMessageBox.Affiche(@"Suppression de tous les profils du serveur", @"Attention :

 Cette action à pour effet de purger tous les profils du serveur.
 Cette action est définitive", "OK", "ANNULER") == VALVIDEXMessageBox.BoutonValeur.Gauche)
        {
          // Every loaded tiers is queried again and each profile found is deleted and counted;
          // tiers whose query fails are skipped after their error is shown.
          foreach (Tiers tiersEnCours in _listeTiers)
          {
            if (RecupereDicoProfils(tiersEnCours, out _dictionnaireProfils) && _dictionnaireProfils.Count != 0)
            {
            Loggers.Default.Debug("Suppression de tous les profils");
              foreach (KeyValuePair<int, string> paireIdentifiantProfil in _dictionnaireProfils)
              {
                Loggers.Default.Debug(" dont profil n°: {0}", paireIdentifiantProfil.Key);
                ServiceOCR.SupprimerProfil(Environnement.InfoCabinet, paireIdentifiantProfil.Key);
                countAsuppr++;
              }
            }
          }

          // Message chosen by count: 0 reports no profiles on the server, 1 uses the singular, 2
          // or more the plural with the number.
          if (countAsuppr > 1)
          {
            MessageOutil.VALVIDEXInformation(string.Format("Vous avez supprimé {0} profils.", countAsuppr));
          }// if pour le passage au pluriel
          else
            if (countAsuppr == 0)
            {
              MessageOutil.VALVIDEXInformation(string.Format("Il n'y a pas de profils sur le serveur.", countAsuppr));
            }     // if pour le passage au pluriel
            else
              if (countAsuppr == 1)
              {
                MessageOutil.VALVIDEXInformation(string.Format("Vous avez supprimé {0} profil.", countAsuppr));
              }     // if pour le passage au pluriel
        }
      }
    }

    /// <summary>
    /// Syncs the pending list with the flags in _listeProfil: a flagged profile not yet pending is
    /// added as a copy, and an unflagged one that is pending is removed by IdProfil.
    /// </summary>
    private void PrepareListeSuppression()
    {
      foreach (ProfilsAsupprimer profilAModifier in _listeProfil)
      {
        if (profilAModifier.SeraSupprimer && !_listeProfilAsupprimer.Contains(profilAModifier))
        {
          _listeProfilAsupprimer.Add(new ProfilsAsupprimer(profilAModifier));
        }
        if (!profilAModifier.SeraSupprimer && _listeProfilAsupprimer.Contains(profilAModifier))
        {
          _listeProfilAsupprimer.Remove(profilAModifier);
        }
        // Rebound after each profile, so when _listeProfil is empty the pending grid keeps its
        // previous binding.
        VALVIDEXBindingList<ProfilsAsupprimer> listeProfilsAsupprimer = new VALVIDEXBindingList<ProfilsAsupprimer>(_listeProfilAsupprimer);
        dgvProfilAsupprimer.AutoGenerateColumns = false;
        dgvProfilAsupprimer.DataSource = null;
        dgvProfilAsupprimer.DataSource = listeProfilsAsupprimer;
      }
    }
    #endregion

    #region evenements du DatagridView des profils
    /// <summary>
    /// Row navigation in either grid pushes the flags set on the profiles shown into the pending
    /// list.
    /// </summary>
    private void dgvProfils_RowEnter(object sender, DataGridViewCellEventArgs e)
    {
      PrepareListeSuppression();
    }
    private void dgvTiers_RowLeave(object sender, DataGridViewCellEventArgs e)
    {
      PrepareListeSuppression();
    }
    /// <summary>
    /// Toggles the flag of the clicked profile, whatever cell was clicked, then rebinds and
    /// restores the highlight on the same row index.
    /// </summary>
    private void dgvProfils_CellClick(object sender, DataGridViewCellEventArgs e)
    {
      if (dgvProfils.SelectedRows.Count == 0)
      {
        return;
      }
      ProfilsAsupprimer profilSelectionne = (ProfilsAsupprimer)dgvProfils.SelectedRows[0].DataBoundItem;
      int indexligneselectionne = dgvProfils.SelectedRows[0].Index;
      foreach (ProfilsAsupprimer profilAModifier in _listeProfil)
      {
        // Every row with the clicked IdProfil receives the inverse of the clicked row's flag.
        if (profilSelectionne.IdProfil == profilAModifier.IdProfil)
        {
          profilAModifier.SeraSupprimer = !profilSelectionne.SeraSupprimer;
        }
      }
      dgvProfils.DataSource = null;
      VALVIDEXBindingList<ProfilsAsupprimer> listeProfilsCabinet = new VALVIDEXBindingList<ProfilsAsupprimer>(_listeProfil);
      dgvProfils.DataSource = listeProfilsCabinet;
      dgvProfils.Rows[indexligneselectionne].Selected = true;
    }
    #endregion
  }
}
