/*
 * Plain serializable record for a B2B profile: identifier, name, issuer, the users who created and
 * last changed it, and the creation and optional modification dates.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.Demat
{
	#region Usings

	#endregion

[Serializable]
public class ProfilB2B
{
	#region Proprietes

	public int IdProfil
	{
		get;
		set;
	}
	
	public string NomProfil
	{
		get;
		set;
	}
	
	public string Emetteur
	{
		get;
		set;
	}
	
	public int IDUtilisateurCreation
	{
		get;
		set;
	}
	
	public int IDUtilisateurModification
	{
		get;
		set;
	}
	
	public DateTime DateCreation
	{
		get;
		set;
	}
	
	public DateTime? DateModification
	{
		get;
		set;
	}
	#endregion

	#region Constructeurs

    public ProfilB2B()
    {
    }
	
    /// <summary>
    /// Assigns each argument to its matching auto-property; pDateModification may be null, leaving
    /// DateModification without a value.
    /// </summary>
    public ProfilB2B(int pIdProfil, string pNomProfil, string pEmetteur, int pIDUtilisateurCreation, int pIDUtilisateurModification, System.DateTime pDateCreation, System.Nullable<System.DateTime> pDateModification)
    {
        IdProfil = pIdProfil;
        NomProfil = pNomProfil;
        Emetteur = pEmetteur;
        IDUtilisateurCreation = pIDUtilisateurCreation;
        IDUtilisateurModification = pIDUtilisateurModification;
        DateCreation = pDateCreation;
        DateModification = pDateModification;
    }
	

	#endregion

}
}
