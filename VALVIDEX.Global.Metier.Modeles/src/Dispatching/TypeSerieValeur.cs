/*
 * Identifies the statistics series for dispatching, each labelled with a short description of its
 * document count.
 */
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Global.Metier.Modeles.Dispatching
{
    public enum TypeSerieValeur
    {
        /// <summary>
        /// INCONNU is 0, so an unset field of this type reads as INCONNU and has no label.
        /// </summary>
        INCONNU = 0,

        [ChaineEnum("Nombre de documents par nature.")]
        NB_DOC_PAR_NATURE = 1,

        [ChaineEnum("Nombre de documents par box.")]
        NB_DOC_PAR_BOX = 2,

        [ChaineEnum("Nombre de documents par jour.")]
        NB_DOC_PAR_JOURS = 3,

        [ChaineEnum("Nombre de documents par mois.")]
        NB_DOC_PAR_MOIS = 4,

        [ChaineEnum("Nombre de documents par référence et par type.")]
        NB_DOC_PRESTA_PAR_REF_PAR_TYPE_DOCUMENT = 5
    }
}
