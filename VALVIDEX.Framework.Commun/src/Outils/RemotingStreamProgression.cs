namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Notification de la progression de la copie entre strem
    /// </summary>
    /// <param name="pPourcentage"></param>
    /// <param name="pAnnuler"></param>
    public delegate void RemotingStreamProgression(int pPourcentage, out bool pAnnuler);
}
