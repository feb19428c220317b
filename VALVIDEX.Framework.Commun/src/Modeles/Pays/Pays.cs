/*
 * Builds, on first access, one shared lookup table that maps values of enumListePays to Pays
 * records, each holding a display name, ISO 3166 two- and three-letter codes and an INSEE code.
 * The Dictionnaire_Pays getter takes a private static lock and calls InitialiserDictionnairePays
 * only while the backing field is null. After that it returns the same dictionary instance to
 * every caller. Pays objects can only come from the private constructor, which only the
 * initializer calls, so each key maps to exactly one instance and a record never changes after it
 * is built. The string codes are stored as given and are not unique across entries, so the enum
 * key is the one reliable way to look an entry up.
 */
using System.Collections.Generic;

namespace VALVIDEX.Framework.Commun.Modeles.Pays
{
    
    /// <summary>
    /// Représente un pays
    /// </summary>
    public class Pays
    {
        #region Attributs statiques
        /// <summary>
        /// Backing store for Dictionnaire_Pays. It stays null until the first getter call, then
        /// holds the single dictionary built by InitialiserDictionnairePays. Nothing in this class
        /// ever sets it back to null.
        /// </summary>
        static Dictionary<enumListePays, Pays> _dictionnaire_Pays;
        /// <summary>
        /// A dedicated private lock object, so code outside this class cannot take the same monitor
        /// and hold up the first initialization. Being readonly, it is the same object for every
        /// thread that locks on it.
        /// </summary>
        private static readonly object _verrouDictionnaire_Pays = new object();
        /// <summary>
        /// Permet de retrouver un pays à partir de son code
        /// </summary>
        public static Dictionary<enumListePays, Pays> Dictionnaire_Pays
        {
            // The key is the enum value, not any of the string codes. To find a Pays from
            // Code_Iso_2 or Code_INSEE, a caller must scan the values, and because codes repeat
            // (99425 is on six entries) such a scan can match several records. What is returned is
            // the shared instance itself, so an Add or Remove made by one caller changes what
            // every other caller sees, and that change happens outside the lock.
            get
            {
                // This null test is made under the lock. Once the field holds a dictionary, even a
                // partly filled one, InitialiserDictionnairePays is never called again.
                lock (_verrouDictionnaire_Pays)
                {
                    // A thread that arrives while another is still filling the table waits on the
                    // lock. By the time it reaches this test the field is already set, so it skips
                    // initialization and gets the finished dictionary.
                    if (_dictionnaire_Pays == null)
                    {
                        // If an Add inside throws, for example Dictionary.Add rejecting a key that
                        // is already present, the exception leaves this getter and the lock is
                        // released. That first caller gets the exception, not a dictionary.
                        InitialiserDictionnairePays();
                    }
                }

                // This read happens after the lock is released. Because the field is written once
                // and never cleared, it returns the same reference that the locked check just saw.
                return Pays._dictionnaire_Pays;
            }
        }
        #endregion

        #region Accesseurs
        /// <summary>
        /// This is the key under which the record is stored. The initializer passes the same enum
        /// value as both dictionary key and IdPays for each entry, so Dictionnaire_Pays[p.IdPays]
        /// returns p itself.
        /// </summary>
        public enumListePays IdPays { get; private set; }

        /// <summary>
        /// Nom du pays
        /// </summary>
        public string Nom { get; private set; }

        /// <summary>
        /// Code sur 2 caractères définit par la norme ISO 3166
        /// </summary>
        public string Code_Iso_2 { get; private set; }

        /// <summary>
        /// Code sur 3 caractères définit par la norme ISO 3166
        /// </summary>
        public string Code_Iso_3 { get; private set; }

        /// <summary>
        /// Code sur 5 caractères définit par l'INSEE
        /// </summary>
        public string Code_INSEE { get; private set; }
        #endregion
       
        /// <summary>
        /// Private, so the only Pays objects are the ones InitialiserDictionnairePays builds, and
        /// with private setters a record never changes afterwards. No argument is checked: null and
        /// empty strings are stored as given, as the AUCUN and ANTILLES_NEERLANDAISES entries show.
        /// The codes are stored in upper case, so comparisons against user input should not be
        /// case-sensitive unless the input is normalised first.
        /// </summary>
        private Pays(enumListePays pIdPays, string pNom, string pCode_Iso_2, string pCode_Iso_3, string pCode_INSEE)
        {
            this.IdPays = pIdPays;
            this.Nom = pNom;
            this.Code_Iso_2 = pCode_Iso_2;
            this.Code_Iso_3 = pCode_Iso_3;
            this.Code_INSEE = pCode_INSEE;
        }
        

        /// <summary>
        /// Returns Nom alone. The names are the upper-case, accent-free labels written in the
        /// table, such as "COREE, REPUBLIQUE DE", and not the enum identifiers, so ToString cannot
        /// be used to get back the enum member.
        /// </summary>
        public override string ToString()
        {
            // For AUCUN, whose Nom is string.Empty, this returns that empty string, so a display
            // built from ToString shows nothing for that entry.
            return Nom;
        }


