/*
 * Numbers documents by the position of their file name in a static list shared by all instances.
 * Setting NomFichier registers the name, Numero reads back its index plus one, and
 * InitialiserListe restarts the numbering.
 */
using System;
using System.Collections.Generic;

namespace VALVIDEX.Global.Metier.Modeles.Demat
{
	[Serializable]
	public class DocumentAIntegrerNumerote : DocumentAIntegrer
	{
		private static List<String> _listeFichiers = new List<String>();

		public DocumentAIntegrerNumerote(String pNomFichier)
		{
			NomFichier = pNomFichier;
		}

		public DocumentAIntegrerNumerote()
		{
		}

		public DocumentAIntegrerNumerote(DocumentAIntegrer pDocument)
			: base(pDocument)
		{
			NomFichier = pDocument.NomFichier;
		}

		public override String NomFichier
		{
			get { return base.NomFichier; }
			set
			{
				// With [a.pdf, b.pdf], renaming a.pdf to c.pdf gives [c.pdf, b.pdf], so Numero
				// stays 1; a first name that is already listed is not added again.
				if (!String.IsNullOrEmpty(base.NomFichier))
				{
					Int32 indexCourant = _listeFichiers.IndexOf(base.NomFichier);
					if (indexCourant != -1)
						_listeFichiers[indexCourant] = value;
					else
						_listeFichiers.Add(value);
				}
				else if (!_listeFichiers.Contains(value))
					_listeFichiers.Add(value);

				base.NomFichier = value;
			}
		}

		public Int32 Numero { get { return _listeFichiers.IndexOf(NomFichier) + 1; } }

		public static void InitialiserListe()
		{
			_listeFichiers.Clear();
		}
	}
}
