/*
 * Records a server's type, name, IP address and version. The display name is derived from the type
 * once, in the constructor, through VALVIDEXServeur.RecupererTypeServeur, and is not refreshed if
 * TypeServeur is later reassigned.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.Serveur
{
    [Serializable]
    public class VALVIDEXServeurVersion
    {
        public string NomServeurVersion { get; set; }

        public VALVIDEXServeurType TypeServeur { get; set; }
        public string NomServeur { get; set; }

        public string IpServeur { get; set; }

        public Version ServeurVersion { get; set; }

        public VALVIDEXServeurVersion(VALVIDEXServeurType pTypeServeur, Version pServeurVersion, string pNomServeur, string pIpServeur)
        {
            TypeServeur = pTypeServeur;
            NomServeur = pNomServeur;
            IpServeur = pIpServeur;
            ServeurVersion = pServeurVersion;
            NomServeurVersion = VALVIDEXServeur.RecupererTypeServeur(pTypeServeur);
        }
    }
}
