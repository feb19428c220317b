using System;
using System.Collections.Generic;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Contrats.JeDeclare;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.JeDeclare;

namespace ServeurVALVIDEX
{
    /// <summary>
    /// Comptes JeDeclare du cabinet et heure de récupération (IJeDeclareMetierProxyContrat).
    /// </summary>
    public class ServeurJeDeclare : MarshalByRefObject, IJeDeclareMetierProxyContrat
    {
        bool IMetierContratBase.TesterAssembly()
        {
            return true;
        }

        bool IJeDeclareMetierContratBase.InsererCompteJedeclare(InfoCabinet pInfoCabinet, AuthentificationJedeclare pAuthentification, out int pIdCompte)
        {
            lock (Magasin.Verrou)
            {
                pIdCompte = pAuthentification.Id = Magasin.NouvelId();
                Magasin.ComptesJeDeclare.Add(pAuthentification);
            }
            return true;
        }

        bool IJeDeclareMetierContratBase.RecupererComptesJedeclare(InfoCabinet pInfoCabinet, out List<AuthentificationJedeclare> pListeComptes)
        {
            lock (Magasin.Verrou)
            {
                pListeComptes = new List<AuthentificationJedeclare>(Magasin.ComptesJeDeclare);
            }
            return true;
        }

        bool IJeDeclareMetierContratBase.SupprimerCompteJedeclare(InfoCabinet pInfoCabinet, int pIdCompte)
        {
            lock (Magasin.Verrou)
            {
                return Magasin.ComptesJeDeclare.RemoveAll(c => c.Id == pIdCompte) > 0;
            }
        }

        bool IJeDeclareMetierContratBase.ModifierCompteJedeclare(InfoCabinet pInfoCabinet, AuthentificationJedeclare pAuthentification)
        {
            lock (Magasin.Verrou)
            {
                int vIndex = Magasin.ComptesJeDeclare.FindIndex(c => c.Id == pAuthentification.Id);
                if (vIndex < 0)
                    return false;
                Magasin.ComptesJeDeclare[vIndex] = pAuthentification;
                return true;
            }
        }

        bool IJeDeclareMetierContratBase.EnregistrerParametrageHeureDeRecuperation(InfoCabinet pInfoCabinet, DateTime pHeure)
        {
            lock (Magasin.Verrou)
            {
                Magasin.HeureRecuperationJeDeclare = pHeure;
            }
            return true;
        }

        bool IJeDeclareMetierContratBase.DonnerHeureDeRecuperation(InfoCabinet pInfoCabinet, out DateTime? pHeure)
        {
            lock (Magasin.Verrou)
            {
                pHeure = Magasin.HeureRecuperationJeDeclare;
            }
            return pHeure.HasValue;
        }

        #region Membres qu'aucun travail n'appelle

        bool IJeDeclareMetierContratBase.RecupererHistorique(InfoCabinet pInfoCabinet, out List<RecuperationJedeclare> pListeRecuperations) { throw new NotSupportedException(); }
        bool IJeDeclareMetierContratBase.PurgerHistorique(InfoCabinet pInfoCabinet) { throw new NotSupportedException(); }

        #endregion
    }
}
