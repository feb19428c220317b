/*
 * Merges two TIFFs, of two pages and one page, into a three-page file. It then detaches that file
 * at page 2 and checks, by page size, that the first piece keeps page 1 and the second keeps pages
 * 2 and 3.
 */
using System.Collections.Generic;
using System.Drawing;
using VALVIDEX.Numerisation.Visionneuse;
using Xunit;

namespace VALVIDEX.Tests.Numerisation
{
    public class FusionnerDetacherDocumentTests
    {
        [Fact]
        public void FusionnerDetacherDocument_FusionneDeuxTiffPuisDetacheALaDeuxiemePage()
        {
            string repertoire = OutilsIhm.Repertoire();
            string premier = OutilsIhm.Tiff(repertoire, "a.tif", new Size(100, 100), new Size(120, 120));
            string second = OutilsIhm.Tiff(repertoire, "b.tif", new Size(140, 140));
            string fusionne = null;
            List<string> morceaux = null;
            bool fusion = false, detache = false;

            // The callback handles no window, so any message box raised during the merge or the
            // detach is answered Yes.
            OutilsIhm.AvecReponses(f => false, () =>
            {
                fusion = FusionnerDetacherDocument.FusionnerListeDocument(new List<string> { premier, second }, repertoire, false, false, out fusionne);
                detache = FusionnerDetacherDocument.DetacherImage(fusionne, 2, 3, out morceaux);
            });

            Assert.True(fusion);
            Assert.True(detache);
            Assert.Equal(new[] { new Size(100, 100) }, OutilsIhm.Pages(morceaux[0]));
            Assert.Equal(new[] { new Size(120, 120), new Size(140, 140) }, OutilsIhm.Pages(morceaux[1]));
        }
    }
}
