// Stand-in for the WIA 2.0 automation library (wiaaut.dll, COM interop namespace WIA) and for a scanner
// behind it. WIA and scanners do not exist on Linux/Mono. This assembly exposes the members of WIA that
// VALVIDEX calls (DeviceManagerClass, DeviceInfo, Device, Item, Property, Properties, CommonDialogClass,
// ImageFile, FormatID) and "scans" by handing out, one page per transfer, the images of the folder named
// by RepertoireImages in Interop.WIA.dll.config beside this assembly. The folder's images, in name order,
// are the sheets in the document feeder; when all are taken the feeder is empty and is filled again at
// the next connection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace WIA
{
    /// <summary>
    /// Types de périphériques WIA
    /// </summary>
    public enum WiaDeviceType
    {
        ScannerDeviceType = 1
    }

    /// <summary>
    /// Formats de transfert WIA
    /// </summary>
    public static class FormatID
    {
        public const string wiaFormatJPEG = "{B96B3CAE-0728-11D3-9D7B-0000F81EF32E}";
    }

    /// <summary>
    /// Une propriété WIA ; la valeur d'une propriété d'état est lue à chaque demande
    /// </summary>
    public class Property
    {
        private object _valeur;
        private readonly Func<object> _lecture;

        internal Property(int pId, string pNom, object pValeur, Func<object> pLecture = null)
        {
            PropertyID = pId;
            Name = pNom;
            _valeur = pValeur;
            _lecture = pLecture;
        }

        public int PropertyID { get; private set; }

        public string Name { get; private set; }

        public object get_Value()
        {
            return _lecture != null ? _lecture() : _valeur;
        }

        public void set_Value(ref object pValeur)
        {
            _valeur = pValeur;
        }
    }

    /// <summary>
    /// Propriétés d'un périphérique ou d'un élément, désignées par leur nom ou leur identifiant
    /// </summary>
    public class Properties : IEnumerable
    {
        private readonly List<Property> _proprietes;

        internal Properties(params Property[] pProprietes)
        {
            _proprietes = new List<Property>(pProprietes);
        }

        public Property get_Item(ref object pIndex)
        {
            string index = Convert.ToString(pIndex);
            Property propriete = _proprietes.FirstOrDefault(p => p.Name == index || p.PropertyID.ToString() == index);
            if (propriete == null)
            {
                throw new ArgumentException("Propriété inconnue : " + index);
            }
            return propriete;
        }

        public IEnumerator GetEnumerator()
        {
            return _proprietes.GetEnumerator();
        }
    }

    /// <summary>
    /// Image transférée par le scanner
    /// </summary>
    public class ImageFile
    {
        private readonly byte[] _donnees;

        internal ImageFile(byte[] pDonnees)
        {
            _donnees = pDonnees;
        }

        public void SaveFile(string pNomFichier)
        {
            if (File.Exists(pNomFichier))
            {
                throw new IOException("Le fichier existe déjà : " + pNomFichier);
            }
            File.WriteAllBytes(pNomFichier, _donnees);
        }
    }

    /// <summary>
    /// Élément numérisable d'un scanner (la vitre / le chargeur)
    /// </summary>
    public class Item
    {
        internal Item()
        {
            Properties = new Properties(
                new Property(6146, "Current Intent", 1),
                new Property(6147, "Horizontal Resolution", 150),
                new Property(6148, "Vertical Resolution", 150));
        }

        public Properties Properties { get; private set; }
    }

    /// <summary>
    /// Éléments d'un scanner, numérotés à partir de 1
    /// </summary>
    public class Items
    {
        private readonly Item[] _elements;

        internal Items(params Item[] pElements)
        {
            _elements = pElements;
        }

        public Item this[int pIndex]
        {
            get { return _elements[pIndex - 1]; }
        }
    }

    /// <summary>
    /// Scanner connecté
    /// </summary>
    public class Device
    {
        internal Device(string pDeviceID)
        {
            DeviceID = pDeviceID;
            Properties = Chargeur.ProprietesPeripherique();
            Items = new Items(new Item());
        }

        public string DeviceID { get; private set; }

        public Properties Properties { get; private set; }

        public Items Items { get; private set; }
    }

    /// <summary>
    /// Scanner installé
    /// </summary>
    public class DeviceInfo
    {
        internal DeviceInfo()
        {
            DeviceID = Chargeur.IdentifiantScanner;
            Type = WiaDeviceType.ScannerDeviceType;
            Properties = Chargeur.ProprietesPeripherique();
        }

        public string DeviceID { get; private set; }

        public WiaDeviceType Type { get; private set; }

        public Properties Properties { get; private set; }

        public Device Connect()
        {
            Chargeur.Remplir();
            return new Device(DeviceID);
        }
    }

    /// <summary>
    /// Gestionnaire des périphériques WIA : un scanner quand RepertoireImages est réglé
    /// </summary>
    public class DeviceManagerClass
    {
        public IEnumerable DeviceInfos
        {
            get
            {
                List<DeviceInfo> liste = new List<DeviceInfo>();
                if (!string.IsNullOrEmpty(Chargeur.Repertoire))
                {
                    liste.Add(new DeviceInfo());
                }
                return liste;
            }
        }
    }

    /// <summary>
    /// Dialogues WIA : choix du scanner et transfert d'une page
    /// </summary>
    public class CommonDialogClass
    {
        public Device ShowSelectDevice(WiaDeviceType pDeviceType, bool pAlwaysSelectDevice, bool pCancelError)
        {
            foreach (DeviceInfo info in new DeviceManagerClass().DeviceInfos)
            {
                return info.Connect();
            }
            throw new InvalidOperationException("Aucun scanner WIA n'est installé.");
        }

        /// <summary>
        /// Prend la feuille suivante du chargeur et la rend au format JPEG, à la résolution de l'élément
        /// </summary>
        public object ShowTransfer(Item pItem, string pFormatID, bool pCancelError)
        {
            string page = Chargeur.PrendrePage();
            using (Image image = Image.FromFile(page))
            using (MemoryStream flux = new MemoryStream())
            {
                image.Save(flux, ImageFormat.Jpeg);
                byte[] jpeg = flux.ToArray();
                // En-tête JFIF : unité (octet 13) en points par pouce, densités horizontale et verticale (octets 14 à 17)
                object horizontale = "6147", verticale = "6148";
                int resolutionX = Convert.ToInt32(pItem.Properties.get_Item(ref horizontale).get_Value());
                int resolutionY = Convert.ToInt32(pItem.Properties.get_Item(ref verticale).get_Value());
                jpeg[13] = 1;
                jpeg[14] = (byte)(resolutionX >> 8);
                jpeg[15] = (byte)resolutionX;
                jpeg[16] = (byte)(resolutionY >> 8);
                jpeg[17] = (byte)resolutionY;
                return new ImageFile(jpeg);
            }
        }
    }

    /// <summary>
    /// Le chargeur du scanner : les images du dossier des réglages
    /// </summary>
    internal static class Chargeur
    {
        internal const string IdentifiantScanner = @"{6BDD1FC6-810F-11D0-BEC7-08002BE2092F}\0000";
        private const string NomScanner = "Scanner WIA VALVIDEX (dossier d'images)";
        private const int WIA_DPS_DOCUMENT_HANDLING_STATUS = 3087;
        private const int WIA_DPS_DOCUMENT_HANDLING_SELECT = 3088;
        private static readonly string[] _extensions = { ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".tif", ".tiff" };
        private static readonly Queue<string> _pages = new Queue<string>();
        private static string _repertoireCharge;

        /// <summary>
        /// Dossier des images, lu dans Interop.WIA.dll.config
        /// </summary>
        internal static string Repertoire
        {
            get
            {
                Configuration configuration = ConfigurationManager.OpenExeConfiguration(typeof(Chargeur).Assembly.Location);
                KeyValueConfigurationElement element = configuration.AppSettings.Settings["RepertoireImages"];
                return element == null ? null : element.Value;
            }
        }

        /// <summary>
        /// Remet les images du dossier dans le chargeur quand il est vide ou que le dossier a changé
        /// </summary>
        internal static void Remplir()
        {
            lock (_pages)
            {
                string repertoire = Repertoire;
                if (_pages.Count > 0 && repertoire == _repertoireCharge)
                {
                    return;
                }
                _pages.Clear();
                _repertoireCharge = repertoire;
                if (string.IsNullOrEmpty(repertoire) || !Directory.Exists(repertoire))
                {
                    return;
                }
                foreach (string fichier in Directory.GetFiles(repertoire).Where(f => _extensions.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f, StringComparer.Ordinal))
                {
                    _pages.Enqueue(fichier);
                }
            }
        }

        internal static string PrendrePage()
        {
            lock (_pages)
            {
                if (_pages.Count == 0)
                {
                    throw new InvalidOperationException("Le chargeur du scanner est vide.");
                }
                return _pages.Dequeue();
            }
        }

        /// <summary>
        /// Nom, chargeur sélectionné, et état du chargeur (prêt tant qu'il reste une feuille)
        /// </summary>
        internal static Properties ProprietesPeripherique()
        {
            return new Properties(
                new Property(7, "Name", NomScanner),
                new Property(WIA_DPS_DOCUMENT_HANDLING_SELECT, "Document Handling Select", 1),
                new Property(WIA_DPS_DOCUMENT_HANDLING_STATUS, "Document Handling Status", 0, () => _pages.Count > 0 ? 1 : 0));
        }
    }
}
