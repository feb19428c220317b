using System.Data;

using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Contrats.EditeurSQL
{
    /// <summary>
    /// Contrat du serveur métier
    /// </summary>
    public interface IEditeurSQLMetierContrat : IMetierContratBase
    {
        /// <summary>
        /// Methode d'éxécution d'une requete
        /// </summary>
        /// <param name="pRequete">La requete a éxécuter</param>
        /// <param name="pReference">La reference de connexion</param>
        /// <param name="pMessageErreur">le message renvoyé apres execution (erreur ou pas)</param>
        /// <returns>Un dataTable qui represente le resultat de la requete</returns>
        /// <example>La requete "SELECT * from toto" est convertie dans un dataTable</example>
        DataTable ExecuteReader(string pRequete, string pReference, out string pMessageErreur);

        /// <summary>
        /// Retourne la liste des références paramétrées dans le fichier de configuration
        /// </summary>
        /// <returns>La liste des références techniques</returns>
        /// <example>Dans le fichier de configuration (Metier.config)... SQLITE et MainMySQL</example>
        System.Collections.Generic.List<string> RetourneListeReferences();
    }

}
