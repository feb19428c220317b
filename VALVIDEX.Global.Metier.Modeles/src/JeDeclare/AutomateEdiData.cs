using System;

namespace VALVIDEX.Global.Metier.Modeles.JeDeclare
{
    /// <summary>
    /// Which electronic filing procedures the automated job runs, with the version of the
    /// configuration format.
    /// </summary>
    public class AutomateEdiData
    {
        public bool TraiterProcedureTDFC { get; set; }
        public bool TraiterProcedureTVA { get; set; }
        public bool TraiterProcedurePAIEMENT { get; set; }
        public bool TraiterProcedureREQUETE { get; set; }

        public String VersionFichierConfig { get; set; }

        /// <summary>
        /// Parameterless constructor; leaves VersionFichierConfig null, so Migrations treats the
        /// object as an old configuration.
        /// </summary>
        public AutomateEdiData()
        { }

        public AutomateEdiData(bool pTraiterProcedureTDFC, bool pTraiterProcedureTVA, bool pTraiterProcedurePAIEMENT, bool pTraiterProcedureREQUETE)
        {
            this.TraiterProcedureTDFC = pTraiterProcedureTDFC;
            this.TraiterProcedureTVA = pTraiterProcedureTVA;
            this.TraiterProcedurePAIEMENT = pTraiterProcedurePAIEMENT;
            this.TraiterProcedureREQUETE = pTraiterProcedureREQUETE;
            // A new configuration is stamped at the current format so Migrations leaves it alone.
            this.VersionFichierConfig = "1.0.0.0";
        }

        /// <summary>
        /// Modifier cette méthode si portabilité impossible entre l'ancienne version de la spec DEMAT et la nouvelle.
        /// Ajouter les différentes options pour que tous les envois possibles pour l'ascendant soient tentés.
        /// Inspirer vous de ce qui à été fait à la version 1.0.0.0 de la spec DEMAT
        /// </summary>
        public bool Migrations()
        {
            bool lModifie = false;

            if (String.IsNullOrEmpty(this.VersionFichierConfig))
            {
                this.TraiterProcedureTDFC = true;
                this.TraiterProcedureTVA = true;
                this.TraiterProcedurePAIEMENT = true;
                this.TraiterProcedureREQUETE = true;
                this.VersionFichierConfig = "1.0.0.0";

                lModifie = true;
            }

            return lModifie;
        }

    }
}
