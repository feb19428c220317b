namespace VALVIDEX.Framework.Commun.Contrats
{
    /// <summary>
    /// Contrat indiquant qu'une classe est une représentation d'une valeur unique ( etiquette + valeur ) utilisée pour creer les différents composants graphiques (pie, bar, chart, ...)
    /// </summary>
    public interface IChartData<T>
    {
        /// <summary>
        /// Getter/setter de la valeur de l'étiquette (axe des x)
        /// </summary>
        string Etiquette { get; set; }

        /// <summary>
        /// Getter/setter de la valeur de la donnée (axe des y)
        /// </summary>
        T Valeur { get; set; }
    }
}
