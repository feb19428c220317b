/*
 * Defines two named integer options, ALL as 0 and NO_PROCEDURE as 1.
 */
namespace VALVIDEX.Framework.Data.Firebird
{
    public enum FirebirdInitialisationValeur
    {
        /// <summary>
        /// Being zero, ALL is the default value of this enum.
        /// </summary>
        ALL = 0,
        NO_PROCEDURE = 1
    }
}
