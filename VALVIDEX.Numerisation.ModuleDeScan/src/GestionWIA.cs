/*
 * Wraps the WIA automation library to drive one scanner, chosen by matching DeviceID against the
 * devices the manager lists. Each page scan reconnects to that device, sets 300 DPI in both
 * directions and the CouleurScan color mode on its first item, then asks a common dialog to
 * transfer the page as JPEG. DetectionPageSuivante reads a device's document handling properties
 * to tell whether the feeder holds another page. The two public entry points build a list of file
 * names and hand it by reference to Scanner, along with a multi-page flag, a second flag and a
 * destination directory.
 */
using VALVIDEX.Framework.Images;
using System;
using System.Collections.Generic;
using WIA;

namespace VALVIDEX.Numerisation.ModuleDeScan
{
    /// <summary>
    /// Represente un point de contact avec la gestion des scanners
    /// </summary>
    public partial class GestionWIA
    {
        /// <summary>
        /// Members are cast to int and written to the color mode property in scannerUnePage, so
        /// each member's numeric value is what the device receives.
        /// </summary>
        public enum ColorScan: int
        {
            COLOR_SCAN_COULEUR = 1, // WiaImgFmt_COLOR
            COLOR_SCAN_GRIS = 2, // WiaImgFmt_GRAYSCALE
            COLOR_SCAN_NOIR_BLANC = 4, // WiaImgFmt_BLACKANDWHITE
        }

        /// <summary>
        /// Black and white until CouleurScan is set; it is read at each page scan, so a change
        /// applies from the next page on.
        /// </summary>
        GestionWIA.ColorScan _couleurScan = GestionWIA.ColorScan.COLOR_SCAN_NOIR_BLANC;

        /// <summary>
        /// Propriété que permet de configurer la couleur de scan
        /// </summary>
        public ColorScan CouleurScan 
        { 
            get { return _couleurScan; }
            set { _couleurScan = value; }
        }

        /// <summary>
        /// Replaced by a fresh connection on every scannerUnePage call.
        /// </summary>
        Device ScannerSelectionne;
        /// <summary>
        /// Compared for exact equality with each listed DeviceInfo.DeviceID; with no match,
        /// InitialiserScanner throws.
        /// </summary>
        string DeviceID;

        private const uint WIA_RESERVED_FOR_NEW_PROPS = 1024;
        private const uint WIA_DIP_FIRST = 2;
        /// <summary>
        /// Worked chain: DIP first is 2, DPA 1026, DPC 2050 and DPS 3074, so status comes to 3087
        /// and select to 3088, the values noted in DetectionPageSuivante.
        /// </summary>
        private const uint WIA_DPA_FIRST = WIA_DIP_FIRST + WIA_RESERVED_FOR_NEW_PROPS;
        private const uint WIA_DPC_FIRST = WIA_DPA_FIRST + WIA_RESERVED_FOR_NEW_PROPS;
        private const uint WIA_DPS_FIRST = WIA_DPC_FIRST + WIA_RESERVED_FOR_NEW_PROPS;
        private const uint WIA_DPS_DOCUMENT_HANDLING_STATUS = WIA_DPS_FIRST + 13;
        private const uint WIA_DPS_DOCUMENT_HANDLING_SELECT = WIA_DPS_FIRST + 14;
        private const uint WIA_DPS_DOCUMENT_HANDLING_SELECT_FEEDER = 1;
        private const uint WIA_DPS_DOCUMENT_HANDLING_SELECT_FLATBED = 2;
        private const uint WIA_DPS_DOCUMENT_HANDLING_STATUS_FEED_READY = 1;

        /// <summary>
        /// Passed as property keys through ParametrerScanner to SetWIAPropriete.
        /// </summary>
        private const string WIA_SCAN_COLOR_MODE = "6146";
        private const string WIA_HORIZONTAL_SCAN_RESOLUTION_DPI = "6147";
        private const string WIA_VERTICAL_SCAN_RESOLUTION_DPI = "6148";
        private const string WIA_HORIZONTAL_SCAN_START_PIXEL = "6149";
        private const string WIA_VERTICAL_SCAN_START_PIXEL = "6150";
        private const string WIA_HORIZONTAL_SCAN_SIZE_PIXELS = "6151";
        private const string WIA_VERTICAL_SCAN_SIZE_PIXELS = "6152";
        private const string WIA_SCAN_BRIGHTNESS_PERCENTS = "6154";
        private const string WIA_SCAN_CONTRAST_PERCENTS = "6155";
        private const string WIA_BITS_PER_PIXEL = "4104";
        private const string WIA_IPA_FORMAT = "4106";
        private const string WIA_IPA_COMPRESSION = "4107";

        public GestionWIA()
        {
        }

      
        /// <summary>
        /// Methode qui permet de scanner un fichier et qui indique si le scan a reussi
        /// </summary>
        /// <param name="pNomFichier"></param>
        /// <param name="pModeUnDocMultiPage"></param>
        /// <returns></returns>
        public bool ScannerUnFichier(string pNomFichier, bool pModeUnDocMultiPage)
        {
             // Wraps the single name in a list, since Scanner takes a list by reference.
             List<string> nomFichier = new List<string>(); ;
             nomFichier.Add(pNomFichier);


             // Passes the multi-page flag through, false as the second flag and an empty
             // destination directory.
             return Scanner(ref nomFichier, pModeUnDocMultiPage, false,string.Empty);

        }

