#region Usings

#endregion

namespace VALVIDEX.Global.Metier.Modeles.Demat
{
}
