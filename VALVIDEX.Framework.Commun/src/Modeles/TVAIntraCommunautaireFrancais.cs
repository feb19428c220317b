using System;

namespace VALVIDEX.Framework.Commun.Modeles
{
	/// <summary>
	/// Numero de TVA Intracommunautaire Francais <seealso cref="TVAIntraCommunautaire" />.
	/// </summary>
	public class TVAIntraCommunautaireFrancais
	{
		private string _numeroTVAIntracommunautaireFr;
	
		public string NumeroTVAIntracommunautaireFr
		{
			set
			{
				_numeroTVAIntracommunautaireFr = value;
			}
			get
			{
				return _numeroTVAIntracommunautaireFr;
			}
		}

		public bool EstValide
		{
			get 
			{
				// This is recomputed on every read and returns false when the number is null.
				return VerifierTVAIntraComFr(_numeroTVAIntracommunautaireFr);
			}
		}
		/// <summary>
		/// Constructeur paramétré de la classe TVAIntraCommunautaireFrancais.
		/// </summary>
		/// <param name="pNumeroTVAIntracommunautaireFr">Numero de TVA</param>
		public TVAIntraCommunautaireFrancais(string pNumeroTVAIntracommunautaireFr)
		{
			NumeroTVAIntracommunautaireFr = pNumeroTVAIntracommunautaireFr;
		}
		/// <summary>
		/// Cette méthode permet de verifier que le pNumeroTVAIntraComFr donné en entrée
		/// est un numero de TVAIntraCommunautaire francais.
		/// 
		/// La cle TVA est calculée à l'aide du SIREN (les 9 derniers caracteres) :
		///     Modulo(12 + 3 * Modulo(SIREN ; 97) ; 97)
		/// Si celle-ci est inférieure à 10, elle est mise au format 0n. 
		/// 
		/// Enfin, la cle calculée est comparée aux 2 chiffres qui suivent "FR".
		/// </summary>
		/// <param name="pNumeroTVAIntraComFr">Numero de TVA Intracommunautaire.</param>
		/// <returns>
		/// true si le pNumeroTVAIntraComFr est valide, false sinon.
		/// </returns>
		public static bool VerifierTVAIntraComFr(string pNumeroTVAIntraComFr)
		{
			// Cle TVA Intracommunautaire.
			string cleTVAIntracomFr;

			// Partie vérification.
			int partieVery = 0;
			
			// Le numero TVAIntraCom doit etre de longueur 13
			if (string.IsNullOrEmpty(pNumeroTVAIntraComFr) || (pNumeroTVAIntraComFr.Length != 13))
			{
				// 13 characters means "FR", a 2-character key and a 9-digit SIREN. The key sits at
				// index 2 and the SIREN at index 4.
				return false;
			}

			// Le numero TVAIntraCom doit etre francais
			if (pNumeroTVAIntraComFr.Substring(0, 2).ToUpper() != "FR")
			{
				// This check is case-insensitive, unlike the "FR" dispatch in
				// TVAIntraCommunautaire.
				return false;
			}

			// Partie cle tva 
			cleTVAIntracomFr = TVAIntraCommunautaireFrancais.CalculeCleTVAIntracommunautaireFr(pNumeroTVAIntraComFr.Substring(4, 9));
						
			// Affectation de la partie verification du Tva
			if (String.IsNullOrEmpty(cleTVAIntracomFr))
				return false;

			// The key part is compared as a number, so "05" and a computed key of "05" both give
			// 5.
			if (!(Int32.TryParse(pNumeroTVAIntraComFr.Substring(2, 2), out partieVery)))
				return false;

			// Comparaison des deux cles.
			return (Int32.Parse(cleTVAIntracomFr) == partieVery);
		}
		/// <summary>
		/// Cette méthode calcule la cle TVAIntracom francaise à partir d'un SIREN :
		///     Modulo(12 + 3 * Modulo(SIREN ; 97) ; 97)
		/// Si celle-ci est inférieure à 10, elle est mise au format 0n.
		/// </summary>
		/// <param name="pSiren">Siren</param>
		/// <returns>
		/// La TVAIntraCommunautaireFrancais.
		/// L'appelant devra tester si le retour de la méthode est null.
		/// </returns>
		public static string CalculeCleTVAIntracommunautaireFr(string pSiren)
		{
			// Reste pour trouver la cle de TVA pour la France.
			int resteTVA = 0;

			// A null return means the SIREN is invalid. VerifierTVAIntraComFr then returns false.
			if (!SIREN.VerifierValiditeSIREN(pSiren))
				return null;

			// Cle tva = (12 + 3 * (siren modulo 97)) modulo 97.

			resteTVA = Int32.Parse(pSiren);

			// Partie du test.
			resteTVA = resteTVA % 97;

			// On applique la formule du calcul.
			resteTVA = 12 + (3 * resteTVA);

			// Partie du test.
			resteTVA = resteTVA % 97;

			// On ajoute des 0 s'il est inférieur à 10.
			return string.Format("{0:00}", resteTVA);

		}
	}
}
