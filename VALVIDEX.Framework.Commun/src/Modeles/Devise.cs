/*
 * Models a currency as an immutable value holding an area label, a three-letter ISO code, a
 * display name and a conversion rate. The values come from the static ListeDevises table built at
 * the end of the class. The public constructors and DonnerDevise find a table entry by exact ISO
 * match and copy its four fields, either directly or through the copy constructor. CodeDevise
 * packs the ISO characters into an int, one byte per character, and the integer constructor
 * unpacks such an int again, giving a round trip. Equality and hashing look only at the ISO code,
 * so two instances with the same code act as the same key in sets and dictionaries.
 */
using System;
using System.Text;

namespace VALVIDEX.Framework.Commun.Modeles
{
    /// <summary>
    /// Classe immutable de code devise ISO
    /// </summary>
    public class Devise : IEquatable<Devise>
    {


        /// <summary>
        /// Pays Aire geographique de l'object devise
        /// </summary>
        private string _pays;

        /// <summary>
        /// Iso de la devise
        /// </summary>
        private string _iso;

        /// <summary>
        /// Nom de la devise
        /// </summary>
        private string _nomDevise;

        /// <summary>
        /// Taus de conversion de la devise
        /// </summary>
        private double _tauxDevise;

        /// <summary>
        /// Stores the four values as given, with no lookup or check. This constructor builds each
        /// entry of ListeDevises. It never reads the table, so it can run while that static array
        /// is still being initialized.
        /// </summary>
        internal Devise(string pPays, string pIso, string pNomDevise, double pTauxDevise)
        {
            _pays = pPays;
            _iso = pIso;
            _nomDevise = pNomDevise;
            _tauxDevise = pTauxDevise;
        }

        /// <summary>
        /// Constucteur a partir du code iso 3 lettres
        /// </summary>
        /// <param name="pCodeIso"></param>
        /// <exception cref="ArgumentException">Le parametre <paramref name="pCodeIso"/> contient une valeur incorrecte.</exception>
        public Devise(string pCodeIso)
        {
            // Linear, case-sensitive search of ListeDevises: "eur" or " EUR" find nothing, because
            // the comparison is exact string equality.
            Devise lDevise = DonnerDeviseDuTableau(pCodeIso);

            // A miss ends in an ArgumentException that names the parameter, so no half-filled
            // instance is returned. This includes a null code, which matches no table entry.
            if (lDevise == null)
            {
                throw new ArgumentException(string.Format("{0} n'est pas une valeur correcte pour une devise.", pCodeIso), "pCodeIso");
            }
            // Assigning pCodeIso instead of the entry's Iso gives the same value, since the lookup
            // only succeeds on an exact match. The other three fields are copied from the table
            // entry.
            _iso = pCodeIso;
            _pays = lDevise._pays;
            _nomDevise = lDevise._nomDevise;
            _tauxDevise = lDevise._tauxDevise;
        }

        /// <summary>
        /// Copiele la devise
        /// </summary>
        /// <param name="pDevise"></param>
        public Devise(Devise pDevise)
        {
            // Field-by-field copy, and a null pDevise makes the first read throw
            // NullReferenceException. The copy compares equal to its source because only _iso
            // decides equality.
            _iso = pDevise._iso;
            _nomDevise = pDevise._nomDevise;
            _pays = pDevise._pays;
            _tauxDevise = pDevise._tauxDevise;
        }

