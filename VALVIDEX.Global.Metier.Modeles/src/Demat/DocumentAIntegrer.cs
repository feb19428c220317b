/*
 * Describes a document waiting to be integrated: its nature, file name, optional reception date
 * and period, visa flag, annotation and workflow status. Each setter stores the value and then
 * raises OnPropertyChanged with the property's name, even when the value has not changed, so bound
 * views refresh on every assignment. Value equality comes from IEquatable over most of these
 * fields.
 */
using System;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Global.Metier.Modeles.Ged;
using VALVIDEX.Global.Metier.Modeles.Workflow;

namespace VALVIDEX.Global.Metier.Modeles.Demat
{
    #region Usings

    

    #endregion

[Serializable]
public class DocumentAIntegrer : ModeleBase, IEquatable<DocumentAIntegrer>
{
    #region Champs

    private NatureDocumentGedValeur _nature;
    private string _nomFichier;
    private DateTime? _dateDeReception;
    private DateTime? _periode;
    private bool _estVise;
    private string _annotation;
    private WFDocument.StatutValeur _statut;
    #endregion

    #region Constructeurs

    public DocumentAIntegrer()
    {
    }

    /// <summary>
    /// Copies through the public setters, so each copied property raises its own change
    /// notification; pDocument must not be null.
    /// </summary>
    public DocumentAIntegrer(DocumentAIntegrer pDocument)
    {
        Nature = pDocument.Nature;
        NomFichier = pDocument.NomFichier;
        DateDeReception = pDocument.DateDeReception;
        Periode = pDocument.Periode;
        Visa = pDocument.Visa;
        Annotation = pDocument.Annotation;
        Statut = pDocument.Statut;
    }

    #endregion

    #region Proprietes

    public NatureDocumentGedValeur Nature
    {
        get { return _nature; }
        set
        {
            _nature = value;
            OnPropertyChanged("Nature");
        }
    }

    /// <summary>
    /// Virtual, so a derived type can override how the file name is read or stored.
    /// </summary>
    public virtual string NomFichier
    {
        get { return _nomFichier; }
        set
        {
            _nomFichier = value;
            OnPropertyChanged("NomFichier");
        }
    }

    public DateTime? DateDeReception
    {
        get { return _dateDeReception; }
        set 
        { 
            _dateDeReception = value;
            OnPropertyChanged("DateDeReception");
        }
    }

    public DateTime? Periode
    {
        get { return _periode; }
        set 
        { 
            _periode = value;
            OnPropertyChanged("Periode");
        }
    }

    public bool Visa
    {
        get { return _estVise;}
        set 
        { 
            _estVise = value;
            OnPropertyChanged("Visa");
        }
    }

    public string Annotation
    {
        get { return _annotation; }
        set
        {
            _annotation = value;
            OnPropertyChanged("Annotation");
        }
    }

    public WFDocument.StatutValeur Statut
    {
        get { return _statut; }
        set
        {
            _statut = value;
            OnPropertyChanged("Statut");
        }
    }
    #endregion

    #region Implementation d'IEquatable<DocumentAIntegrer>

    /// <summary>
    /// Returns true only when Nature, NomFichier, DateDeReception, Periode, Annotation and Statut
    /// all match. Visa takes no part, so two documents differing only by visa compare equal.
    /// Nullable dates match when both are null, and a null other gives false.
    /// </summary>
    public bool Equals(DocumentAIntegrer other)
    {
        if (other == null)
        {
            return false;
        }
        if (Nature == other.Nature &&
            NomFichier == other.NomFichier &&
            DateDeReception == other.DateDeReception &&
            Periode == other.Periode &&
            Annotation == other.Annotation &&
            Statut == other.Statut)
        {
            return true;
        }
        return false;
    }

    #endregion
}
}
