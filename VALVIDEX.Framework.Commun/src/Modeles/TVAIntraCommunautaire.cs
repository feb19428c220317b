using System;

namespace VALVIDEX.Framework.Commun.Modeles
{
    /// <summary>
    /// Numero de TVAIntraCommunautaire.
    /// </summary>
    /// <remarks>     
    /// <code>
    /// <![CDATA[
    /// //Exemple d'appel : 
    ///            TVAIntraCommunautaire.VerifierTVAIntraCom("FR12345678901");
    /// ]]>
    /// </code>
    /// </remarks>
    public class TVAIntraCommunautaire
    {
        /// <summary>
        /// Représente le numéro de TVA intracommunautaire.
        /// </summary>
        private string _numeroTVAIntracommunautaire;

        /// <summary>
        /// Represente le numero de TVA intracommunautaire.
        /// </summary>
        public string NumeroTVAIntracommunautaire
        {
            set
            {
                // The setter accepts any value, including null. Validity is only evaluated through
                // EstValide.
                _numeroTVAIntracommunautaire = value;
            }
            get
            {
                return _numeroTVAIntracommunautaire;
            }
        }

        /// <summary>
        /// Indique si le numero de TVA est valide.
        /// </summary>
        public bool EstValide
        {
            get
            {
                // This is recomputed on every read, so it always reflects the current
                // NumeroTVAIntracommunautaire.
                return VerifierTVAIntraCom(_numeroTVAIntracommunautaire);
            }
        }

        /// <summary>
        /// Constructeur paramétré.
        /// </summary>
        /// <param name="pNumeroTVAIntracommunautaire">Numero de TVA Intracommunautaire</param>
        public TVAIntraCommunautaire(string pNumeroTVAIntracommunautaire)
        {
            // The value is not validated here, so building an instance from an invalid number is
            // allowed.
            NumeroTVAIntracommunautaire = pNumeroTVAIntracommunautaire;
        }

        /// <summary>
        /// Cette méthode permet de verifier que le pNumeroTVAIntraCom donné en entrée
        /// est un numero de TVAIntraCommunautaire corecte.
        /// </summary>
        /// <param name="pNumeroTVAIntraCom">Numero de TVA à vérifier</param>
        /// <returns>true si le pNumeroTVAIntraCom est valide, false sinon.</returns>
        public static bool VerifierTVAIntraCom(string pNumeroTVAIntraCom)
        {
            // Longueur du numero TVAIntracom.
            int nbCharTVAIntracom;

            // Format du TVAIntraCom du pays i.
            string formatTVA;

            // Longueur du numero TVAIntraCom du pays i.
            int longueurTVA = 0;

            // Le format NumeroTVAIntraCommunautaire est correct pour ce pays
            bool pays = false;

            // Longueur du numero TVAIntraCom.
            nbCharTVAIntracom = pNumeroTVAIntraCom == null ? 0 : pNumeroTVAIntraCom.Length;

            // Le numero TVAIntraCom doit etre au minimum 4 caracteres puisque 
            // le plus petit format (celui de la Roumanie) compte 4 caracteres
            if (String.IsNullOrEmpty(pNumeroTVAIntraCom) || nbCharTVAIntracom < 4)
            {
                // Null, empty and anything shorter than 4 characters are rejected here, because
                // the shortest format in _TVAFormat ("RO##") has 4 characters.
                return false;
            }

            // Si c'est un TVAIntraCom francais, appeler directement la bonne 
            // methode pour la validation.
            if (pNumeroTVAIntraCom.Substring(0, 2) == "FR")
            {
                // The "FR" prefix test is case-sensitive. Every number starting with "FR" is
                // judged only by the French check key and never reaches the format table.
                return TVAIntraCommunautaireFrancais.VerifierTVAIntraComFr(pNumeroTVAIntraCom);
            }

            // Sinon, parcourir tous les pays de l'union européenne et tester chaque format de TVA intracommunautaire.
            for (int i = 0; i != _TVAFormat.Length; i++)
            {
                // String formatage TVA intracom.
                formatTVA = _TVAFormat[i];

                // Longueur du TVAIntraCom de ce pays.
                longueurTVA = formatTVA.Length;

                // Si la longueur du TVAIntraCom correspond alors on va appeler
                // la methode de validationEU.
                if (longueurTVA == nbCharTVAIntracom)
                {
                    // Only formats whose length equals the input length are tested. Several
                    // countries share a length (for example 11 characters for DE, BG, DK, EE, EL,
                    // LT, PT and RO), so the loop continues until one of them matches. This call
                    // is the only place that sets pays, so it stays false until a match.
                    pays = ValideTVAIntracomEuropeen(pNumeroTVAIntraCom, formatTVA, longueurTVA);
                }

                // Si c'est un TVAIntraCom correct on arrete la recherche.
                if (pays)
                {
                    // The first matching format wins. Because of this early return, the order of
                    // _TVAFormat only matters for speed, not for the result.
                    return true;
                }
            }

            // le pNumeroTVAIntraCom saisi ne correspond pas au format d'un TVAIntraCom francais.
            // ni au format d'un TVAIntraCom europeen, on retourne false.
            return false;
        }