        /// <summary>
        /// Constructeur a partir du code devise
        /// </summary>
        /// <param name="pCodeDevise"></param>
        /// <exception cref="Exception">Le parametre <paramref name="pCodeDevise"/> contient une valeur incorrecte.</exception>
        public Devise(int pCodeDevise)
        {
            // Keeps the caller's value for the error message, because pCodeDevise is changed
            // below.
            int lCodeOrigine = pCodeDevise;
            // The sign only records whether the currency has a nonzero rate (see CodeDevise), so
            // it is dropped before decoding. For example, -5395781 decodes exactly like 5395781.
            if (pCodeDevise < 0)
                pCodeDevise = -pCodeDevise;
            byte lValChar = 0;
            StringBuilder lValIso = new StringBuilder();
            // Takes bytes from the low end, so the lowest byte becomes the first character,
            // mirroring CodeDevise. Example: 5395781 gives 69 'E' and leaves 21077, which gives 85
            // 'U' and leaves 82, which gives 'R' and leaves 0, ending the loop with "EUR". A code
            // of 0 produces no characters, and no table entry matches that.
            while (pCodeDevise > 0)
            {
                // Masking keeps the value within 0..255, so Convert.ToByte cannot overflow here.
                lValChar = Convert.ToByte(pCodeDevise & 0x0000000000FF);
                lValIso.Append((Char)lValChar);
                // Shifting the non-negative value right by 8 brings the next character's byte
                // down. After three shifts, a three-letter code is used up.
                pCodeDevise = pCodeDevise >> 8;
            }
            // The decoded string is looked up exactly like an ISO code, so any byte sequence that
            // does not spell a table ISO fails.
            Devise lDevise = DonnerDeviseDuTableau(lValIso.ToString());
            if (lDevise == null)
            {
                // Unlike the string constructor, this throws a plain Exception and reports the
                // original signed value.
                throw new Exception(string.Format("{0} n'est pas une valeur correcte pour un code devise.", lCodeOrigine));

            }
            // All four fields, including _iso, come from the table entry found for the decoded
            // string.
            _iso = lDevise._iso;
            _pays = lDevise._pays;
            _nomDevise = lDevise._nomDevise;
            _tauxDevise = lDevise._tauxDevise;
        }



        /// <summary>
        /// Representation sous forme d'entier du code devise, a partir des octets des caracteres de l'iso
        /// le signe negatif est utilise pour les devises qui ont un taux de conversion
        /// </summary>
        public int CodeDevise
        {
            get
            {
                // Builds the int by reading the ISO from its last character to its first,
                // multiplying by 256 at each step, so the first character lands in the lowest
                // byte. For "EUR": 82, then 82*256+85 = 21077, then 21077*256+69 = 5395781. The
                // (byte) cast keeps only the low 8 bits of each character. Three characters fill
                // 24 bits, which fits in an int.
                int lDevise = 0;
                for (int lChar = Iso.Length - 1; lChar >= 0; --lChar)
                {
                    lDevise = lDevise * 256 + (byte) Iso[lChar];
                }
                // A nonzero TauxDevise flips the sign. FRF, with 6.55957 in the table, gives a
                // negative code, while EUR, with 0.0, stays positive. The integer constructor
                // discards this sign, so both forms decode to the same currency.
                if (TauxDevise != (double) 0)
                    return -lDevise;
                else
                    return lDevise;
            }
        }


        /// <summary>
        /// Pays Aire geographique de l'object devise
        /// </summary>
        public string Pays
        {
            get
            {
                return _pays;
            }
            private set
            {
                _pays = value;
            }
        }

        /// <summary>
        /// Iso de la devise
        /// </summary>
        public string Iso
        {
            get
            {
                return _iso;
            }
            private set
            {
                _iso = value;
            }
        }

        /// <summary>
        /// Nom de la devise
        /// </summary>
        public string NomDevise
        {
            get
            {
                return _nomDevise;
            }
            private set
            {
                _nomDevise = value;
            }
        }

        /// <summary>
        /// Taus de conversion de la devise
        /// </summary>
        public double TauxDevise
        {
            get
            {
                return _tauxDevise;
            }
            private set
            {
                _tauxDevise = value;
            }
        }

        /// <summary>
        ///  Egalit pour les devises
        /// </summary>
        /// <param name="pDevise1"></param>
        /// <param name="pDevise2"></param>
        public static bool operator ==(Devise pDevise1, Devise pDevise2)
        {
            // The same reference counts as equal before any field is read, and that includes both
            // sides being null.
            if (ReferenceEquals(pDevise1, pDevise2))
                return true;
            // The casts to object make these plain reference null tests. Comparing as Devise would
            // call this operator again and recurse without end.
            if ((object)pDevise1 == null || (object)pDevise2 == null)
                return false;
            // Only the ISO code is compared, with ordinal string equality. Area, name and rate are
            // ignored, so a copy and its source are equal.
            return pDevise1._iso == pDevise2._iso;
        }

        /// <summary>
        /// N'est pas Egali 
        /// </summary>
        /// <param name="pDevise1"></param>
        /// <param name="pDevise2"></param>
        public static bool operator !=(Devise pDevise1, Devise pDevise2)
        {
            // Defined through == so that the two operators always give opposite answers.
            return !(pDevise1 == pDevise2);
        }


        /// <summary>
        /// Delegates to the operator, so a null argument gives false instead of an exception.
        /// </summary>
        public bool Equals(Devise pOther)
        {
            return this == pOther;
        }

