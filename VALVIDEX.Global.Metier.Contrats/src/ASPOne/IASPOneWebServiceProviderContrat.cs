/*
 * Declares what a provider must offer: take a JeDeclareParam configuration, authenticate for
 * deposit and for tracking, fetch availability lists with the last processing date as an out
 * value, and deposit an EDI file, each reporting success as a bool.
 */
using System;
using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Global.Metier.Modeles.JeDeclare;

namespace VALVIDEX.Global.Metier.Contrats.ASPOne
{
    public interface IASPOneWebServiceProviderContrat
    {
        JeDeclareParam Configuration { get; set; }

        #region Méthodes

        bool Initialiser(JeDeclareParam pConfiguration);

        bool AuthentificationDepot();

        bool AuthentificationSuivi();

        bool RecupererListeListeDisponibilite(RequeteListeParam pRequeteListeParam, out DateTime? pDateDernierTraitement);

        bool DeposerFichierEDI(string pTypeProcedure, string pFichierAEnvoyer, string pSujetDuDepot);

        #endregion
    }
}
