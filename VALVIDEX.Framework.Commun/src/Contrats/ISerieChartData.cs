namespace VALVIDEX.Framework.Commun.Contrats
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.Common;

    /// <summary>
    /// Contrat indiquant qu'une classe est une représentation d'une série de données de type <see cref="IChartData<T>"/> utilisés pour créer les différents composants graphiques (pie, bar, chart, ...)
    /// </summary>
    public interface ISerieChartData<T> : IList
        where T : struct
    {
        /// <summary>
        /// Getter/setter de la valeur de la dénomination de la série
        /// </summary>
        string NomSerie { get; set; }

        /// <summary>
        /// Getter du type de la série de données
        /// </summary>
        Type TypeSerie { get; }
    }
}
