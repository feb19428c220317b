using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Global.Metier.Modeles.Reference;

namespace VALVIDEX.Global.Metier.Modeles.Ged.FullText
{
    /// <summary>
    /// Contient les infos sur le document GED
    /// </summary>
    [Serializable]
    public class GedFichierMot : IDisposable
    {
        #region Constantes

        /// <summary>
        /// Created lazily on first use and then shared by all instances. Every character in this
        /// set is later replaced by a dot in line text.
        /// </summary>
        private static char[] TabCaractereInvalide
        {
            get
            {
                if (_tabCaractereInvalide == null)
                {
                    _tabCaractereInvalide = new char[] { ',', ';', ':', '\'', '"', '-', '_', '\\', '/' };
                }

                return _tabCaractereInvalide;
            }
        }

        private static char[] _tabCaractereInvalide;


        private static char[] SeparateurPoint
        {
            get
            {
                if (_separateurPoint == null)
                {
                    _separateurPoint = new char[] { '.' };
                }
                return _separateurPoint;
            }
        }

        private static char[] _separateurPoint;

        #endregion

        /// <summary>
        /// Référence technique du document
        /// </summary>
        public ReferenceTechnique ReferenceTechnique { get; private set; }

        /// <summary>
        /// Id du document
        /// </summary>
        public string IdDocument { get; private set; }

        /// <summary>
        /// Nombre de pages
        /// </summary>
        public int NBPages { get; private set; }

        /// <summary>
        /// Liste des mots contenus dans le fichier mot
        /// </summary>
        public List<GedMotFulltext> ListeMots { get; private set; }

        #region FullText

        /// <summary>
        /// Tableau contenant chaque page avec ses mots et leur information
        /// </summary>
        public Dictionary<int, List<GedLigneFulltext>> DictionnairePages { get; private set; }

        #endregion

        /// <summary>
        /// Constructeur de fichier mot
        /// </summary>
        /// <param name="pReference"></param>
        /// <param name="pIdDocument"></param>
        /// <param name="pFluxFichierMot"></param>
        public GedFichierMot(ReferenceTechnique pReference, string pIdDocument, Stream pFluxFichierMot)
        {
            ReferenceTechnique = pReference;
            IdDocument = pIdDocument;
            // ListeMots is always created, but DictionnairePages and NBPages stay null and 0 when
            // the stream is null.
            this.ListeMots = new List<GedMotFulltext>();

            if (pFluxFichierMot != null)
            {
                #region Récupération de tous les mots

                GedMotFulltext gmnMot;
                // Disposing the reader also closes the caller's stream.
                using (StreamReader sr = new StreamReader(pFluxFichierMot, Encoding.Default))
                {
                    DictionnairePages = new Dictionary<int, List<GedLigneFulltext>>();
                    while (!sr.EndOfStream)
                    {
                        gmnMot = new GedMotFulltext(sr.ReadLine());

                        #region On trie les mots par page

                        // A page entry is created only when a word's page number is higher than
                        // every page seen so far. Words are therefore expected in ascending page
                        // order. A word of a skipped lower page gets no entry, and its lines are
                        // never built. A word that failed to parse has page 0 and creates no page.
                        if (this.NBPages < gmnMot.NumPage)
                        {
                            NBPages = gmnMot.NumPage;
                            this.DictionnairePages.Add(NBPages, new List<GedLigneFulltext>());
                        }

                        #endregion

                        this.ListeMots.Add(gmnMot);
                    }
                }

                #endregion

                #region Récupération de l'ensemble des lignes présentes dans le document

                List<GedMotFulltext> listMotParPage;
                List<GedMotFulltext> mLigneCourante = null;
                GedLigneFulltext ligneCourante = null;

                foreach (var page in DictionnairePages)
                {
                    // Lines are grouped by page and then by line number in order of first
                    // appearance. Words keep their file order inside a line.
                    listMotParPage = ListeMots.FindAll(idx => idx.NumPage == page.Key);
                    foreach (var ligne in this.GetListeLigneDelaPage(listMotParPage))
                    {
                        mLigneCourante = listMotParPage.FindAll(p => p.NumLigne == ligne);

                        ligneCourante = new GedLigneFulltext();
                        ligneCourante.NumPage = page.Key;
                        ligneCourante.NumLigne = ligne;
                        foreach (GedMotFulltext mot in mLigneCourante)
                        {
                            ConcatenerMotALaLigne(ligneCourante, mot);
                        }

                        // The returned string is discarded, but the dots and space removal still
                        // happen on the line's StringBuilder.
                        RemplacerCaracteresInvalide(ligneCourante.Texte);
                        StringOutil.SupprimerAccents(ligneCourante.Texte);
                        // The width is computed last, after X, Y and Height have been gathered
                        // from all the words.
                        DefinirRectangleLigne(ligneCourante, mLigneCourante);
                        page.Value.Add(ligneCourante);
                    }
                }

                #endregion
                listMotParPage = null;
                mLigneCourante = null;
                ligneCourante = null;
            }
        }