        /// <summary>
        /// Fills the table with one Add per listed enum member. An enum value with no Add here,
        /// including an integer cast to the enum, has no entry: the indexer throws
        /// KeyNotFoundException for it, while TryGetValue returns false. This method must only run
        /// under _verrouDictionnaire_Pays, as the getter does, because it replaces the field and
        /// changes the dictionary with no locking of its own.
        /// </summary>
        private static void InitialiserDictionnairePays()
        {
            // Add is used rather than the indexer, so listing the same key twice throws instead of
            // quietly keeping the later record. The dictionary starts at default capacity and
            // grows as the entries are added.
            Pays._dictionnaire_Pays = new Dictionary<enumListePays, Pays>();
            // AUCUN gets a record whose four text fields are all string.Empty, so a lookup with it
            // succeeds instead of throwing. Code that reads Code_Iso_3 must still allow for null,
            // which ANTILLES_NEERLANDAISES stores.
            Pays._dictionnaire_Pays.Add(enumListePays.AUCUN, new Pays(enumListePays.AUCUN, string.Empty, string.Empty, string.Empty, string.Empty));
            // Each call passes name, ISO 2, ISO 3, then INSEE, in the constructor's parameter
            // order; swapping two string arguments compiles without error. The entries roughly
            // follow the alphabetical order of their names, but lookups depend only on the key,
            // not on where an entry sits.
            Pays._dictionnaire_Pays.Add(enumListePays.AFGHANISTAN, new Pays(enumListePays.AFGHANISTAN, "AFGHANISTAN", "AF", "AFG", "99212"));
            Pays._dictionnaire_Pays.Add(enumListePays.AFRIQUE_DU_SUD, new Pays(enumListePays.AFRIQUE_DU_SUD, "AFRIQUE DU SUD", "ZA", "ZAF", "99303"));
            // The key is ILES_ALAND while Nom reads "ALAND, ILES". Its INSEE code 99105 is also
            // the one given to FINLANDE, so a search by Code_INSEE finds both.
            Pays._dictionnaire_Pays.Add(enumListePays.ILES_ALAND, new Pays(enumListePays.ILES_ALAND, "ALAND, ILES", "AX", "ALA", "99105"));
            Pays._dictionnaire_Pays.Add(enumListePays.ALBANIE, new Pays(enumListePays.ALBANIE, "ALBANIE", "AL", "ALB", "99125"));
            Pays._dictionnaire_Pays.Add(enumListePays.ALGERIE, new Pays(enumListePays.ALGERIE, "ALGERIE", "DZ", "DZA", "99352"));
            Pays._dictionnaire_Pays.Add(enumListePays.ALLEMAGNE, new Pays(enumListePays.ALLEMAGNE, "ALLEMAGNE", "DE", "DEU", "99109"));
            Pays._dictionnaire_Pays.Add(enumListePays.ANDORRE, new Pays(enumListePays.ANDORRE, "ANDORRE", "AD", "AND", "99130"));
            Pays._dictionnaire_Pays.Add(enumListePays.ANGOLA, new Pays(enumListePays.ANGOLA, "ANGOLA", "AO", "AGO", "99395"));
            Pays._dictionnaire_Pays.Add(enumListePays.ANGUILLA, new Pays(enumListePays.ANGUILLA, "ANGUILLA", "AI", "AIA", "99425"));
            // ANTARCTIQUE is the only entry with 99999. INSEE codes are kept as five-character
            // strings, so any numeric parsing or ordering is left to the caller.
            Pays._dictionnaire_Pays.Add(enumListePays.ANTARCTIQUE, new Pays(enumListePays.ANTARCTIQUE, "ANTARCTIQUE", "AQ", "ATA", "99999"));
            Pays._dictionnaire_Pays.Add(enumListePays.ANTIGUA_ET_BARBUDA, new Pays(enumListePays.ANTIGUA_ET_BARBUDA, "ANTIGUA-ET-BARBUDA", "AG", "ATG", "99441"));
            // Code_Iso_3 is null for this entry only, so calling Length or an instance string
            // method on it throws NullReferenceException. Its INSEE code 99431 is shared with
            // ARUBA, BONAIRE, CURACAO and SAINT_MARTIN_PARTIE_NEERLANDAISE.
            Pays._dictionnaire_Pays.Add(enumListePays.ANTILLES_NEERLANDAISES, new Pays(enumListePays.ANTILLES_NEERLANDAISES, "ANTILLES NEERLANDAISES", "AN", null, "99431"));
            Pays._dictionnaire_Pays.Add(enumListePays.ARABIE_SAOUDITE, new Pays(enumListePays.ARABIE_SAOUDITE, "ARABIE SAOUDITE", "SA", "SAU", "99201"));
            Pays._dictionnaire_Pays.Add(enumListePays.ARGENTINE, new Pays(enumListePays.ARGENTINE, "ARGENTINE", "AR", "ARG", "99415"));
            Pays._dictionnaire_Pays.Add(enumListePays.ARMENIE, new Pays(enumListePays.ARMENIE, "ARMENIE", "AM", "ARM", "99252"));
            Pays._dictionnaire_Pays.Add(enumListePays.ARUBA, new Pays(enumListePays.ARUBA, "ARUBA", "AW", "ABW", "99431"));
            Pays._dictionnaire_Pays.Add(enumListePays.AUSTRALIE, new Pays(enumListePays.AUSTRALIE, "AUSTRALIE", "AU", "AUS", "99501"));
            Pays._dictionnaire_Pays.Add(enumListePays.AUTRICHE, new Pays(enumListePays.AUTRICHE, "AUTRICHE", "AT", "AUT", "99110"));
            Pays._dictionnaire_Pays.Add(enumListePays.AZERBAIDJAN, new Pays(enumListePays.AZERBAIDJAN, "AZERBAIDJAN", "AZ", "AZE", "99253"));
            Pays._dictionnaire_Pays.Add(enumListePays.BAHAMAS, new Pays(enumListePays.BAHAMAS, "BAHAMAS", "BS", "BHS", "99436"));
            Pays._dictionnaire_Pays.Add(enumListePays.BAHREIN, new Pays(enumListePays.BAHREIN, "BAHREIN", "BH", "BHR", "99249"));
            Pays._dictionnaire_Pays.Add(enumListePays.BANGLADESH, new Pays(enumListePays.BANGLADESH, "BANGLADESH", "BD", "BGD", "99246"));
            Pays._dictionnaire_Pays.Add(enumListePays.BARBADE, new Pays(enumListePays.BARBADE, "BARBADE", "BB", "BRB", "99434"));
            Pays._dictionnaire_Pays.Add(enumListePays.BELARUS, new Pays(enumListePays.BELARUS, "BELARUS", "BY", "BLR", "99148"));
            Pays._dictionnaire_Pays.Add(enumListePays.BELGIQUE, new Pays(enumListePays.BELGIQUE, "BELGIQUE", "BE", "BEL", "99131"));
            Pays._dictionnaire_Pays.Add(enumListePays.BELIZE, new Pays(enumListePays.BELIZE, "BELIZE", "BZ", "BLZ", "99429"));
            Pays._dictionnaire_Pays.Add(enumListePays.BENIN, new Pays(enumListePays.BENIN, "BENIN", "BJ", "BEN", "99327"));
            // BERMUDES is one of six entries with 99425, along with ANGUILLA, CAIMANES_ILES,
            // ILES_VIERGES_BRITANNIQUES, MONTSERRAT and TURQUES_ET_CAIQUES_ILES.
            Pays._dictionnaire_Pays.Add(enumListePays.BERMUDES, new Pays(enumListePays.BERMUDES, "BERMUDES", "BM", "BMU", "99425"));
            Pays._dictionnaire_Pays.Add(enumListePays.BHOUTAN, new Pays(enumListePays.BHOUTAN, "BHOUTAN", "BT", "BTN", "99214"));
            // Nom can be much longer than the key suggests, here "BOLIVIE, L'ETAT PLURINATIONAL
            // DE", so display widths should be sized on the stored names.
            Pays._dictionnaire_Pays.Add(enumListePays.BOLIVIE, new Pays(enumListePays.BOLIVIE, "BOLIVIE, L'ETAT PLURINATIONAL DE", "BO", "BOL", "99418"));
            Pays._dictionnaire_Pays.Add(enumListePays.BONAIRE, new Pays(enumListePays.BONAIRE, "BONAIRE, SAINT-EUSTACHE ET SABA", "BQ", "BES", "99431"));
            Pays._dictionnaire_Pays.Add(enumListePays.BOSNIE_HERZEGOVINE, new Pays(enumListePays.BOSNIE_HERZEGOVINE, "BOSNIE-HERZEGOVINE", "BA", "BIH", "99118"));
            Pays._dictionnaire_Pays.Add(enumListePays.BOTSWANA, new Pays(enumListePays.BOTSWANA, "BOTSWANA", "BW", "BWA", "99347"));
            // BOUVET_ILE shares 99103 with NORVEGE and SVALBARD_ET_LES_ILES_MAYEN; only the name
            // and ISO codes tell the three apart.
            Pays._dictionnaire_Pays.Add(enumListePays.BOUVET_ILE, new Pays(enumListePays.BOUVET_ILE, "BOUVET, ILE", "BV", "BVT", "99103"));
            Pays._dictionnaire_Pays.Add(enumListePays.BRESIL, new Pays(enumListePays.BRESIL, "BRESIL", "BR", "BRA", "99416"));
            Pays._dictionnaire_Pays.Add(enumListePays.BRUNEI_DARUSSALAM, new Pays(enumListePays.BRUNEI_DARUSSALAM, "BRUNEI DARUSSALAM", "BN", "BRN", "99225"));
            Pays._dictionnaire_Pays.Add(enumListePays.BULGARIE, new Pays(enumListePays.BULGARIE, "BULGARIE", "BG", "BGR", "99111"));
            Pays._dictionnaire_Pays.Add(enumListePays.BURKINA_FASO, new Pays(enumListePays.BURKINA_FASO, "BURKINA FASO", "BF", "BFA", "99331"));
            Pays._dictionnaire_Pays.Add(enumListePays.BURUNDI, new Pays(enumListePays.BURUNDI, "BURUNDI", "BI", "BDI", "99321"));
            Pays._dictionnaire_Pays.Add(enumListePays.CAIMANES_ILES, new Pays(enumListePays.CAIMANES_ILES, "CAIMANES, ILES", "KY", "CYM", "99425"));
            Pays._dictionnaire_Pays.Add(enumListePays.CAMBODGE, new Pays(enumListePays.CAMBODGE, "CAMBODGE", "KH", "KHM", "99234"));
            Pays._dictionnaire_Pays.Add(enumListePays.CAMEROUN, new Pays(enumListePays.CAMEROUN, "CAMEROUN", "CM", "CMR", "99322"));
            Pays._dictionnaire_Pays.Add(enumListePays.CANADA, new Pays(enumListePays.CANADA, "CANADA", "CA", "CAN", "99401"));
            Pays._dictionnaire_Pays.Add(enumListePays.CAP_VERT, new Pays(enumListePays.CAP_VERT, "CAP-VERT", "CV", "CPV", "99396"));
            Pays._dictionnaire_Pays.Add(enumListePays.CENTREAFRICAINE_REPUBLIQUE, new Pays(enumListePays.CENTREAFRICAINE_REPUBLIQUE, "CENTREAFRICAINE, REPUBLIQUE", "CF", "CAF", "99323"));
            Pays._dictionnaire_Pays.Add(enumListePays.CHILI, new Pays(enumListePays.CHILI, "CHILI", "CL", "CHL", "99417"));
            Pays._dictionnaire_Pays.Add(enumListePays.CHINE, new Pays(enumListePays.CHINE, "CHINE", "CN", "CHN", "99216"));
            // CHRISTMAS_ILE shares 99501 with AUSTRALIE, COCOS_KEELING_ILES_DES,
            // HEARD_ET_LES_ILES_MCDONALD_ILE and NORFOLK_ILE, five entries in all.
            Pays._dictionnaire_Pays.Add(enumListePays.CHRISTMAS_ILE, new Pays(enumListePays.CHRISTMAS_ILE, "CHRISTMAS, ILE", "CX", "CXR", "99501"));
            Pays._dictionnaire_Pays.Add(enumListePays.CHYPRE, new Pays(enumListePays.CHYPRE, "CHYPRE", "CY", "CYP", "99254"));
            Pays._dictionnaire_Pays.Add(enumListePays.COCOS_KEELING_ILES_DES, new Pays(enumListePays.COCOS_KEELING_ILES_DES, "COCOS (KEELING), ILES DES", "CC", "CCK", "99501"));
            Pays._dictionnaire_Pays.Add(enumListePays.COLOMBIE, new Pays(enumListePays.COLOMBIE, "COLOMBIE", "CO", "COL", "99419"));
            Pays._dictionnaire_Pays.Add(enumListePays.COMORES, new Pays(enumListePays.COMORES, "COMORES", "KM", "COM", "99397"));
            Pays._dictionnaire_Pays.Add(enumListePays.CONGO, new Pays(enumListePays.CONGO, "CONGO", "CG", "COG", "99324"));
            Pays._dictionnaire_Pays.Add(enumListePays.CONGO_REPUBLIQUE_DEMOCRATIQUE_DE, new Pays(enumListePays.CONGO_REPUBLIQUE_DEMOCRATIQUE_DE, "CONGO, REPUBLIQUE DEMOCRATIQUE DE", "CD", "COD", "99312"));
            Pays._dictionnaire_Pays.Add(enumListePays.COOK_ILES, new Pays(enumListePays.COOK_ILES, "COOK, ILES", "CK", "COK", "99502"));
            Pays._dictionnaire_Pays.Add(enumListePays.COREE_REPUBLIQUE_DE, new Pays(enumListePays.COREE_REPUBLIQUE_DE, "COREE, REPUBLIQUE DE", "KR", "KOR", "99239"));
            Pays._dictionnaire_Pays.Add(enumListePays.COREE_REPUBLIQUE_POPULAIRE_DEMOCRATIQUE_DE, new Pays(enumListePays.COREE_REPUBLIQUE_POPULAIRE_DEMOCRATIQUE_DE, "COREE, REPUBLIQUE POPULAIRE DEMOCRATIQUE DE", "KP", "PRK", "99238"));
            Pays._dictionnaire_Pays.Add(enumListePays.COSTA_RICA, new Pays(enumListePays.COSTA_RICA, "COSTA RICA", "CR", "CRI", "99406"));
            Pays._dictionnaire_Pays.Add(enumListePays.COTE_D_IVOIRE, new Pays(enumListePays.COTE_D_IVOIRE, "COTE D'IVOIRE", "CI", "CIV", "99326"));
            Pays._dictionnaire_Pays.Add(enumListePays.CROATIE, new Pays(enumListePays.CROATIE, "CROATIE", "HR", "HRV", "99119"));
            Pays._dictionnaire_Pays.Add(enumListePays.CUBA, new Pays(enumListePays.CUBA, "CUBA", "CU", "CUB", "99407"));
            Pays._dictionnaire_Pays.Add(enumListePays.CURACAO, new Pays(enumListePays.CURACAO, "CURACAO", "CW", "CUW", "99431"));
            Pays._dictionnaire_Pays.Add(enumListePays.DANEMARK, new Pays(enumListePays.DANEMARK, "DANEMARK", "DK", "DNK", "99101"));
            Pays._dictionnaire_Pays.Add(enumListePays.DJIBOUTI, new Pays(enumListePays.DJIBOUTI, "DJIBOUTI", "DJ", "DJI", "99399"));
            Pays._dictionnaire_Pays.Add(enumListePays.DOMINICAINE_REPUBLIQUE, new Pays(enumListePays.DOMINICAINE_REPUBLIQUE, "DOMINICAINE, REPUBLIQUE", "DO", "DOM", "99408"));
            Pays._dictionnaire_Pays.Add(enumListePays.DOMINIQUE, new Pays(enumListePays.DOMINIQUE, "DOMINIQUE", "DM", "DMA", "99438"));
            Pays._dictionnaire_Pays.Add(enumListePays.EGYPTE, new Pays(enumListePays.EGYPTE, "EGYPTE", "EG", "EGY", "99301"));
            Pays._dictionnaire_Pays.Add(enumListePays.EL_SALVADOR, new Pays(enumListePays.EL_SALVADOR, "EL SALVADOR", "SV", "SLV", "99414"));
            Pays._dictionnaire_Pays.Add(enumListePays.EMIRATS_ARABES_UNIS, new Pays(enumListePays.EMIRATS_ARABES_UNIS, "EMIRATS ARABES UNIS", "AE", "ARE", "99247"));
            Pays._dictionnaire_Pays.Add(enumListePays.EQUATEUR, new Pays(enumListePays.EQUATEUR, "EQUATEUR", "EC", "ECU", "99420"));
            Pays._dictionnaire_Pays.Add(enumListePays.ERYTHEE, new Pays(enumListePays.ERYTHEE, "ERYTHEE", "ER", "ERI", "99317"));
            Pays._dictionnaire_Pays.Add(enumListePays.ESPAGNE, new Pays(enumListePays.ESPAGNE, "ESPAGNE", "ES", "ESP", "99134"));
            Pays._dictionnaire_Pays.Add(enumListePays.ESTONIE, new Pays(enumListePays.ESTONIE, "ESTONIE", "EE", "EST", "99106"));
            Pays._dictionnaire_Pays.Add(enumListePays.ETATS_UNIS, new Pays(enumListePays.ETATS_UNIS, "ETATS-UNIS", "US", "USA", "99404"));
            Pays._dictionnaire_Pays.Add(enumListePays.ETHIOPIE, new Pays(enumListePays.ETHIOPIE, "ETHIOPIE", "ET", "ETH", "99315"));
            Pays._dictionnaire_Pays.Add(enumListePays.FALKLAND_ILE_MALVINAS, new Pays(enumListePays.FALKLAND_ILE_MALVINAS, "FALKLAND, ILE (MALVINAS)", "FK", "FLK", "99427"));
            // FEROE_ILES repeats DANEMARK's 99101, so going from INSEE code to one Pays needs a
            // rule for picking between the two.
            Pays._dictionnaire_Pays.Add(enumListePays.FEROE_ILES, new Pays(enumListePays.FEROE_ILES, "FEROE, ILES", "FO", "FRO", "99101"));
            Pays._dictionnaire_Pays.Add(enumListePays.FIDJI, new Pays(enumListePays.FIDJI, "FIDJI", "FJ", "FJI", "99508"));
            Pays._dictionnaire_Pays.Add(enumListePays.FINLANDE, new Pays(enumListePays.FINLANDE, "FINLANDE", "FI", "FIN", "99105"));
            // FRANCE's INSEE code does not start with 99. NOUVELLE_CALEDONIE, POLYNESIE_FRANCAISE,
            // WALLIS_ET_FUTUNA_ILES, TERRES_AUSTRALES_FRANCAISES and three SAINT entries also fall
            // outside that prefix, so a filter on the prefix must be checked against this table.
            Pays._dictionnaire_Pays.Add(enumListePays.FRANCE, new Pays(enumListePays.FRANCE, "FRANCE", "FR", "FRA", "97000"));
            Pays._dictionnaire_Pays.Add(enumListePays.GABON, new Pays(enumListePays.GABON, "GABON", "GA", "GAB", "99328"));
            Pays._dictionnaire_Pays.Add(enumListePays.GAMBIE, new Pays(enumListePays.GAMBIE, "GAMBIE", "GM", "GMB", "99304"));
            Pays._dictionnaire_Pays.Add(enumListePays.GEORGIE, new Pays(enumListePays.GEORGIE, "GEORGIE", "GE", "GEO", "99255"));
            // GEORGIE_DU_SUD_ET_LES_ILES_SANDWICH_DU_SUD shares 99427 with FALKLAND_ILE_MALVINAS.
            Pays._dictionnaire_Pays.Add(enumListePays.GEORGIE_DU_SUD_ET_LES_ILES_SANDWICH_DU_SUD, new Pays(enumListePays.GEORGIE_DU_SUD_ET_LES_ILES_SANDWICH_DU_SUD, "GEORGIE DU SUD ET LES ILES SANDWICH DU SUD", "GS", "SGS", "99427"));
            Pays._dictionnaire_Pays.Add(enumListePays.GHANA, new Pays(enumListePays.GHANA, "GHANA", "GH", "GHA", "99329"));
            Pays._dictionnaire_Pays.Add(enumListePays.GIBRALTAR, new Pays(enumListePays.GIBRALTAR, "GIBRALTAR", "GI", "GIB", "99133"));
            Pays._dictionnaire_Pays.Add(enumListePays.GRECE, new Pays(enumListePays.GRECE, "GRECE", "GR", "GRC", "99126"));
            Pays._dictionnaire_Pays.Add(enumListePays.GRENADE, new Pays(enumListePays.GRENADE, "GRENADE", "GD", "GRD", "99435"));
            Pays._dictionnaire_Pays.Add(enumListePays.GROENLAND, new Pays(enumListePays.GROENLAND, "GROENLAND", "GL", "GRL", "99430"));
            Pays._dictionnaire_Pays.Add(enumListePays.GUAM, new Pays(enumListePays.GUAM, "GUAM", "GU", "GUM", "99505"));
            Pays._dictionnaire_Pays.Add(enumListePays.GUATEMALA, new Pays(enumListePays.GUATEMALA, "GUATEMALA", "GT", "GTM", "99409"));
            // GUERNESEY, ILE_DE_MAN, JERSEY and ROYAUME_UNI all carry 99132.
            Pays._dictionnaire_Pays.Add(enumListePays.GUERNESEY, new Pays(enumListePays.GUERNESEY, "GUERNESEY", "GG", "GGY", "99132"));
            Pays._dictionnaire_Pays.Add(enumListePays.GUINEE, new Pays(enumListePays.GUINEE, "GUINEE", "GN", "GIN", "99330"));
            Pays._dictionnaire_Pays.Add(enumListePays.GUINEE_BISSAU, new Pays(enumListePays.GUINEE_BISSAU, "GUINEE-BISSAU", "GW", "GNB", "99392"));
            Pays._dictionnaire_Pays.Add(enumListePays.GUINEE_EQUATORIALE, new Pays(enumListePays.GUINEE_EQUATORIALE, "GUINEE EQUATORIALE", "GQ", "GNQ", "99314"));
            Pays._dictionnaire_Pays.Add(enumListePays.GUYANA, new Pays(enumListePays.GUYANA, "GUYANA", "GY", "GUY", "99428"));
            Pays._dictionnaire_Pays.Add(enumListePays.HAITI, new Pays(enumListePays.HAITI, "HAITI", "HT", "HTI", "99410"));
            Pays._dictionnaire_Pays.Add(enumListePays.HEARD_ET_LES_ILES_MCDONALD_ILE, new Pays(enumListePays.HEARD_ET_LES_ILES_MCDONALD_ILE, "HEARD, ILE ET MCDONALD, ILE", "HM", "HMD", "99501"));
            Pays._dictionnaire_Pays.Add(enumListePays.HONDURAS, new Pays(enumListePays.HONDURAS, "HONDURAS", "HN", "HND", "99411"));
            Pays._dictionnaire_Pays.Add(enumListePays.HONG_KONG, new Pays(enumListePays.HONG_KONG, "HONG KONG", "HK", "HKG", "99230"));
            Pays._dictionnaire_Pays.Add(enumListePays.HONGRIE, new Pays(enumListePays.HONGRIE, "HONGRIE", "HU", "HUN", "99112"));
            Pays._dictionnaire_Pays.Add(enumListePays.ILE_DE_MAN, new Pays(enumListePays.ILE_DE_MAN, "ILE DE MAN", "IM", "IMN", "99132"));
            // Shares 99404 with ETATS_UNIS, so the two differ only by name and ISO codes.
            Pays._dictionnaire_Pays.Add(enumListePays.ILES_MINEURS_ELOIGNEES_DES_ETATS_UNIS, new Pays(enumListePays.ILES_MINEURS_ELOIGNEES_DES_ETATS_UNIS, "ILES MINEURS ELOIGNEES DES ETATS-UNIS", "UM", "UMI", "99404"));
            Pays._dictionnaire_Pays.Add(enumListePays.ILES_VIERGES_BRITANNIQUES, new Pays(enumListePays.ILES_VIERGES_BRITANNIQUES, "ILES VIERGES BRITANNIQUES", "VG", "VGB", "99425"));
            // ILES_VIERGES_E_U and PORTO_RICO both use 99432.
            Pays._dictionnaire_Pays.Add(enumListePays.ILES_VIERGES_E_U, new Pays(enumListePays.ILES_VIERGES_E_U, "ILES VIERGES DES ETATS-UNIS", "VI", "VIR", "99432"));
            Pays._dictionnaire_Pays.Add(enumListePays.INDE, new Pays(enumListePays.INDE, "INDE", "IN", "IND", "99223"));
            Pays._dictionnaire_Pays.Add(enumListePays.INDONESIE, new Pays(enumListePays.INDONESIE, "INDONESIE", "ID", "IDN", "99231"));
            Pays._dictionnaire_Pays.Add(enumListePays.IRAN_REPUBLIQUE_ISLAMAIQUE_D, new Pays(enumListePays.IRAN_REPUBLIQUE_ISLAMAIQUE_D, "IRAN, REPUBLIQUE ISLAMAIQUE D'", "IR", "IRN", "99204"));
            Pays._dictionnaire_Pays.Add(enumListePays.IRAQ, new Pays(enumListePays.IRAQ, "IRAQ", "IQ", "IRQ", "99203"));
            Pays._dictionnaire_Pays.Add(enumListePays.IRLANDE, new Pays(enumListePays.IRLANDE, "IRLANDE", "IE", "IRL", "99136"));
            Pays._dictionnaire_Pays.Add(enumListePays.ISLANDE, new Pays(enumListePays.ISLANDE, "ISLANDE", "IS", "ISL", "99102"));
            Pays._dictionnaire_Pays.Add(enumListePays.ISRAEL, new Pays(enumListePays.ISRAEL, "ISRAEL", "IL", "ISR", "99207"));
            Pays._dictionnaire_Pays.Add(enumListePays.ITALIE, new Pays(enumListePays.ITALIE, "ITALIE", "IT", "ITA", "99127"));
            Pays._dictionnaire_Pays.Add(enumListePays.JAMAIQUE, new Pays(enumListePays.JAMAIQUE, "JAMAIQUE", "JM", "JAM", "99426"));
            Pays._dictionnaire_Pays.Add(enumListePays.JAPON, new Pays(enumListePays.JAPON, "JAPON", "JP", "JPN", "99217"));
            Pays._dictionnaire_Pays.Add(enumListePays.JERSEY, new Pays(enumListePays.JERSEY, "JERSEY", "JE", "JEY", "99132"));
            Pays._dictionnaire_Pays.Add(enumListePays.JORDANIE, new Pays(enumListePays.JORDANIE, "JORDANIE", "JO", "JOR", "99222"));
            Pays._dictionnaire_Pays.Add(enumListePays.KAZAKSTAN, new Pays(enumListePays.KAZAKSTAN, "KAZAKSTAN", "KZ", "KAZ", "99256"));
            Pays._dictionnaire_Pays.Add(enumListePays.KENYA, new Pays(enumListePays.KENYA, "KENYA", "KE", "KEN", "99332"));
            Pays._dictionnaire_Pays.Add(enumListePays.KIRGHISZISTAN, new Pays(enumListePays.KIRGHISZISTAN, "KIRGHISZISTAN", "KG", "KGZ", "99257"));
            Pays._dictionnaire_Pays.Add(enumListePays.KIRIBATI, new Pays(enumListePays.KIRIBATI, "KIRIBATI", "KI", "KIR", "99513"));
            Pays._dictionnaire_Pays.Add(enumListePays.KOWEIT, new Pays(enumListePays.KOWEIT, "KOWEIT", "KW", "KWT", "99240"));
            Pays._dictionnaire_Pays.Add(enumListePays.LAO_REPUBLIQUE_DEMOCRATIQUE_POPULAIRE, new Pays(enumListePays.LAO_REPUBLIQUE_DEMOCRATIQUE_POPULAIRE, "LAO, REPUBLIQUE DEMOCRATIQUE POPULAIRE", "LA", "LAO", "99241"));
            Pays._dictionnaire_Pays.Add(enumListePays.LESOTHO, new Pays(enumListePays.LESOTHO, "LESOTHO", "LS", "LSO", "99348"));
            Pays._dictionnaire_Pays.Add(enumListePays.LETTONIE, new Pays(enumListePays.LETTONIE, "LETTONIE", "LV", "LVA", "99107"));
            Pays._dictionnaire_Pays.Add(enumListePays.LIBAN, new Pays(enumListePays.LIBAN, "LIBAN", "LB", "LBN", "99205"));
            Pays._dictionnaire_Pays.Add(enumListePays.LIBERIA, new Pays(enumListePays.LIBERIA, "LIBERIA", "LR", "LBR", "99302"));
            // The key is LIBYENNE_JAMAHIRIYA_ARABE but Nom is "LYBIE", so code that matches on Nom
            // must use the spelling stored here.
            Pays._dictionnaire_Pays.Add(enumListePays.LIBYENNE_JAMAHIRIYA_ARABE, new Pays(enumListePays.LIBYENNE_JAMAHIRIYA_ARABE, "LYBIE", "LY", "LBY", "99316"));
            Pays._dictionnaire_Pays.Add(enumListePays.LIECHTENSTEIN, new Pays(enumListePays.LIECHTENSTEIN, "LIECHTENSTEIN", "LI", "LIE", "99113"));
            Pays._dictionnaire_Pays.Add(enumListePays.LITUANIE, new Pays(enumListePays.LITUANIE, "LITUANIE", "LT", "LTU", "99108"));
            Pays._dictionnaire_Pays.Add(enumListePays.LUXEMBOURG, new Pays(enumListePays.LUXEMBOURG, "LUXEMBOURG", "LU", "LUX", "99137"));
            Pays._dictionnaire_Pays.Add(enumListePays.MACAO, new Pays(enumListePays.MACAO, "MACAO", "MO", "MAC", "99232"));
            Pays._dictionnaire_Pays.Add(enumListePays.EX_REPUBLIQUE_YOUGOSLAVE_DE_MACEDOINE, new Pays(enumListePays.EX_REPUBLIQUE_YOUGOSLAVE_DE_MACEDOINE, "MACEDOINE, EX-REPUBLIQUE YOUGOSLAVE DE", "MK", "MKD", "99156"));
            Pays._dictionnaire_Pays.Add(enumListePays.MADAGASCAR, new Pays(enumListePays.MADAGASCAR, "MADAGASCAR", "MG", "MDG", "99333"));
            Pays._dictionnaire_Pays.Add(enumListePays.MALAISIE, new Pays(enumListePays.MALAISIE, "MALAISIE", "MY", "MYS", "99227"));
            Pays._dictionnaire_Pays.Add(enumListePays.MALAWI, new Pays(enumListePays.MALAWI, "MALAWI", "MW", "MWI", "99334"));
            Pays._dictionnaire_Pays.Add(enumListePays.MALDIVES, new Pays(enumListePays.MALDIVES, "MALDIVES", "MV", "MDV", "99229"));
            Pays._dictionnaire_Pays.Add(enumListePays.MALI, new Pays(enumListePays.MALI, "MALI", "ML", "MLI", "99335"));
            Pays._dictionnaire_Pays.Add(enumListePays.MALTE, new Pays(enumListePays.MALTE, "MALTE", "MT", "MLT", "99144"));
            // MARIANNES_DU_NORD_ILES shares 99505 with GUAM and SAMOA_AMERICAINES.
            Pays._dictionnaire_Pays.Add(enumListePays.MARIANNES_DU_NORD_ILES, new Pays(enumListePays.MARIANNES_DU_NORD_ILES, "MARIANNES DU NORD, ILES", "MP", "MNP", "99505"));
            Pays._dictionnaire_Pays.Add(enumListePays.MAROC, new Pays(enumListePays.MAROC, "MAROC", "MA", "MAR", "99350"));
            Pays._dictionnaire_Pays.Add(enumListePays.MARSHALL_ILES, new Pays(enumListePays.MARSHALL_ILES, "MARSHALL, ILES", "MH", "MHL", "99515"));
            Pays._dictionnaire_Pays.Add(enumListePays.MAURICE, new Pays(enumListePays.MAURICE, "MAURICE", "MU", "MUS", "99390"));
            Pays._dictionnaire_Pays.Add(enumListePays.MAURITANIE, new Pays(enumListePays.MAURITANIE, "MAURITANIE", "MR", "MRT", "99336"));
            Pays._dictionnaire_Pays.Add(enumListePays.MEXIQUE, new Pays(enumListePays.MEXIQUE, "MEXIQUE", "MX", "MEX", "99405"));
            Pays._dictionnaire_Pays.Add(enumListePays.MICRONESIE_ETATS_FEDERES_DE, new Pays(enumListePays.MICRONESIE_ETATS_FEDERES_DE, "MICRONESIE, ETATS FEDERES DE", "FM", "FSM", "99516"));
            Pays._dictionnaire_Pays.Add(enumListePays.MOLDOVA_REPUBLIQUE_DE, new Pays(enumListePays.MOLDOVA_REPUBLIQUE_DE, "MOLDOVA, REPUBLIQUE DE", "MD", "MDA", "99151"));
            Pays._dictionnaire_Pays.Add(enumListePays.MONACO, new Pays(enumListePays.MONACO, "MONACO", "MC", "MCO", "99138"));
            Pays._dictionnaire_Pays.Add(enumListePays.MONGOLIE, new Pays(enumListePays.MONGOLIE, "MONGOLIE", "MN", "MNG", "99242"));
            Pays._dictionnaire_Pays.Add(enumListePays.MONTENEGRO, new Pays(enumListePays.MONTENEGRO, "MONTENEGRO", "ME", "MNE", "99120"));
            Pays._dictionnaire_Pays.Add(enumListePays.MONTSERRAT, new Pays(enumListePays.MONTSERRAT, "MONTSERRAT", "MS", "MSR", "99425"));
            Pays._dictionnaire_Pays.Add(enumListePays.MOZAMBIQUE, new Pays(enumListePays.MOZAMBIQUE, "MOZAMBIQUE", "MZ", "MOZ", "99393"));
            Pays._dictionnaire_Pays.Add(enumListePays.MYANMAR, new Pays(enumListePays.MYANMAR, "MYANMAR", "MM", "MMR", "99224"));
            Pays._dictionnaire_Pays.Add(enumListePays.NAMIBIE, new Pays(enumListePays.NAMIBIE, "NAMIBIE", "NA", "NAM", "99311"));
            Pays._dictionnaire_Pays.Add(enumListePays.NAURU, new Pays(enumListePays.NAURU, "NAURU", "NR", "NRU", "99507"));
            Pays._dictionnaire_Pays.Add(enumListePays.NEPAL, new Pays(enumListePays.NEPAL, "NEPAL", "NP", "NPL", "99215"));
            Pays._dictionnaire_Pays.Add(enumListePays.NICARAGUA, new Pays(enumListePays.NICARAGUA, "NICARAGUA", "NI", "NIC", "99412"));
            Pays._dictionnaire_Pays.Add(enumListePays.NIGER, new Pays(enumListePays.NIGER, "NIGER", "NE", "NER", "99337"));
            Pays._dictionnaire_Pays.Add(enumListePays.NIGERIA, new Pays(enumListePays.NIGERIA, "NIGERIA", "NG", "NGA", "99338"));
            // NIOUE's Nom is "NIUE", another case where the key and the name differ. It also
            // shares 99502 with COOK_ILES, NOUVELLE_ZELANDE and TOKELAOU.
            Pays._dictionnaire_Pays.Add(enumListePays.NIOUE, new Pays(enumListePays.NIOUE, "NIUE", "NU", "NIU", "99502"));
            Pays._dictionnaire_Pays.Add(enumListePays.NORFOLK_ILE, new Pays(enumListePays.NORFOLK_ILE, "NORFOLK, ILE", "NF", "NFK", "99501"));
            Pays._dictionnaire_Pays.Add(enumListePays.NORVEGE, new Pays(enumListePays.NORVEGE, "NORVEGE", "NO", "NOR", "99103"));
            Pays._dictionnaire_Pays.Add(enumListePays.NOUVELLE_CALEDONIE, new Pays(enumListePays.NOUVELLE_CALEDONIE, "NOUVELLE-CALEDONIE", "NC", "NCL", "98800"));
            Pays._dictionnaire_Pays.Add(enumListePays.NOUVELLE_ZELANDE, new Pays(enumListePays.NOUVELLE_ZELANDE, "NOUVELLE-ZELANDE", "NZ", "NZL", "99502"));
            Pays._dictionnaire_Pays.Add(enumListePays.OCEAN_INDIEN_TERRITOIRE_BRITANNIQUE_DE_L, new Pays(enumListePays.OCEAN_INDIEN_TERRITOIRE_BRITANNIQUE_DE_L, "OCEAN INDIEN, TERRITOIRE BRITANNIQUE DE L'", "IO", "IOT", "99308"));
            Pays._dictionnaire_Pays.Add(enumListePays.OMAN, new Pays(enumListePays.OMAN, "OMAN", "OM", "OMN", "99250"));
            // OUGANDA and the later UGANDA entry hold the same ISO 2, ISO 3 and INSEE values under
            // different names, so a reverse search by any code returns two records.
            Pays._dictionnaire_Pays.Add(enumListePays.OUGANDA, new Pays(enumListePays.OUGANDA, "OUGANDA", "UG", "UGA", "99339"));
            Pays._dictionnaire_Pays.Add(enumListePays.OUZBEKISTAN, new Pays(enumListePays.OUZBEKISTAN, "OUZBEKISTAN", "UZ", "UZB", "99258"));
            Pays._dictionnaire_Pays.Add(enumListePays.PAKISTAN, new Pays(enumListePays.PAKISTAN, "PAKISTAN", "PK", "PAK", "99213"));
            // The key PALAU is stored with Nom "PALAOS".
            Pays._dictionnaire_Pays.Add(enumListePays.PALAU, new Pays(enumListePays.PALAU, "PALAOS", "PW", "PLW", "99517"));
            Pays._dictionnaire_Pays.Add(enumListePays.PALESTINE_TERRITOIRE, new Pays(enumListePays.PALESTINE_TERRITOIRE, "PALESTINIEN OCCUPE, TERRITOIRE", "PS", "PSE", "99261"));
            Pays._dictionnaire_Pays.Add(enumListePays.PANAMA, new Pays(enumListePays.PANAMA, "PANAMA", "PA", "PAN", "99413"));
            Pays._dictionnaire_Pays.Add(enumListePays.PAPOUASIE_NOUVELLE_GUINEE, new Pays(enumListePays.PAPOUASIE_NOUVELLE_GUINEE, "PAPOUASIE-NOUVELLE GUINEE", "PG", "PNG", "99510"));
            Pays._dictionnaire_Pays.Add(enumListePays.PARAGUAY, new Pays(enumListePays.PARAGUAY, "PARAGUAY", "PY", "PRY", "99421"));
            Pays._dictionnaire_Pays.Add(enumListePays.PAYS_BAS, new Pays(enumListePays.PAYS_BAS, "PAYS-BAS", "NL", "NLD", "99135"));
            Pays._dictionnaire_Pays.Add(enumListePays.PEROU, new Pays(enumListePays.PEROU, "PEROU", "PE", "PER", "99422"));
            Pays._dictionnaire_Pays.Add(enumListePays.PHILIPPINES, new Pays(enumListePays.PHILIPPINES, "PHILIPPINES", "PH", "PHL", "99220"));
            Pays._dictionnaire_Pays.Add(enumListePays.PITCAIRN, new Pays(enumListePays.PITCAIRN, "PITCAIRN", "PN", "PCN", "99503"));
            Pays._dictionnaire_Pays.Add(enumListePays.POLOGNE, new Pays(enumListePays.POLOGNE, "POLOGNE", "PL", "POL", "99122"));
            Pays._dictionnaire_Pays.Add(enumListePays.POLYNESIE_FRANCAISE, new Pays(enumListePays.POLYNESIE_FRANCAISE, "POLYNESIE FRANCAISE", "PF", "PYF", "98700"));
            Pays._dictionnaire_Pays.Add(enumListePays.PORTO_RICO, new Pays(enumListePays.PORTO_RICO, "PORTO RICO", "PR", "PRI", "99432"));
            Pays._dictionnaire_Pays.Add(enumListePays.PORTUGAL, new Pays(enumListePays.PORTUGAL, "PORTUGAL", "PT", "PRT", "99139"));
            // The key QUATAR is stored with Nom "QATAR", so neither can be derived from the other.
            Pays._dictionnaire_Pays.Add(enumListePays.QUATAR, new Pays(enumListePays.QUATAR, "QATAR", "QA", "QAT", "99248"));
            Pays._dictionnaire_Pays.Add(enumListePays.ROUMANIE, new Pays(enumListePays.ROUMANIE, "ROUMANIE", "RO", "ROU", "99114"));
            Pays._dictionnaire_Pays.Add(enumListePays.ROYAUME_UNI, new Pays(enumListePays.ROYAUME_UNI, "ROYAUME-UNI", "GB", "GBR", "99132"));
            Pays._dictionnaire_Pays.Add(enumListePays.RUSSIE_FEDERATION_DE, new Pays(enumListePays.RUSSIE_FEDERATION_DE, "RUSSIE, FEDERATION DE", "RU", "RUS", "99123"));
            Pays._dictionnaire_Pays.Add(enumListePays.RWANDA, new Pays(enumListePays.RWANDA, "RWANDA", "RW", "RWA", "99340"));
            Pays._dictionnaire_Pays.Add(enumListePays.SAHARA_OCCIDENTAL, new Pays(enumListePays.SAHARA_OCCIDENTAL, "SAHARA OCCIDENTAL", "EH", "ESH", "99389"));
            // SAINT_BARTHELEMY, SAINT_MARTIN and SAINT_PIERRE_ET_MIQUELON use codes starting with
            // 97, like FRANCE, not 99.
            Pays._dictionnaire_Pays.Add(enumListePays.SAINT_BARTHELEMY, new Pays(enumListePays.SAINT_BARTHELEMY, "SAINT BARTHELEMY", "BL", "BLM", "97700"));
            Pays._dictionnaire_Pays.Add(enumListePays.SAINT_KITTS_ET_NEVIS, new Pays(enumListePays.SAINT_KITTS_ET_NEVIS, "SAINT-KITTS-ET-NEVIS", "KN", "KNA", "99442"));
            Pays._dictionnaire_Pays.Add(enumListePays.SAINT_MARIN, new Pays(enumListePays.SAINT_MARIN, "SAINT-MARIN", "SM", "SMR", "99128"));
            Pays._dictionnaire_Pays.Add(enumListePays.SAINT_MARTIN, new Pays(enumListePays.SAINT_MARTIN, "SAINT MARTIN (PARTIE FRANCAISE)", "MF", "MAF", "97800"));
            // The French and Dutch parts of Saint Martin are separate keys with their own ISO
            // codes. The Dutch part takes the shared 99431.
            Pays._dictionnaire_Pays.Add(enumListePays.SAINT_MARTIN_PARTIE_NEERLANDAISE, new Pays(enumListePays.SAINT_MARTIN_PARTIE_NEERLANDAISE, "SAINT MARTIN (PARTIE NEERLANDAISE)", "SX", "SXM", "99431"));
            Pays._dictionnaire_Pays.Add(enumListePays.SAINT_PIERRE_ET_MIQUELON, new Pays(enumListePays.SAINT_PIERRE_ET_MIQUELON, "SAINT-PIERRE-ET-MIQUELON", "PM", "SPM", "97500"));
            Pays._dictionnaire_Pays.Add(enumListePays.VATICAN_ETAT_DE_LA_CITE_DU_SAINT_SIEGE, new Pays(enumListePays.VATICAN_ETAT_DE_LA_CITE_DU_SAINT_SIEGE, "SAINT-SIEGE, ETAT DE LA CITE DU VATICAN", "VA", "VAT", "99129"));
            Pays._dictionnaire_Pays.Add(enumListePays.SAINT_VINCENT_ET_GRENADINES, new Pays(enumListePays.SAINT_VINCENT_ET_GRENADINES, "SAINT-VINCENT-ET-GRENADINES", "VC", "VCT", "99440"));
            Pays._dictionnaire_Pays.Add(enumListePays.SAINTE_HELENE, new Pays(enumListePays.SAINTE_HELENE, "SAINTE-HELENE, ASCENSION ET TRISTAN DA CUNHA", "SH", "SHN", "99306"));
            Pays._dictionnaire_Pays.Add(enumListePays.SAINTE_LUCIE, new Pays(enumListePays.SAINTE_LUCIE, "SAINTE-LUCIE", "LC", "LCA", "99439"));
            Pays._dictionnaire_Pays.Add(enumListePays.SALOMON_ILES, new Pays(enumListePays.SALOMON_ILES, "SALOMON, ILES", "SB", "SLB", "99512"));
            Pays._dictionnaire_Pays.Add(enumListePays.SAMOA, new Pays(enumListePays.SAMOA, "SAMOA", "WS", "WSM", "99506"));
            Pays._dictionnaire_Pays.Add(enumListePays.SAMOA_AMERICAINES, new Pays(enumListePays.SAMOA_AMERICAINES, "SAMOA AMERICAINES", "AS", "ASM", "99505"));
            Pays._dictionnaire_Pays.Add(enumListePays.SAO_TOMBE_ET_PRINCIPE, new Pays(enumListePays.SAO_TOMBE_ET_PRINCIPE, "SAO TOMBE-ET-PRINCIPE", "ST", "STP", "99394"));
            Pays._dictionnaire_Pays.Add(enumListePays.SENEGAL, new Pays(enumListePays.SENEGAL, "SENEGAL", "SN", "SEN", "99341"));
            Pays._dictionnaire_Pays.Add(enumListePays.SERBIE, new Pays(enumListePays.SERBIE, "SERBIE", "RS", "SRB", "99121"));
            Pays._dictionnaire_Pays.Add(enumListePays.SEYCHELLES, new Pays(enumListePays.SEYCHELLES, "SEYCHELLES", "SC", "SYC", "99398"));
            Pays._dictionnaire_Pays.Add(enumListePays.SIERRA_LEONE, new Pays(enumListePays.SIERRA_LEONE, "SIERRA LEONE", "SL", "SLE", "99342"));
            Pays._dictionnaire_Pays.Add(enumListePays.SINGAPOUR, new Pays(enumListePays.SINGAPOUR, "SINGAPOUR", "SG", "SGP", "99226"));
            Pays._dictionnaire_Pays.Add(enumListePays.SLOVAQUIE, new Pays(enumListePays.SLOVAQUIE, "SLOVAQUIE", "SK", "SVK", "99117"));
            Pays._dictionnaire_Pays.Add(enumListePays.SLOVENIE, new Pays(enumListePays.SLOVENIE, "SLOVENIE", "SI", "SVN", "99145"));
            Pays._dictionnaire_Pays.Add(enumListePays.SOMALIE, new Pays(enumListePays.SOMALIE, "SOMALIE", "SO", "SOM", "99318"));
            Pays._dictionnaire_Pays.Add(enumListePays.SOUDAN, new Pays(enumListePays.SOUDAN, "SOUDAN", "SD", "SDN", "99343"));
            // SOUDAN_DU_SUD reuses SOUDAN's 99343 while having its own ISO codes, SS and SSD.
            Pays._dictionnaire_Pays.Add(enumListePays.SOUDAN_DU_SUD, new Pays(enumListePays.SOUDAN_DU_SUD, "SOUDAN DU SUD", "SS", "SSD", "99343"));
            Pays._dictionnaire_Pays.Add(enumListePays.SRI_LANKA, new Pays(enumListePays.SRI_LANKA, "SRI LANKA", "LK", "LKA", "99235"));
            Pays._dictionnaire_Pays.Add(enumListePays.SUEDE, new Pays(enumListePays.SUEDE, "SUEDE", "SE", "SWE", "99104"));
            Pays._dictionnaire_Pays.Add(enumListePays.SUISSE, new Pays(enumListePays.SUISSE, "SUISSE", "CH", "CHE", "99140"));
            Pays._dictionnaire_Pays.Add(enumListePays.SURINAME, new Pays(enumListePays.SURINAME, "SURINAME", "SR", "SUR", "99437"));
            Pays._dictionnaire_Pays.Add(enumListePays.SVALBARD_ET_LES_ILES_MAYEN, new Pays(enumListePays.SVALBARD_ET_LES_ILES_MAYEN, "SVALBARD ET LES ILES MAYEN", "SJ", "SJM", "99103"));
            Pays._dictionnaire_Pays.Add(enumListePays.SWAZILAND, new Pays(enumListePays.SWAZILAND, "SWAZILAND", "SZ", "SWZ", "99391"));
            Pays._dictionnaire_Pays.Add(enumListePays.SYRIENNE_REPUBLIQUE_ARABE, new Pays(enumListePays.SYRIENNE_REPUBLIQUE_ARABE, "SYRIENNE, REPUBLIQUE ARABE", "SY", "SYR", "99206"));
            Pays._dictionnaire_Pays.Add(enumListePays.TADJIKISTAN, new Pays(enumListePays.TADJIKISTAN, "TADJIKISTAN", "TJ", "TJK", "99259"));
            Pays._dictionnaire_Pays.Add(enumListePays.TAIWAN_PROVINCE_DE_CHINE, new Pays(enumListePays.TAIWAN_PROVINCE_DE_CHINE, "TAIWAN, PROVINCE DE CHINE", "TW", "TWN", "99236"));
            Pays._dictionnaire_Pays.Add(enumListePays.TANZANIE_REPUBLIQUE_DE, new Pays(enumListePays.TANZANIE_REPUBLIQUE_DE, "TANZANIE, REPUBLIQUE-UNIE DE", "TZ", "TZA", "99309"));
            Pays._dictionnaire_Pays.Add(enumListePays.TCHAD, new Pays(enumListePays.TCHAD, "TCHAD", "TD", "TCD", "99344"));
            Pays._dictionnaire_Pays.Add(enumListePays.TCHEQUE_REPUBLIQUE, new Pays(enumListePays.TCHEQUE_REPUBLIQUE, "TCHEQUE, REPUBLIQUE", "CZ", "CZE", "99116"));
            // TERRES_AUSTRALES_FRANCAISES uses 98400, another code outside the 99 prefix.
            Pays._dictionnaire_Pays.Add(enumListePays.TERRES_AUSTRALES_FRANCAISES, new Pays(enumListePays.TERRES_AUSTRALES_FRANCAISES, "TERRES AUSTRALES FRANCAISES", "TF", "ATF", "98400"));
            Pays._dictionnaire_Pays.Add(enumListePays.THAILANDE, new Pays(enumListePays.THAILANDE, "THAILANDE", "TH", "THA", "99219"));
            Pays._dictionnaire_Pays.Add(enumListePays.TIMOR_LESTE, new Pays(enumListePays.TIMOR_LESTE, "TIMOR LESTE", "TL", "TLS", "99262"));
            Pays._dictionnaire_Pays.Add(enumListePays.TOGO, new Pays(enumListePays.TOGO, "TOGO", "TG", "TGO", "99345"));
            // The key TOKELAOU is stored with Nom "TOKELAU", and this entry is one of the four
            // that share 99502.
            Pays._dictionnaire_Pays.Add(enumListePays.TOKELAOU, new Pays(enumListePays.TOKELAOU, "TOKELAU", "TK", "TKL", "99502"));
            Pays._dictionnaire_Pays.Add(enumListePays.TONGA, new Pays(enumListePays.TONGA, "TONGA", "TO", "TON", "99509"));
            Pays._dictionnaire_Pays.Add(enumListePays.TRINITE_ET_TOBAGO, new Pays(enumListePays.TRINITE_ET_TOBAGO, "TRINITE-ET-TOBAGO", "TT", "TTO", "99433"));
            Pays._dictionnaire_Pays.Add(enumListePays.TUNISIE, new Pays(enumListePays.TUNISIE, "TUNISIE", "TN", "TUN", "99351"));
            Pays._dictionnaire_Pays.Add(enumListePays.TURKMENISTAN, new Pays(enumListePays.TURKMENISTAN, "TURKMENISTAN", "TM", "TKM", "99260"));
            Pays._dictionnaire_Pays.Add(enumListePays.TURQUES_ET_CAIQUES_ILES, new Pays(enumListePays.TURQUES_ET_CAIQUES_ILES, "TURQUES ET CAICOS, ILES", "TC", "TCA", "99425"));
            Pays._dictionnaire_Pays.Add(enumListePays.TURQUIE, new Pays(enumListePays.TURQUIE, "TURQUIE", "TR", "TUR", "99208"));
            Pays._dictionnaire_Pays.Add(enumListePays.TUVALU, new Pays(enumListePays.TUVALU, "TUVALU", "TV", "TUV", "99511"));
            // This is the second record for the UG and UGA pair. Its Nom "UGANDA" differs from
            // OUGANDA's, so a search by name still tells the two apart.
            Pays._dictionnaire_Pays.Add(enumListePays.UGANDA, new Pays(enumListePays.UGANDA, "UGANDA", "UG", "UGA", "99339"));
            Pays._dictionnaire_Pays.Add(enumListePays.UKRAINE, new Pays(enumListePays.UKRAINE, "UKRAINE", "UA", "UKR", "99155"));
            Pays._dictionnaire_Pays.Add(enumListePays.URUGUAY, new Pays(enumListePays.URUGUAY, "URUGUAY", "UY", "URY", "99423"));
            Pays._dictionnaire_Pays.Add(enumListePays.VANUATU, new Pays(enumListePays.VANUATU, "VANUATU", "VU", "VUT", "99514"));
            Pays._dictionnaire_Pays.Add(enumListePays.VENEZUELA, new Pays(enumListePays.VENEZUELA, "VENEZUELA, REPUBLIQUE BOLIVARIENNE DU", "VE", "VEN", "99424"));
            Pays._dictionnaire_Pays.Add(enumListePays.VIET_NAM, new Pays(enumListePays.VIET_NAM, "VIET NAM", "VN", "VNM", "99243"));
            Pays._dictionnaire_Pays.Add(enumListePays.WALLIS_ET_FUTUNA_ILES, new Pays(enumListePays.WALLIS_ET_FUTUNA_ILES, "WALLIS ET FUTUNA", "WF", "WLF", "98600"));
            Pays._dictionnaire_Pays.Add(enumListePays.YEMEN, new Pays(enumListePays.YEMEN, "YEMEN", "YE", "YEM", "99251"));
            Pays._dictionnaire_Pays.Add(enumListePays.ZAMBIE, new Pays(enumListePays.ZAMBIE, "ZAMBIE", "ZM", "ZMB", "99346"));
            // Last entry. After it the method returns and the getter releases the lock; from then
            // on the filled table is what every caller gets, and it is never rebuilt.
            Pays._dictionnaire_Pays.Add(enumListePays.ZIMBABWE, new Pays(enumListePays.ZIMBABWE, "ZIMBABWE", "ZW", "ZWE", "99310"));
        }
    }
}
