/*
 * Checks two Windows Forms components inside the "Fenetres" collection, whose tests xUnit does not
 * run in parallel with each other. The first test covers the images that buttons get from their
 * Action once the form is shown. The second covers a progress bar that runs its queued tasks off
 * the test thread and then disposes its window. That second test installs a
 * WindowsFormsSynchronizationContext while it runs and restores the previous one in finally.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Tests.Ihm;
using Xunit;

namespace VALVIDEX.Tests.Win
{
    /// <summary>
    /// MessagesTests uses the same collection name, so no two window tests run at the same time.
    /// </summary>
    [Collection("Fenetres")]
    public class FenetresTests
    {
        [Fact]
        public void Formulaire_BoutonsAvecAction_OuvreAvecLesImagesDesActions()
        {
            using (VALVIDEXForm formulaire = new VALVIDEXForm())
            {
                VALVIDEXButton btnOk = new VALVIDEXButton();
                btnOk.Action = ImagesActions.TypeActionValeur.OK;
                VALVIDEXButton btnFermer = new VALVIDEXButton();
                btnFermer.Action = ImagesActions.TypeActionValeur.Fermer;
                formulaire.Controls.Add(btnOk);
                formulaire.Controls.Add(btnFermer);
                formulaire.Controls.Add(new ExpandablePanel());

                // The image lists are checked only after Show, once the form is displayed.
                formulaire.Show();

                // Une image par action hors Personnalise : l'énumération et la liste restent alignées.
                Assert.Equal(Enum.GetValues(typeof(ImagesActions.TypeActionValeur)).Length - 1, btnOk.ImageList.Images.Count);
                // An image index is the enum value minus one: if OK had value 3, its image would
                // be at index 2.
                Assert.Equal((int)ImagesActions.TypeActionValeur.OK - 1, btnOk.ImageIndex);
                Assert.Equal((int)ImagesActions.TypeActionValeur.Fermer - 1, btnFermer.ImageIndex);
                // The action images are 16 pixels wide.
                Assert.Equal(16, btnFermer.ImageList.Images[btnFermer.ImageIndex].Width);
            }
        }

        [Fact]
        public void Barre_Lancer_ExecuteLesTachesEnArrierePlanPuisSeFerme()
        {
            Pilote.LierLeContexteAuFil();
            // Saved so that the finally block can put back whatever context was current before.
            SynchronizationContext contexte = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                List<int> fils = new List<int>();
                Barre barre = new Barre("Traitement");
                barre.Ajouter("Première tâche", (b, o) => fils.Add(Thread.CurrentThread.ManagedThreadId));
                barre.Ajouter("Seconde tâche", (b, o) => fils.Add(Thread.CurrentThread.ManagedThreadId));

                barre.Lancer();

                // Both tasks have run by the time Lancer returns, so the count is checked at once.
                Assert.Equal(2, fils.Count);
                Assert.DoesNotContain(Thread.CurrentThread.ManagedThreadId, fils);
                // FenetreCourante is reached through the static ObjetBarre, so it still refers to
                // the window the run has just closed.
                Assert.True(Barre.ObjetBarre.FenetreCourante.IsDisposed);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(contexte);
            }
        }
    }
}
