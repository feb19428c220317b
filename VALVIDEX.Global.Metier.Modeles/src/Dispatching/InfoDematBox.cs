/*
 * Plain serializable record for a box: its identifier, technical reference, last send date,
 * document count kept as text, and a folder's last and first name.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.Dispatching
{
    #region Usings

    

    #endregion

[Serializable]
public class InfoDematBox
{
    #region Proprietes

    public string IdBox
    {
        get;
        set;
    }

    public DateTime DateDernierEnvoi
    {
        get;
        set;
    }

    public string NbDocument
    {
        get;
        set;
    }

    public string RefTechnique
    {
        get;
        set;
    }

    public string NomDossier
    {
        get;
        set;
    }

    public string PrenomDossier
    {
        get;
        set;
    }
    #endregion

    #region Constructeurs

    public InfoDematBox()
    {
    }

    /// <summary>
    /// NomDossier and PrenomDossier are not set here and stay null until assigned.
    /// </summary>
    public InfoDematBox(string pIdBox, string pRefTechnique, DateTime pDateDernierEnvoi, string pNbDocument)
    {
        IdBox = pIdBox;
        DateDernierEnvoi = pDateDernierEnvoi;
        NbDocument = pNbDocument;
        RefTechnique = pRefTechnique;
    }

    #endregion

}
}
