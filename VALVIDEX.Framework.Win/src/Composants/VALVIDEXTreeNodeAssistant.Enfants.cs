using System;

namespace VALVIDEX.Framework.Win.Composants
{
    public partial class VALVIDEXTreeNodeAssistant
    {
        /// <summary>
        /// Constructeur complet de la série avec les noeuds enfants
        /// </summary>
        /// <param name="pTitre">Titre</param>
        /// <param name="pAppelleControle">Controle à appeler</param>
        /// <param name="pIdentifiantArbre">Identifiant arbre</param>
        /// <param name="pIdentifiantNoeud">Identifiant node</param>
        /// <param name="pConteneur">Conteneur associé</param>
        /// <param name="pNoeudsEnfants">Noeuds enfants (peut être null)</param>
        public VALVIDEXTreeNodeAssistant(string pTitre, string pAppelleControle, Guid pIdentifiantArbre, string pIdentifiantNoeud, string pConteneur, VALVIDEXTreeNodeAssistant[] pNoeudsEnfants)
            : this(pTitre, pAppelleControle, pIdentifiantArbre, pIdentifiantNoeud, pConteneur)
        {
            if (pNoeudsEnfants != null)
            {
                Nodes.AddRange(pNoeudsEnfants);
            }
        }
    }
}
