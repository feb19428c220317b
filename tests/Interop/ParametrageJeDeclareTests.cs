/*
 * Opens the JeDeclare web service settings window through JeDeclareInterop, fills it from a Pilote
 * handler, and checks what the server stored. The handler types a login and password, raises
 * btnAjouter_Click by name to add the account, sets the retrieval time and confirms with OK.
 */
using System;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Global.Interop.JeDeclare;
using VALVIDEX.JeDeclare.Ihm;
using VALVIDEX.Tests.Ihm;
using VALVIDEX.Tests.Serveur;
using ServeurVALVIDEX;
using Xunit;

namespace VALVIDEX.Tests.Interop
{
    public class ParametrageJeDeclareTests
    {
        [Fact]
        public void AfficherParametrageServiceWebJedeclare_EnregistreLeCompteEtLHeure()
        {
            StandIn.Demarrer();
            // A Guid-based login lets the Contains check below find this run's account even if the
            // store already holds others.
            string vLogin = "jd" + Guid.NewGuid().ToString("N");
            bool vAffiche = false;

            // The count Executer returns is expected to be 0 once the handler for the settings
            // window has been used.
            int vRestantes = new Pilote().Sur<ParametrageJeDeclare>(f =>
            {
                Pilote.Champ<VALVIDEXTextBox>(f, "tbxLogin").Text = vLogin;
                Pilote.Champ<VALVIDEXTextBox>(f, "tbxMotDePasse").Text = "secret";
                Pilote.Evenement(f, "btnAjouter_Click");
                Pilote.Champ<VALVIDEXDateTimePicker>(f, "dtpHeure").Value = new DateTime(2024, 1, 1, 6, 30, 0);
                Pilote.Champ<VALVIDEXButton>(f, "btnOK").PerformClick();
            }).Executer(() => vAffiche = new JeDeclareInterop().AfficherParametrageServiceWebJedeclare());

            Assert.True(vAffiche);
            Assert.Equal(0, vRestantes);
            // Lu dans le magasin du serveur : sous Mono, un DateTime? en out revient null par le remoting.
            Assert.Contains(Magasin.ComptesJeDeclare, c => c.Login == vLogin && c.MotDePasse == "secret");
            // Only the time of day is compared; the date part set in the picker is not checked.
            Assert.Equal(new TimeSpan(6, 30, 0), Magasin.HeureRecuperationJeDeclare.Value.TimeOfDay);
        }
    }
}
