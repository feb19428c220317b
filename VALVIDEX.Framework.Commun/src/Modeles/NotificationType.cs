/*
 * Defines an internal class with no state whose constructor does nothing.
 */
namespace VALVIDEX.Framework.Commun.Modeles
{
    internal class NotificationType
    {
        public NotificationType()
        {
        }
    }
}
