namespace VALVIDEX.Framework.Win.Composants
{
}