        /// <summary>
        /// A non-Devise argument becomes null through "as", and the operator then returns false,
        /// because this is never null inside an instance method.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Routing through the operator keeps Equals(object), Equals(Devise) and == in
            // agreement.
            return this == (obj as Devise);
        }
        public override int GetHashCode()
        {
            // Hashes the same field that equality compares, so equal instances always get equal
            // hash codes. A null ISO hashes to 0.
            return _iso != null ? _iso.GetHashCode() : 0;
        }

        /// <summary>
        /// Donner la devise le l'iso
        /// </summary>
        public override string ToString()
        {
            // Returns only the ISO code, so formatting or concatenating an instance shows text
            // such as "EUR".
            return this.Iso;
        }

        /// <summary>
        /// Donner la devise par le code iso
        /// </summary>
        /// <param name="pCodeIso"></param>
        public static Devise DonnerDevise(string pCodeIso)
        {
            Devise lDevise = null;

            // Null or empty input returns null without a search. Unlike the constructors, this
            // method has no path that throws for bad input.
            if (pCodeIso != null && pCodeIso.Length > 0)
            {
                lDevise = DonnerDeviseDuTableau(pCodeIso);

                if (lDevise != null)
                {
                    // Hands back a new copy instead of the table entry itself, so callers never
                    // receive one of the ListeDevises objects.
                    return new Devise(lDevise);
                }
            }
            // Both a rejected input and a table miss end here with null, which callers must check.
            return null;
        }

        /// <summary>
        /// Donner la devise dans le tableau par le iso devise
        /// </summary>
        /// <param name="pCodeIso"></param>
        private static Devise DonnerDeviseDuTableau(string pCodeIso)
        {
            // Scans the table in declaration order and returns the first entry whose Iso matches
            // exactly. The result is the shared table object itself, which is why the public
            // callers copy its fields or the whole instance.
            foreach (var lDev in ListeDevises)
            {
               // Uses the string == operator, an ordinal, case-sensitive comparison where null
               // matches nothing in the table.
               if (lDev.Iso == pCodeIso) 
                   return lDev;
            }
            // Null signals a miss. The constructors turn it into an exception, while DonnerDevise
            // passes it on.
            return null;
        }

