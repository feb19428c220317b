/*
 * Checks that VALVIDEXBindingList filters keep a view over an origin list that replacements and
 * clearing still reach, and that searches find items in that view, both on the list and through a
 * VALVIDEXDataGridView. Every test builds its own three-person list from Liste.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Win.Outils;
using Xunit;

namespace VALVIDEX.Tests.Win
{
    [Collection("Fenetres")]
    public class RechercheTests
    {
        public class Personne
        {
            public string Nom { get; set; }
            public int Age { get; set; }
        }

        private static VALVIDEXBindingList<Personne> Liste()
        {
            return new VALVIDEXBindingList<Personne>(new List<Personne> {
                new Personne { Nom = "Martin", Age = 40 },
                new Personne { Nom = "Bernard", Age = 25 },
                new Personne { Nom = "Dubois", Age = 31 } });
        }

        [Fact]
        public void VALVIDEXBindingList_Filtre_GardeLesElementsRetenusEtLesRetrouve()
        {
            VALVIDEXBindingList<Personne> liste = Liste();
            // A filter gets each item and the value paired with it, here 30: ages 40, 25 and 31
            // keep Martin and Dubois.
            VALVIDEXBindingListFilterDelegate<Personne> ageMinimum = (p, v) => p.Age >= (int)v;

            liste.ApplyFilters(new List<KeyValuePair<VALVIDEXBindingListFilterDelegate<Personne>, object>> {
                new KeyValuePair<VALVIDEXBindingListFilterDelegate<Personne>, object>(ageMinimum, 30) });

            Assert.Equal(2, liste.Count);
            // The origin list still counts all three items while the view shows two.
            Assert.Equal(3, liste.NombreObjetsOrigine);
            // The index is within the filtered view: Martin is 0, Dubois 1, though Dubois is 2 in
            // the origin list.
            Assert.Equal(1, liste.Find("Nom", "bois", StringSearchModeValeur.Contains));
        }

        [Fact]
        public void VALVIDEXBindingList_RemplacementEtVidageHorsFiltre_RestentAuFiltreSuivant()
        {
            VALVIDEXBindingList<Personne> liste = Liste();
            List<KeyValuePair<VALVIDEXBindingListFilterDelegate<Personne>, object>> filtres = new List<KeyValuePair<VALVIDEXBindingListFilterDelegate<Personne>, object>> {
                new KeyValuePair<VALVIDEXBindingListFilterDelegate<Personne>, object>((p, v) => p.Age >= (int)v, 30) };
            liste.ApplyFilters(filtres);

            // Index 1 of the view is Dubois; Petit, aged 52, passes the filter when it is applied
            // again, so the replacement reached the origin list.
            liste[1] = new Personne { Nom = "Petit", Age = 52 };
            liste.ApplyFilters(filtres);
            Assert.Equal(new[] { "Martin", "Petit" }, liste.Select(p => p.Nom));

            liste.Clear();
            // Clearing while filtered also empties the origin list, so reapplying the filter
            // brings nothing back.
            liste.ApplyFilters(filtres);
            Assert.Empty(liste);
            Assert.Equal(0, liste.NombreObjetsOrigine);
        }

        [Fact]
        public void VALVIDEXDataGridView_Recherche_SelectionneLaLigneTrouvee()
        {
            using (Form formulaire = new Form())
            {
                VALVIDEXDataGridView grille = new VALVIDEXDataGridView();
                formulaire.Controls.Add(grille);
                formulaire.Show();
                grille.DataSource = Liste();

                // Only Bernard, at index 1, starts with this text.
                Assert.True(grille.Recherche<Personne>("Nom", "ber", StringSearchModeValeur.StartsWith, false));
                Assert.Equal(1, grille.CurrentRow.Index);
            }
        }
    }
}
