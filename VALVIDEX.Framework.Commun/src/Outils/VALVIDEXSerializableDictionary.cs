/*
 * Lets a Dictionary round-trip through XmlSerializer by writing each entry as an item element
 * holding a key element and a value element, each filled by an XmlSerializer built for TKey or
 * TValue. ReadXml consumes exactly the shape WriteXml produces and adds each pair to the
 * dictionary itself, so the two methods must change together.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Dictionnaire sérialisable en XML (XmlSerializer) : une balise item par entrée, avec key et value
    /// </summary>
    /// <typeparam name="TKey">Type des clés</typeparam>
    /// <typeparam name="TValue">Type des valeurs</typeparam>
    [XmlRoot("dictionary")]
    public class VALVIDEXSerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        /// <summary>
        /// Pas de schéma
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Lit les entrées du dictionnaire
        /// </summary>
        /// <param name="pLecteur">Lecteur XML</param>
        public void ReadXml(XmlReader pLecteur)
        {
            XmlSerializer serialiseurCle = new XmlSerializer(typeof(TKey));
            XmlSerializer serialiseurValeur = new XmlSerializer(typeof(TValue));
            // The empty flag must be read before Read moves past the wrapper element; for an empty
            // dictionary element there is no end tag, so the method returns right after Read.
            bool vide = pLecteur.IsEmptyElement;
            pLecteur.Read();
            if (vide)
                return;
            pLecteur.MoveToContent();
            // Each pass reads one item; MoveToContent skips whitespace so this test sees either
            // the next item or the wrapper's end tag.
            while (pLecteur.NodeType != XmlNodeType.EndElement)
            {
                pLecteur.ReadStartElement("item");
                pLecteur.ReadStartElement("key");
                TKey cle = (TKey)serialiseurCle.Deserialize(pLecteur);
                pLecteur.ReadEndElement();
                pLecteur.ReadStartElement("value");
                TValue valeur = (TValue)serialiseurValeur.Deserialize(pLecteur);
                pLecteur.ReadEndElement();
                // Add throws on a duplicate key, so two items with the same key make the whole
                // read fail.
                this.Add(cle, valeur);
                pLecteur.ReadEndElement();
                pLecteur.MoveToContent();
            }
            // Consumes the wrapper's end tag, leaving the reader after the dictionary.
            pLecteur.ReadEndElement();
        }

        /// <summary>
        /// Ecrit les entrées du dictionnaire
        /// </summary>
        /// <param name="pEcrivain">Ecrivain XML</param>
        public void WriteXml(XmlWriter pEcrivain)
        {
            XmlSerializer serialiseurCle = new XmlSerializer(typeof(TKey));
            XmlSerializer serialiseurValeur = new XmlSerializer(typeof(TValue));
            // No wrapper element is written here; the caller writes it, which is why ReadXml reads
            // past one.
            foreach (KeyValuePair<TKey, TValue> entree in this)
            {
                pEcrivain.WriteStartElement("item");
                pEcrivain.WriteStartElement("key");
                serialiseurCle.Serialize(pEcrivain, entree.Key);
                pEcrivain.WriteEndElement();
                pEcrivain.WriteStartElement("value");
                serialiseurValeur.Serialize(pEcrivain, entree.Value);
                pEcrivain.WriteEndElement();
                pEcrivain.WriteEndElement();
            }
        }
    }
}
