using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Images;
using WIA;

namespace VALVIDEX.Numerisation.ModuleDeScan
{
    /// <summary>
    /// Numérisation WIA : boucle de scan, choix et nom du scanner
    /// </summary>
    public partial class GestionWIA
    {
        private const string WIA_DIP_DEV_NAME = "Name";

        /// <summary>
        /// Scanne les pages présentes et les enregistre en TIFF
        /// </summary>
        /// <param name="pListeNomFichier">Fichier à produire (mode un fichier) ; reçoit les fichiers créés (mode plusieurs fichiers mono-page)</param>
        /// <param name="pModeUnDocMultiPage">Toutes les pages du chargeur dans un seul fichier</param>
        /// <param name="pModePlusieursFichiersMono">Un fichier par page, créés dans pRepertoireDestination</param>
        /// <param name="pRepertoireDestination">Répertoire des fichiers mono-page</param>
        /// <returns>vrai si au moins une page a été numérisée</returns>
        private bool Scanner(ref List<string> pListeNomFichier, bool pModeUnDocMultiPage, bool pModePlusieursFichiersMono, string pRepertoireDestination)
        {
            if (string.IsNullOrEmpty(DeviceID))
            {
                RecupererScannerDefaut();
            }

            CommonDialogClass dialogue = new CommonDialogClass();
            List<string> listePages = new List<string>();
            do
            {
                ImageFile image = scannerUnePage(dialogue);
                if (image == null)
                {
                    break;
                }
                // La page arrive en JPEG, elle est enregistrée en TIFF par TiffManager, qui garde sa résolution
                string fichierJpeg = FichiersOutils.GetTempFileName(Path.GetTempPath(), "eictmp", "jpg", false);
                image.SaveFile(fichierJpeg);
                string fichierPage;
                using (Image page = Image.FromFile(fichierJpeg))
                using (TiffManager tiff = new TiffManager(page))
                {
                    fichierPage = tiff.SplitTiffImage(Path.GetTempPath(), EncoderValue.CompressionLZW)[0];
                }
                File.Delete(fichierJpeg);
                listePages.Add(fichierPage);
            }
            while ((pModeUnDocMultiPage || pModePlusieursFichiersMono) && DetectionPageSuivante(ScannerSelectionne));

            if (listePages.Count == 0)
            {
                return false;
            }

            if (pModePlusieursFichiersMono)
            {
                foreach (string fichierPage in listePages)
                {
                    string fichier = FichiersOutils.GetTempFileName(pRepertoireDestination, "eictmp", "tif", false);
                    File.Move(fichierPage, fichier);
                    pListeNomFichier.Add(fichier);
                }
            }
            else
            {
                new TiffManager().JoinTiffImages(listePages, pListeNomFichier[0], EncoderValue.CompressionLZW);
                foreach (string fichierPage in listePages)
                {
                    File.Delete(fichierPage);
                }
            }
            return true;
        }

        /// <summary>
        /// Affecte une propriété WIA, désignée par son nom ou son identifiant
        /// </summary>
        private static void SetWIAPropriete(Properties pProprietes, object pPropriete, object pValeur)
        {
            Property propriete = pProprietes.get_Item(ref pPropriete);
            propriete.set_Value(ref pValeur);
        }

        /// <summary>
        /// Retient le premier scanner installé et retourne son nom (vide s'il n'y en a pas)
        /// </summary>
        public string RecupererScannerDefaut()
        {
            DeviceManagerClass deviceManager = new DeviceManagerClass();
            foreach (DeviceInfo info in deviceManager.DeviceInfos)
            {
                if (info.Type == WiaDeviceType.ScannerDeviceType)
                {
                    DeviceID = info.DeviceID;
                    object nom = WIA_DIP_DEV_NAME;
                    return info.Properties.get_Item(ref nom).get_Value().ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Fait choisir le scanner par l'utilisateur et retourne son nom
        /// </summary>
        public string SelectionnerSource()
        {
            CommonDialogClass dialogue = new CommonDialogClass();
            Device scanner = dialogue.ShowSelectDevice(WiaDeviceType.ScannerDeviceType, true, false);
            if (scanner == null)
            {
                return string.Empty;
            }
            DeviceID = scanner.DeviceID;
            object nom = WIA_DIP_DEV_NAME;
            return scanner.Properties.get_Item(ref nom).get_Value().ToString();
        }
    }
}