        /// <summary>
        /// le pilote ne sait pas scanner plusieurs fichiers
        /// </summary>
        /// <param name="pRepertoireDestination"></param>
        /// <returns></returns>
        public List<string> ScannerPlusieursFichiersMono(string pRepertoireDestination)
        {
            List<string> listeNomFichier = new List<string>();

            // Starts from an empty list. Because it is passed by ref, whatever list the variable
            // holds after Scanner returns is what the caller gets.
            Scanner(ref listeNomFichier, false, true, pRepertoireDestination);

            return listeNomFichier;
        }

        private ImageFile scannerUnePage(CommonDialogClass pDialogue)
        {

            ImageFile returnImage = null;

            try
            {

                // A new connection is made for every page. If DeviceID matches no device, the
                // throw lands in the catch below and the method returns null.
                ScannerSelectionne = InitialiserScanner();
                // WIA collections are indexed from 1, so this is the device's first item.
                Item scannerItem = ScannerSelectionne.Items[1];

                // set value for scanner item properties

                ParametrerScanner(scannerItem, WIA_HORIZONTAL_SCAN_RESOLUTION_DPI, 300);
                ParametrerScanner(scannerItem, WIA_VERTICAL_SCAN_RESOLUTION_DPI, 300);
                
                // The color mode is applied after both resolutions and before the transfer.
                ParametrerScanner(scannerItem, WIA_SCAN_COLOR_MODE, (int)CouleurScan);

                // The page is requested as JPEG, and a non-null result is cast to ImageFile.
                object image = pDialogue.ShowTransfer(scannerItem, WIA.FormatID.wiaFormatJPEG, true);
                if (image != null)
                {
                    returnImage = (ImageFile)image;
                   
                    
                }
            }
            catch (Exception ex)
            {
                
            }



            // Null when the transfer gave nothing or when any step threw, since the catch discards
            // the exception.
            return returnImage;
        }




        /// <summary>
        /// Parametrage du scanner
        /// </summary>
        /// <param name="scannnerItem"></param>
        /// <param name="pPropriete"></param>
        /// <param name="pValeur"></param>
        private static void ParametrerScanner(Item scannnerItem, string pPropriete, int pValeur)
        {
            // The int and string overloads differ only in the value type handed to SetWIAPropriete
            // along with the item's Properties.
            SetWIAPropriete(scannnerItem.Properties, pPropriete, pValeur);
        }

        private static void ParametrerScanner(Item scannnerItem, string pPropriete, string pValeur)
        {
            SetWIAPropriete(scannnerItem.Properties, pPropriete, pValeur);
        }

        private bool DetectionPageSuivante(Device wia)
        {
            // détection de la présence d'une autre page à imprimer
            // 
            // WIA_DPS_DOCUMENT_HANDLING_SELECT      = 3088
            // WIA_DPS_DOCUMENT_HANDLING_STATUS      = 3087
            // WIA_DPS_DOCUMENT_HANDLING_SELECT_FEEDER  = 0x1 = Lecteur ADF est sélectionné comme source actuelle

            // Determines whether a document is in the document feeder. Valid flag values are FEED_READY (0x1) or FLAT_READY (0x2). 

            // WIA_DPS_DOCUMENT_HANDLING_STATUS_FEED_READY = 0x1


            try
            {
                Property WIA_DPS_DOCUMENT_HANDLING_SELECT_PROPERTY = null;
                Property WIA_DPS_DOCUMENT_HANDLING_STATUS_PROPERTY = null;

                // Every device property is visited, and the last match for each of the two IDs is
                // kept. Each value is read with ToString, so a property whose value is null throws
                // and ends at the catch.
                foreach (Property WIA_property in wia.Properties)
                {


                    string PropertyName = WIA_property.Name;
                    string PropertyValue = WIA_property.get_Value().ToString();

                    if (WIA_property.PropertyID == WIA_DPS_DOCUMENT_HANDLING_SELECT)
                    {
                        WIA_DPS_DOCUMENT_HANDLING_SELECT_PROPERTY = WIA_property;
                    }

                    if (WIA_property.PropertyID == WIA_DPS_DOCUMENT_HANDLING_STATUS)
                    {
                        WIA_DPS_DOCUMENT_HANDLING_STATUS_PROPERTY = WIA_property;
                    }
                }

                // The status is consulted only when the select value has the feeder bit set. For
                // example, select 3 leads to the status check, while select 2 skips to return
                // true.
                if ((Convert.ToUInt32(WIA_DPS_DOCUMENT_HANDLING_SELECT_PROPERTY.get_Value()) & WIA_DPS_DOCUMENT_HANDLING_SELECT_FEEDER) != 0)
                {


                    // est on sur une impression scanner
                    return (Convert.ToUInt32(WIA_DPS_DOCUMENT_HANDLING_STATUS_PROPERTY.get_Value()) & WIA_DPS_DOCUMENT_HANDLING_STATUS_FEED_READY) != 0;
                }
            }
            catch (Exception ex)
            {
                
            }

            // Reached when the feeder bit is clear, when either property is absent (the null
            // dereference throws) or when reading fails.
            return true;
        }

        private Device InitialiserScanner()
        {

            // A new manager is created on each call, and the connected devices are walked in its
            // listed order.
            var deviceManager = new DeviceManagerClass();
            foreach (DeviceInfo info in deviceManager.DeviceInfos)
            {
                if (info.DeviceID == DeviceID)
                {
                    var properties = info.Properties;
                    return info.Connect();
                }
            }

            // Thrown when no DeviceInfo matches, including when DeviceID is null.
            throw new Exception("Scanner not found - Is it setup in DeviceID?");
        }
    }
}