        /// <summary>
        /// Concatène le motdelaLigne à la ligneCourante
        /// </summary>
        /// <param name="ligneCourante"></param>
        /// <param name="motdeLaLigne"></param>
        private void ConcatenerMotALaLigne(GedLigneFulltext ligneCourante, GedMotFulltext motdeLaLigne)
        {
            // The text is uppercased and appended with no separator, so words of a line run
            // together.
            MiseAJourDimension(ligneCourante, motdeLaLigne);
            ligneCourante.Texte.Append(motdeLaLigne.Texte.ToString().ToUpper());
        }

        /// <summary>
        /// Définie le rectangle pour une ligne : A partir du premier mot et du dernier mot dans la ligne.
        /// </summary>
        /// <param name="pLigne"></param>
        /// <param name="pListeMots"></param>
        private void DefinirRectangleLigne(GedLigneFulltext pLigne, List<GedMotFulltext> pListeMots)
        {
            GedMotFulltext motDepart;
            GedMotFulltext motFin = null;
            motDepart = null;
            try
            {
                //Récupère le rectangle le plus grand à gauche
                motDepart = pListeMots[0];

                //Récupère le rectangle le plus grand à droite
                motFin = pListeMots[pListeMots.Count - 1];

                //Donne la largeur
                pLigne.Largeur = (motFin.X - motDepart.X) + motFin.Largeur;
            }
            catch (Exception e)
            {
                Loggers.Default.Error(e, "GedFichierMot.DefinirRectangleLigne( pLigne,  pListeMots)");
            }
        }

        /// <summary>
        /// Récupère la la liste des lignes du  document
        /// </summary>
        /// <param name="pListeMots"></param>
        /// <returns></returns>
        private List<int> GetListeLigneDelaPage(List<GedMotFulltext> pListeMots)
        {
            // Contains makes this quadratic in the number of words on the page. The result keeps
            // first-seen order.
            List<int> listeLigne = new List<int>();

            foreach (GedMotFulltext mot in pListeMots)
            {
                if (!listeLigne.Contains(mot.NumLigne))
                {
                    listeLigne.Add(mot.NumLigne);
                }
            }
            return listeLigne;
        }


        /// <summary>
        /// Récupère le numéro de la page
        /// </summary>
        /// <param name="pMot"></param>
        /// <returns></returns>
        private int GetNumLigne(GedMotFulltext pMot)
        {
            if (pMot != null)
            {
                return pMot.NumLigne;
            }
            else
            {
                return -1;
            }
        }

        #region Utilitaire
        /// <summary>
        /// Défini la valeur des dimensions des lignes
        /// </summary>
        /// <param name="pligneCourante"></param>
        /// <param name="pmotPage"></param>
        private static void MiseAJourDimension(GedLigneFulltext pligneCourante, GedMotFulltext pmotPage)
        {
            // A value of 0 is treated as "not yet set", so a word really at X=0 does not stay the
            // minimum once a later word is considered.
            if (pligneCourante.X == 0 || pligneCourante.X > pmotPage.X)
            {
                pligneCourante.X = pmotPage.X; //Le plus petit
            }

            // Y keeps the largest word top instead of the smallest.
            if (pligneCourante.Y < pmotPage.Y)
            {
                pligneCourante.Y = pmotPage.Y; //Le plus grand
            }

            //Le plus grand
            if (pligneCourante.Hauteur < pmotPage.Hauteur)
            {
                pligneCourante.Hauteur = pmotPage.Hauteur;
            }
        }

        /// <summary>
        /// Remplace les caractères invalides par des points.
        /// </summary>
        /// <param name="motPage"></param>
        public static void RemplacerCaracteresInvalide(GedMotFulltext motPage)
        {
            foreach (char c in TabCaractereInvalide)
            {
                // StringBuilder.Replace works in place, so the word text is changed directly.
                motPage.Texte.Replace(c, '.');
            }
        }

        /// <summary>
        /// Remplace les caractères invalides par des points et supprime les espaces
        /// </summary>
        /// <param name="pTexte"></param>
        public static string RemplacerCaracteresInvalide(string pTexte)
        {
            pTexte = RemplacerCaracteresInvalide(new StringBuilder(pTexte));
            return pTexte;
        }

        /// <summary>
        /// Remplace les caractères invalide par un point
        /// </summary>
        /// <param name="pTexte"></param>
        /// <returns></returns>
        public static string RemplacerCaracteresInvalide(StringBuilder pTexte)
        {

            foreach (char c in TabCaractereInvalide)
            {
                pTexte = pTexte.Replace(c, '.');
            }
            // Unlike the word overload, this one also removes every space.
            pTexte = pTexte.Replace(" ", string.Empty);
            return pTexte.ToString();
        }

        #endregion

        public override string ToString()
        {
            return string.Format("Fichier de mots {0}/{1} {2}", this.ReferenceTechnique, this.IdDocument, this.NBPages);
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Only drops the references so the data can be collected. No unmanaged resource is
            // released.
            if (this.DictionnairePages != null)
            {
                this.DictionnairePages = null;
            }

            if (this.ListeMots != null)
            {
                this.ListeMots = null;
            }
        }

        #endregion

    }
}
