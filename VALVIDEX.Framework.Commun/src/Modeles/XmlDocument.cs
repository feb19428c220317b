using System.Collections.Generic;
using System.Xml;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;
using System.Text;

namespace VALVIDEX.Framework.Commun.Modeles
{
    public class ParamAdresse
    {
        /// <summary>
        /// Obtient ou défini Nom.
        /// </summary>
        /// <value>Nom.</value>
        public string Nom { get; set; }
        /// <summary>
        /// Obtient ou défini LieuDit.
        /// </summary>
        /// <value>LieuDit.</value>
        public string LieuDit { get; set; }
        public string Complement { get; set; }
        public int NumeroRue { get; set; }
        public string TypeNumeroRue { get; set; }
        public string Adresse { get; set; }
        public string BP { get; set; }
        public string Ville { get; set; }
        /// <summary>
        /// Obtient ou défini CodePostale.
        /// </summary>
        /// <value>CodePostale.</value>
        public int CodePostale { get; set; }
        public VALVIDEX.Framework.Commun.Modeles.Pays.Pays Pays { get; set; }
    }

    public class VALVIDEXXmlDocument : XmlDocument
    {
        
        /// <summary>
        /// Recherche le premier noeud en fonction des parametres de recherche passés en parametre pNomNoeud,
        /// pNomAttributRechercher et pValeurRecherchee
        /// </summary>
        public XmlNode SimpleSelectSingleNode(string pXpathNoeudParent, 
                                              string pNomNoeud, 
                                              string pNomAttributRechercher, 
                                              string pValeurRecherchee)
        {
            XmlNode resultNode = null;
            // Uses the document root element, whether or not an XML declaration
            // comes first.
            XmlNode noeudParent = this.DocumentElement;
            noeudParent.CreateNavigator();
            string cheminNoeud = (pXpathNoeudParent ?? string.Empty) + "/" + (pNomNoeud ?? string.Empty);
            // Removes every occurrence of the root name, not just the leading one, so a child
            // whose name contains the root name is cut as well.
            cheminNoeud = cheminNoeud.Replace(noeudParent.Name, "");
            resultNode = Naviguer(noeudParent, cheminNoeud);
            resultNode = Selectionner(resultNode, pNomAttributRechercher, pValeurRecherchee);
            return resultNode;
        }

        /// <summary>
        /// Permet de se déplacer à partir d'un noeud passé en parametre d'après le xpath contenu dans cheminNoeud
        /// </summary>
        private static XmlNode Naviguer(XmlNode noeudParent, string cheminNoeud)
        {
            XmlNode result = noeudParent;
            // An empty path or a bare separator means the start node itself is the target.
            if (string.IsNullOrEmpty(cheminNoeud) || cheminNoeud.Equals("/") || cheminNoeud.Equals("//")) return result;
            else
            {
                char[] separateurs = { '/' };
                string[] rTabNoeudFils = cheminNoeud.Split(separateurs);
                List<string> aTmpListe = new List<string>(rTabNoeudFils);
                // Empty segments from leading, trailing or doubled slashes are dropped, so
                // "/a//b/" walks a then b.
                aTmpListe.RemoveAll(delegate(string s) { return string.IsNullOrEmpty(s); });
                rTabNoeudFils = aTmpListe.ToArray();
                if (rTabNoeudFils.Length > 0)
                {
                    //Recherche du premier noeud enfant
                    result = result.FirstChild;

                    while (result != null)
                    {
                        // Only the first sibling whose name matches, ignoring case, is followed;
                        // later siblings with the same name are never searched.
                        if (result.Name.Equals(rTabNoeudFils[0], System.StringComparison.CurrentCultureIgnoreCase))
                        {
                            //Le premier noeud fils du eme niveau est trouvé						
                            //On continue la navigation
                            break;
                        }
                        else
                        {
                            //Deplacement horizontal 
                            result = result.NextSibling;
                        }
                    }

                    if (result != null)
                    {
                        //Creation du xpath du noeud fils
                        StringBuilder rNvxCheminNoeud = new StringBuilder();
                        // Rebuilds the remaining path, e.g. segments a,b,c give "b/c/", for the
                        // recursive call on the matched child.
                        for (int i = 1; i < rTabNoeudFils.Length; i++)
                        {
                            rNvxCheminNoeud.AppendFormat("{0}/", rTabNoeudFils[i]);
                        }

                        //Navigation
                        result = Naviguer(result, rNvxCheminNoeud.ToString());
                    }//Le noeud fils ne fait pas partie de cette branche
                }//Plus de noeud fils	  
            }
            // Null when any segment has no matching child.
            return result;
        }

        /// <summary>
        /// Permet de rechercher le premier noeud possedant le pNomAttributRechercher en parametre, avec la valeur recherchée.
        /// </summary>
        XmlNode Selectionner(XmlNode noeud, string attribut, string valeur)
        {
            XmlNode result = null;
            if (noeud == null) return null;
            //si le paramètre attribut n'est pas renseigné alors renvoyer node directement
            if (string.IsNullOrEmpty(attribut)) return noeud;
            // Nodes without the attribute are skipped by moving to the next sibling; recursion
            // depth grows with the number of siblings scanned.
            if ((noeud.Attributes == null) || (noeud.Attributes[attribut] == null))
                return Selectionner(noeud.NextSibling, attribut, valeur);
            // The value comparison ignores case using the current culture, so results can vary
            // with the thread culture.
            if (noeud.Attributes[attribut].Value.Equals(valeur, System.StringComparison.CurrentCultureIgnoreCase)) result = noeud;
            else result = Selectionner(noeud.NextSibling, attribut, valeur);
            return result;
        }

        /// <summary>
        /// Rechercher si la valeur pValeurRechercher existe dans pNomAttributRechercher avec pXpathNoeud comme noeud container
        /// </summary>
        bool RechercherAttributValeur(string pXpathNoeud, string pNomAttributRechercher, string pValeurRechercher, string pNomAttributValeurAssocie)
        {
            string xpath = null;
            XmlNodeList listeNoeud = null;
            Dictionary<string, string> dicIdTraduction = null;
            bool valexiste = false;
            try
            {
                // Any path is treated as a descendant search from the root, e.g. "a/b" with "id"
                // gives "//a/b[@id]".
                xpath = string.Format("//{0}[@{1}]", pXpathNoeud.Trim('/'), pNomAttributRechercher);
                listeNoeud = SelectNodes(xpath);
                if (listeNoeud.Count > 0)
                {
                    dicIdTraduction = new Dictionary<string, string>();
                    foreach (XmlNode item in listeNoeud)
                    {
                        //ajout du dictionnaire les traductions
                        if (!(dicIdTraduction.ContainsKey(item.Attributes[pNomAttributRechercher].InnerText)))
                            dicIdTraduction.Add(item.Attributes[pNomAttributRechercher].InnerText,
                                                item.Attributes[pNomAttributValeurAssocie].InnerText);
                    }
                    valexiste = dicIdTraduction.ContainsKey(pValeurRechercher);
                }
            }
            catch (System.Exception e)
            {
                Loggers.Default.Error(e, "VALVIDEXXmlDocument.RechercherAttributValeur({0}, {1}, {2}, {3})", pXpathNoeud, pNomAttributRechercher, pValeurRechercher, pNomAttributValeurAssocie);
                throw new VALVIDEXFrameworkException("VALVIDEXXmlDocument.RechercherAttributValeur()", e);
            }
            return valexiste;
        }
    }
}