        /// <summary>
        /// Cette méthode permet de verifier si le numero de TVAIntraCom donné
        /// en entrée correspond à un pays de l'union européenne.
        /// </summary>
        /// <param name="pTVAChaine">TVAIntraCom à vérifier</param>
        /// <param name="pChaineFormat">Format à tester</param>
        /// <param name="pNbCharFormat">Longueur du format à tester</param>
        /// <returns>true si le pNbCharFormat correspond à un pays de l'union europeenne, false sinon.</returns>
        public static bool ValideTVAIntracomEuropeen(string pTVAChaine, string pChaineFormat, int pNbCharFormat)
        {
            // Char sur le TVAIntraCom à vérifier.
            char charVoulTVA;

            // Char sur le Format TVAIntraCom qui nous sert de masque.
            char charFormatTVA;

            // Parcour des deux chaines en même temps.
            for (int i = 0; i < pNbCharFormat; i++)
            {
                // Char du TVAIntraCom que l'on souhaite verifier.
                charVoulTVA = pTVAChaine[i];

                // Char du masque.
                charFormatTVA = pChaineFormat[i];

                // En fonction du format masque, on verifie le char du TVAIntraCom à verifier.
                switch (charFormatTVA)
                {
                    // Il s'agit d'un chiffre.
                    case '#':
                        // Char.IsDigit accepts any Unicode decimal digit, not only '0' to '9'.
                        if (!Char.IsDigit(charVoulTVA))
                            return false;
                        break;
					// Il s'agit d'un caractère.
                    case '@':
                        // Char.IsLetter accepts any Unicode letter, in either case.
                        if (!Char.IsLetter(charVoulTVA))
                            return false;
                        break;
					// Il s'agit d'une lettre ou d'un chiffre.
                    case '~':
                        if (!Char.IsDigit(charVoulTVA) && !Char.IsLetter(charVoulTVA))
                            return false;
                        break;
                    default:
                        // Any other mask character must match exactly and is case-sensitive. For
                        // example, in "BE0#########" the third character must be '0', and the
                        // country prefix must be uppercase.
                        if (charVoulTVA != charFormatTVA)
                            return false;
                        break;
                }

            }

            // Si l'on atteint cette partie de la méthode, c'est que tout les caractères
            // testé sont correct.
            return true;
        }

        /// <summary>
        /// Liste de format des TVAIntraCom europeens.
        /// FORMATS DES NUMEROS INTRACOMMUNAUTAIRES DES PAYS EUROPEENS.
        /// @ = lettre
        /// # = chiffre
        /// ~ = lettre/chiffre
        /// </summary>
        private static readonly String[] _TVAFormat = new String[]
        {
      "DE#########",
      "ATU########",
      "BE0#########",
      "BG#########",
      "BG##########",
      "CY########@",
      "DK#########",
      "ES~~~~~~~~~",
      "EE#########",
      "FI########",
      "FR###########",
      "EL#########",
      "HU########",
      "IE~~~~~~~~~~~",
      "IT###########",
      "LV###########",
      "LT#########",
      "LT############",
      "LU########",
      "MT########",
      "NL~~~~~~~~~~~",
      "PL##########",
      "PT#########",
      "SK##########",
      "CZ########",
      "CZ#########",
      "CZ##########",
      "RO##",
      "RO###",
      "RO####",
      "RO#####",
      "RO######",
      "RO#######",
      "RO########",
      "RO#########",
      "RO##########",
      "RO###########",
      "RO############",
      "GB~~~~~",
      "GB~~~~~~~~~",
      "GB~~~~~~~~~~~~",
      "SI########",
      "SE############"
        };
    }
}