        #region TABLEAU DEVISE
        /// <summary>
        /// Liste des devises pour s'affranchir des fichiers configs
        /// </summary>
        public static readonly Devise[] ListeDevises = new Devise[] {
                            new Devise("AFGHANISTAN", "AFN", "Afghani",0.0), 
                            new Devise("AFRIQUE DU SUD", "ZAR", "Rand",0.0), 
                            new Devise("ALBANIE", "ALL", "Lek",0.0), 
                            new Devise("ALGERIE", "DZD", "Dinar algérien",0.0), 
                            new Devise("ALLEMAGNE", "DEM", "Deutsche mark",1.95583),
                            new Devise("ANDORRE", "ADP","Peseta",166.386), 
                            new Devise("ANGOLA", "AOA", "Kwanza réajusté",0.0), 
                            new Devise("ANTILLES néerlandaises", "ANG", "Florin des Antilles néerlandaises",0.0), 
                            new Devise("ARABIE SAOUDITE", "SAR", "Rial",0.0), 
                            new Devise("ARGENTINE", "ARS", "Peso",0.0), 
                            new Devise("ARMENIE", "AMD", "Dram",0.0), 
                            new Devise("ARUBA", "AWG", "Florin",0.0), 
                            new Devise("AUSTRALIE", "AUD", "Dollar australien",0.0), 
                            new Devise("AUTRICHE", "ATS", "Schilling",13.7603), 
                            new Devise("AZERBAIDJAN", "AZN", "Manat",0.0), 
                            new Devise("BAHAMAS", "BSD", "Dollar de Bahamas",0.0), 
                            new Devise("BAHREIN", "BHD", "Dinar de Bahrein",0.0), 
                            new Devise("BANGLADESH", "BDT", "Taka",0.0), 
                            new Devise("BARBADE", "BBD", "Dollar de Barbade",0.0), 
                            new Devise("BELGIQUE", "BEF", "Franc belge",40.3399), 
                            new Devise("BELIZE", "BZD", "Dollar de Belizé",0.0), 
                            new Devise("BENIN/BURKINA FASO/COTE-D'IVOIRE/GUINEE BISSAO/MALI/NIGER/SENEGAL/TOGO", "XOF", "Franc CFA",0.0), 
                            new Devise("BERMUDES", "BMD", "Dollar des Bermudes",0.0), 
                            new Devise("BHOUTAN", "BTN", "Ngultrum",0.0), 
                            new Devise("BIELORUSSIE", "BYR", "Rouble biélorusse",0.0), 
                            new Devise("BOLIVIE", "BOB", "Boliviano",0.0), 
                            new Devise("BOSNIE-HERZEGOVINE", "BAM", "Mark convertible",0.0), 
                            new Devise("BOTSWANA", "BWP", "Pula",0.0), 
                            new Devise("BRESIL", "BRL", "Real",0.0), 
                            new Devise("BRUNEI", "BND", "Dollar de Brunei",0.0), 
                            new Devise("BULGARIE", "BGL", "Lev",0.0), 
                            new Devise("BURUNDI", "BIF", "Franc de Burundi",0.0), 
                            new Devise("CAIMANS", "KYD", "Dollar des Iles Caïmans",0.0), 
                            new Devise("CAMBODGE", "KHR", "Riel",0.0), 
                            new Devise("CAMEROUN/REP.CENTRAFRICAINE/CONGO/GABON/GUINEE EQUATORIALE/TCHAD", "XAF", "Franc CFA",0.0), 
                            new Devise("CANADA", "CAD", "Dollar canadien",0.0), 
                            new Devise("CAP-VERT (Iles du)", "CVE", "Escudo du Cap-Vert",0.0), 
                            new Devise("CARAIBES DE L'EST", "XCD", "Dollar des Caraïbes de l'Est",0.0), 
                            new Devise("CHILI", "CLP", "Peso chilien",0.0), 
                            new Devise("CHINE", "CNY", "Renminbi yuan",0.0), 
                            new Devise("CHYPRE", "CYP", "Livre chypriote",0.0), 
                            new Devise("COLOMBIE", "COP", "Peso colombien",0.0), 
                            new Devise("COMORES", "KMF", "Franc des Comores",0.0), 
                            new Devise("CONGO (République démocratique)", "CDF", "Franc congolais",0.0), 
                            new Devise("COREE DU NORD", "KPW", "Won",0.0), 
                            new Devise("COREE DU SUD", "KRW", "Won",0.0), 
                            new Devise("COSTA-RICA", "CRC", "Colon de Costa-Rica",0.0), 
                            new Devise("CROATIE", "HRK", "Kuna",0.0), 
                            new Devise("CUBA", "CUP", "Peso cubain",0.0), 
                            new Devise("DANEMARK", "DKK", "Couronne danoise",0.0), 
                            new Devise("DJIBOUTI", "DJF", "Franc de Djibouti",0.0), 
                            new Devise("DOMINICAINE (République)", "DOP", "Peso dominicain",0.0), 
                            new Devise("EGYPTE", "EGP", "Livre égyptienne",0.0), 
                            new Devise("EMIRATS ARABES UNIS", "AED", "Dirham",0.0), 
                            new Devise("EQUATEUR", "ECS", "Sucre",0.0), 
                            new Devise("ERYTHREE", "ERN", "Nakfa",0.0), 
                            new Devise("ESPAGNE", "ESP", "Peseta",166.386), 
                            new Devise("ESTONIE", "EEK", "Couronne estonienne",0.0), 
                            new Devise("ETATS-UNIS", "USD", "Dollar des Etats-Unis",0.0), 
                            new Devise("ETHIOPIE", "ETB", "Birr éthiopien",0.0), 
                            new Devise("FALKLAND (Iles)", "FKP", "Livre des Falkland",0.0), 
                            new Devise("FIDJI (Iles)", "FJD", "Dollar des Iles Fidji",0.0), 
                            new Devise("FINLANDE", "FIM", "Mark finlandais",5.94573), 
                            new Devise("FONDS MONETAIRE INTERNATIONAL", "XDR", "Droit de tirage spécial (DTS)",0.0), 
                            new Devise("FRANCE", "FRF", "Franc français",6.55957), 
                            new Devise("GAMBIE", "GMD", "Dalasi",0.0), 
                            new Devise("GHANA", "GHS", "Cedi",0.0), 
                            new Devise("GIBRALTAR", "GIP", "Livre de Gibraltar",0.0), 
                            new Devise("GRANDE BRETAGNE", "GBP", "Livre sterling",0.0), 
                            new Devise("GRECE", "GRD", "Drachme" , 340.75),
                            new Devise("GUATEMALA", "GTQ", "Quetzal",0.0), 
                            new Devise("GUINEE", "GNF", "Franc guinéen",0.0), 
                            new Devise("GUYANA", "GYD", "Dollar de Guyana",0.0), 
                            new Devise("HAITI", "HTG", "Gourde",0.0), 
                            new Devise("HONDURAS", "HNL", "Lempira",0.0), 
                            new Devise("HONG KONG", "HKD", "Dollar de Hong Kong",0.0), 
                            new Devise("HONGRIE", "HUF", "Forint", 0.0), 
                            new Devise("INDE", "INR", "Roupie",0.0), 
                            new Devise("INDONESIE", "IDR", "Rupiah",0.0), 
                            new Devise("IRAN (République islamique)", "IRR", "Rial iranien",0.0), 
                            new Devise("IRAQ", "IQD", "Dinar iraquien",0.0), 
                            new Devise("IRLANDE", "IEP", "Livre irlandaise",0.787564), 
                            new Devise("ISLANDE", "ISK", "Couronne islandaise",0.0), 
                            new Devise("ISRAEL", "ILS", "Sheqel",0.0), 
                            new Devise("ITALIE", "ITL", "Lire italienne",1936.27), 
                            new Devise("JAMAIQUE", "JMD", "Dollar jamaïquain",0.0), 
                            new Devise("JAPON", "JPY", "Yen",0.0), 
                            new Devise("JORDANIE", "JOD", "Dinar jordanien",0.0), 
                            new Devise("KAZAKHSTAN", "KZT", "Tenge",0.0), 
                            new Devise("KENYA", "KES", "Shilling du Kenya",0.0), 
                            new Devise("KOWEIT", "KWD", "Dinar koweïtien",0.0), 
                            new Devise("LAOS", "LAK", "Kip",0.0), 
                            new Devise("LESOTHO", "LSL", "Loti",0.0), 
                            new Devise("LETTONIE", "LVL", "Lats",0.0), 
                            new Devise("LIBAN", "LBP", "Livre libanaise",0.0), 
                            new Devise("LIBERIA", "LRD", "Dollar libérien",0.0), 
                            new Devise("LIBYE", "LYD", "Dinar libyen",0.0), 
                            new Devise("LITUANIE", "LTL", "Litas",0.0), 
                            new Devise("LUXEMBOURG", "LUF", "Franc luxembourgeois",40.3399), 
                            new Devise("MACAO", "MOP", "Pataca",0.0), 
                            new Devise("MACEDOINE", "MKD", "Denar",0.0), 
                            new Devise("MADAGASCAR", "MGA", "Ariary",0.0), 
                            new Devise("MALAISIE", "MYR", "Ringgit",0.0), 
                            new Devise("MALAWI", "MWK", "Kwacha",0.0), 
                            new Devise("MALDIVES", "MVR", "Rufiyaa",0.0), 
                            new Devise("MALTE", "MTL", "Livre maltaise",0.0), 
                            new Devise("MAROC", "MAD", "Dirham marocain",0.0), 
                            new Devise("MAURICE (Ile)", "MUR", "Roupie mauricienne",0.0), 
                            new Devise("MAURITANIE", "MRO", "Ouguiya",0.0), 
                            new Devise("MEXIQUE", "MXN", "Peso mexicain",0.0), 
                            new Devise("MOLDAVIE", "MDL", "Leu",0.0), 
                            new Devise("MONGOLIE", "MNT", "Tugrik",0.0), 
                            new Devise("MOZAMBIQUE", "MZM", "Métical",0.0), 
                            new Devise("MYANMAR", "MMK", "Kyat",0.0), 
                            new Devise("NAMIBIE", "NAD", "Dollar namibien",0.0), 
                            new Devise("NEPAL", "NPR", "Roupie népalaise",0.0), 
                            new Devise("NICARAGUA", "NIO", "Cordoba oro",0.0), 
                            new Devise("NIGERIA", "NGN", "Naira",0.0), 
                            new Devise("NORVEGE", "NOK", "Couronne norvégienne",0.0), 
                            new Devise("NOUVELLE-CALEDONIE/POLYNESIE française", "XPF", "Franc CFP",0.0), 
                            new Devise("NOUVELLE-ZELANDE", "NZD", "Dollar néo-zélandais",0.0), 
                            new Devise("OMAN", "OMR", "Rial omanais",0.0), 
                            new Devise("OUGANDA", "UGX", "Shilling ougandais",0.0), 
                            new Devise("OUZBEKISTAN", "UZS", "Soum",0.0), 
                            new Devise("PAKISTAN", "PKR", "Roupie pakistanaise",0.0), 
                            new Devise("PANAMA", "PAB", "Balboa",0.0), 
                            new Devise("PAPOUASIE NOUVELLE-GUINEE", "PGK", "Kina",0.0), 
                            new Devise("PARAGUAY", "PYG", "Guarani",0.0), 
                            new Devise("PAYS-BAS", "NLG", "Florin néerlandais",2.20371), 
                            new Devise("PEROU", "PEN", "Nouveau sol",0.0), 
                            new Devise("PHILIPPINES", "PHP", "Peso philippin",0.0), 
                            new Devise("POLOGNE", "PLN", "Zloty",0.0), 
                            new Devise("PORTUGAL", "PTE", "Escudo",200.482), 
                            new Devise("QATAR", "QAR", "Rial du Qatar",0.0), 
                            new Devise("ROUMANIE", "RON", "Leu (nouveau)",0.0), 
                            new Devise("RUSSIE", "RUB", "Nouveau rouble",0.0), 
                            new Devise("RWANDA", "RWF", "Franc rwandais",0.0), 
                            new Devise("SAINTE HELENE", "SHP", "Livre",0.0), 
                            new Devise("SALOMON (Iles)", "SBD", "Dollar des Iles Salomon",0.0), 
                            new Devise("SALVADOR", "SVC", "Colon du Salvador",0.0), 
                            new Devise("SAMOA occidentales", "WST", "Tala",0.0), 
                            new Devise("SAO TOME et PRINCIPE", "STD", "Dobra",0.0), 
                            new Devise("SERBIE", "RSD", "Dinar Serbe",0.0), 
                            new Devise("SEYCHELLES", "SCR", "Roupie des Seychelles",0.0), 
                            new Devise("SIERRA LEONE", "SLL", "Leone",0.0), 
                            new Devise("SINGAPOUR", "SGD", "Dollar de Singapour",0.0), 
                            new Devise("SLOVAQUIE", "SKK", "Couronne slovaque",0.0), 
                            new Devise("SLOVENIE", "SIT", "Tolar",0.0), 
                            new Devise("SOMALIE", "SOS", "Shilling de Somalie",0.0), 
                            new Devise("SOUDAN", "SDG", "Dinar soudanais",0.0), 
                            new Devise("SRI LANKA", "LKR", "Roupie de Sri Lanka",0.0), 
                            new Devise("SUEDE", "SEK", "Couronne suédoise",0.0), 
                            new Devise("SUISSE", "CHF", "Franc suisse",0.0), 
                            new Devise("SURINAM", "SRG", "Florin de Surinam",0.0), 
                            new Devise("SWAZILAND", "SZL", "Lilangeni",0.0), 
                            new Devise("SYRIE", "SYP", "Livre syrienne",0.0), 
                            new Devise("TADJIKISTAN", "TJS", "Somoni",0.0), 
                            new Devise("TAIWAN", "TWD", "Nouveau dollar de Taïwan",0.0), 
                            new Devise("TANZANIE", "TZS", "Shilling tanzanien",0.0), 
                            new Devise("TCHEQUE (République)", "CZK", "Couronne tchèque",0.0), 
                            new Devise("THAILANDE", "THB", "Baht",0.0), 
                            new Devise("TONGA", "TOP", "Pa'anga",0.0), 
                            new Devise("TRINITE et TOBAGO", "TTD", "Dollar de Trinité et Tobago",0.0), 
                            new Devise("TUNISIE", "TND", "Dinar tunisien",0.0), 
                            new Devise("TURKMENISTAN", "TMT", "Manat",0.0), 
                            new Devise("TURQUIE", "TRY", "Livre turque (nouvelle)",0.0), 
                            new Devise("UKRAINE", "UAH", "Hryvnia",0.0), 
                            new Devise("UNION EUROPEENNE", "EUR", "Euro",0.0), 
                            new Devise("URUGUAY", "UYU", "Peso uruguayen",0.0), 
                            new Devise("VANUATA", "VUV", "Vatu",0.0), 
                            new Devise("VENEZUELA", "VEF", "Bolivar",0.0), 
                            new Devise("VIETNAM", "VND", "Dong",0.0), 
                            new Devise("YEMEN", "YER", "Rial du Yémen",0.0), 
                            new Devise("YOUGOSLAVIE", "YUM", "Nouveau dinar yougoslave",0.0), 
                            new Devise("ZAMBIE", "ZMK", "Kwacha",0.0), 
                            new Devise("ZIMBABWE", "ZWL", "Dollar du Zimbabwe",0.0)};
        #endregion
    }
}
