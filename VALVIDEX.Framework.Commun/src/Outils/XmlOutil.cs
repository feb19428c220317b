namespace VALVIDEX.Framework.Commun.Outils
{
    #region USING

    using System;
    using System.Configuration;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    using VALVIDEX.Framework.Supervision.Diagnostics;

    #endregion

    ///<summary>
    ///Outil            : XmlOutil
    ///Specifications   : Outil de manipulation des fichiers XML
    ///</summary>
    public class XmlOutil
    {

        /// <summary>
        /// These are the element and attribute names passed by the wrappers below.
        /// "add"/"key"/"value" match appSettings entries, and "add"/"name"/"connectionString" match
        /// connectionStrings entries.
        /// </summary>
        public const string @add = "add";
        public const string key = "key";
        public const string value = "value";
        public const string name = "name";
        public const string local = "local";
        public const string connectionString = "connectionString";

        #region METHODES

        ///<summary>
        ///Methode       : NoeudExist
        ///Date          : 11/08/2008
        ///State         : ( ) En Test ( )Testé manuel ( )Testé Validé manuellement ( X )Testé Unitaire ( )Testé Intégré ( )Validé 
        ///Description   : Vérifier si le noeud exist dans le xml
        ///Paramètre(s) :
        ///    param1    : Objet Xml
        ///    param2    : XPath du noeud
        ///    param3    : Nom du noeud
        ///    param4    : Créer le noeud si il n'existe pas
        ///Retour(s)     : un booléen
        ///</summary>
        public static bool NoeudExist(XmlDocument pXmlDocument, string pXpathNoeud, string pValeur, bool pAcreer)
        {
            bool _bExist = false;

            try
            {
                // A null document, or an empty XPath or name, returns false without querying.
                if (pXmlDocument != null && !string.IsNullOrEmpty(pXpathNoeud) && !string.IsNullOrEmpty(pValeur))
                {

                    //Recherche le parent de notre noeud à valider                    
                    XmlNode _Noeud = (XmlNode)pXmlDocument.SelectSingleNode(pXpathNoeud);

                    if (_Noeud != null)
                    {
                        //Verifie si le noeud existe avec la valeur entrée.

                        string XPath = string.Format("{0}/{1}", pXpathNoeud, pValeur);
                        // pValeur is used as an element name both in this XPath and in
                        // CreateElement, so it must be a valid XML name.
                        XmlNode _Enfant = pXmlDocument.SelectSingleNode(XPath);

                        if (_Enfant == null && pAcreer)
                        {
                            _Noeud.AppendChild(pXmlDocument.CreateElement(pValeur));                            
                        }
                        
                        // This is set when the child already existed or was just created.
                        _bExist = _Enfant != null || pAcreer;
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "XmlOutil.NoeudExist(pXmlDocument, {0}, {1})", pXpathNoeud,pValeur, pAcreer );
                throw new VALVIDEX.Framework.Supervision.Exceptions.VALVIDEXFrameworkException("XmlOutil.NoeudExist",ex);
            }

            return _bExist;
        }

        ///<summary>
        ///Methode       : RechercherAffecter
        ///Date          : 19/02/2008
        ///Etat          :  ( ) En Test ( )Testé manuel ( )Testé Validé manuellement (X)Testé Unitaire ( )Testé Intégré ( )Validé
        ///Description   : La méthode Affecter la valeur si elle n'est pas déja rempli.
        ///Paramètre(s)  :
        ///    param1    : Configuration XmlDocument
        ///    param2    : Nom de la section à modifier.
        ///    param3    : Valeur de la clé.
        ///    param4    : Valeur à refectué pour la clé
        ///    param5    : Force la clé à être modifié.
        ///Retour(s)     : Clé trouver
        ///</summary>
        public static bool RechercherAffecter_Add_Key_Value(ref XmlDocument pXmlDocument, string pXpathNoeudParent, string pValeurRechercher, string pValeurAAfecter, bool pAffecter)
        {
            // Sets the "value" attribute of the add element whose "key" equals pValeurRechercher.
            // If no such element exists and pAffecter is true, it is created under the parent.
            return RechercherAffecterNoeudValeur(ref pXmlDocument, pXpathNoeudParent, @add, key, pValeurRechercher, value, pValeurAAfecter, pAffecter);
        }

        public static bool RechercherAffecter_Add_Name_ConnectionString(ref XmlDocument pXmlDocument, string pXpathNoeudParent, string pValeurRechercher, string pValeurAAfecter, bool pAffecter)
        {
            return RechercherAffecterNoeudValeur(ref pXmlDocument, pXpathNoeudParent, @add, name, pValeurRechercher, connectionString, pValeurAAfecter, pAffecter);
        }

        public static bool RechercherAffecter_Add_Name_Local(ref XmlDocument pXmlDocument, string pXpathNoeudParent, string pValeurRechercher, string pValeurAAfecter, bool pAffecter)
        {
            return RechercherAffecterNoeudValeur(ref pXmlDocument, pXpathNoeudParent, @add, name, pValeurRechercher, local, pValeurAAfecter, pAffecter);
        }

        public static bool RechercherAffecterNoeudValeur(ref XmlDocument pXmlDocument, string pXpathNoeudParent, string pNomNoeud, string pNomAttributRechercher, string pValeurRechercher, string pNomAttributAAfecter, string pValeurAAfecter, bool pAffecter)
        {
            XmlNode _Noeud = null;

            try
            {
                if (pXmlDocument != null)
                {
                    // For example, "/configuration/appSettings", "add", "key", "Mode" gives
                    // "/configuration/appSettings/add[@key='Mode']". The searched value is placed
                    // between single quotes, so it must not contain one itself.
                    string _xpathNoeud = string.Format("{0}/{1}[@{2}='{3}']", pXpathNoeudParent, pNomNoeud, pNomAttributRechercher, pValeurRechercher);

                    _Noeud = pXmlDocument.SelectSingleNode(_xpathNoeud);

                    // When pAffecter is false, the document is only queried and never changed.
                    if (pAffecter)
                    {
                        if (_Noeud == null && pAffecter)
                        {
                            _Noeud = pXmlDocument.SelectSingleNode(pXpathNoeudParent);

                            if (_Noeud != null)
                            {
                                XmlElement _Element = pXmlDocument.CreateElement(pNomNoeud);
                                _Element.SetAttribute(pNomAttributRechercher, pValeurRechercher);
                                _Element.SetAttribute(pNomAttributAAfecter, pValeurAAfecter);
                                _Noeud.AppendChild(_Element);
                            }
                        }
                        else
                        {
                            // The node already exists here, so it must carry the attribute being
                            // set. If it does not, the indexer returns null and the assignment
                            // throws, which is logged and rethrown as a
                            // VALVIDEXFrameworkException.
                            _Noeud.Attributes[pNomAttributAAfecter].Value = pValeurAAfecter;
                        }

                        // The node is selected again so the result shows whether it now exists. If
                        // the parent XPath matched nothing, nothing was created and the method
                        // returns false.
                        _Noeud = pXmlDocument.SelectSingleNode(_xpathNoeud); 
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "XmlOutil.RechercherAffecterNoeudValeur(XmlDocument, {0}, {1}, {2}, {3}, {4}, {5}, {6})", pXpathNoeudParent, pNomNoeud, pNomAttributRechercher, pValeurRechercher, pNomAttributAAfecter, pValeurAAfecter, pAffecter );
                throw new VALVIDEX.Framework.Supervision.Exceptions.VALVIDEXFrameworkException("XmlOutil.RechercherAffecterNoeudValeur", ex);
            }

            return _Noeud != null;
        }

        ///<summary>
        ///Methode       : RechercherAttributValeur
        ///Date          : 19/02/2008
        ///Etat          :  ( ) En Test ( )Testé manuel ( )Testé Validé manuellement (X)Testé Unitaire ( )Testé Intégré ( )Validé 
        ///Description   : La méthode Rechercher l'attribut pNomAttributRechercher
        ///                avec la valeur pValeurRechercher dans le document xml pXmlDocument
        ///                trouver la valeur de l'attribut sur le tag pXpathNoeud défini.
        ///Paramètre(s)  :
        ///    param1    : Configuration XmlDocument
        ///    param2    : Nom du noeud où sont définit les paramètres. Ouvre un XPath.
        ///    param3    : Nom de l'attribut rechercher.
        ///    param4    : Valeur de l'attribut rechercher.
        ///Gestion de la Valeur de Retour des fonctions 
        ///    Retour(s)     : Vrai si la valeur de l'attribut rechercher est trouvée
        ///</summary>
        private static bool RechercherAttributValeur(XmlDocument pXmlDocument, string pXpathNoeud, string pNomAttributRechercher, string pValeurRechercher, string pNomAttributValeurAssocie)
        {
            XmlNodeList _NoeudsTrouver;
            string _XPath;
            Dictionary<string, string> _CollClef = null;
            bool _Retour = false;
            string _CharSepDebXpath = "//";

            try
            {
                // A null pXpathNoeud is not checked here; Trim throws and the error is wrapped
                // below.
                if (pXmlDocument != null)
                {
                    // All '/' characters are trimmed from both ends before "//" is prefixed, so
                    // "/configuration/appSettings/add/" gives
                    // "//configuration/appSettings/add[@key]".
                    _XPath = string.Format(_CharSepDebXpath + "{0}[@{1}]", pXpathNoeud.Trim(_CharSepDebXpath.ToCharArray()), pNomAttributRechercher);

                    _NoeudsTrouver = pXmlDocument.SelectNodes(_XPath);

                    if (_NoeudsTrouver.Count != 0)
                    {
                        _CollClef = new Dictionary<string, string>();

                        foreach (XmlNode _Noeud in _NoeudsTrouver)
                        {
                            // If several nodes share the same key, only the first one in document
                            // order is kept. Every matched node must also carry
                            // pNomAttributValeurAssocie, or the lookup throws.
                            if (!_CollClef.ContainsKey(_Noeud.Attributes[pNomAttributRechercher].InnerText))
                            {
                                _CollClef.Add(_Noeud.Attributes[pNomAttributRechercher].InnerText, _Noeud.Attributes[pNomAttributValeurAssocie].InnerText);
                            }
                        }

                        _Retour = _CollClef.ContainsKey(pValeurRechercher);
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex,"XmlOutil.RechercherAttributValeur(XmlDocument, {0}, {1}, {2}, {3})",pXpathNoeud, pNomAttributRechercher, pValeurRechercher, pNomAttributValeurAssocie );
                throw new VALVIDEX.Framework.Supervision.Exceptions.VALVIDEXFrameworkException("XmlOutil.RechercherAttributValeur", ex);
            }

            return _Retour;
        }

        ///<summary>
        ///Methode       : Serializer
        ///Etat          : (X)En Conception ( )Prévu à développé  ( )Testé Unitaire ( )Testé Intégré ( )Validé ( )Déployé
        ///Description   : Serializer complexe d'objet Xml en Xml.
        ///Paramètre(s)  :
        ///    param1    : Objet à Serialiser
        ///    param2    : Nom du fichier à créer
        ///Gestion de la Valeur de Retour des fonctions 
        ///    Retour(s)     : booléen (true: opération ok, false : opération en erreur)
        ///</summary>
        public static bool Serializer<T>(Object pObjectASerializer, string pNomFichier)
        {
            bool _Retour = false;

            try
            {
                // This NullReferenceException is caught below, so callers receive it wrapped in a
                // VALVIDEXFrameworkException.
                if (pNomFichier == null)
                {
                    throw new NullReferenceException("Le nom de fichier ne peut pas être null");
                }

                // Si le fichier existe on le supprime
                if (File.Exists(pNomFichier))
                {
                    // The file must be deleted first, because FileMode.CreateNew below throws if
                    // the file already exists.
                    File.Delete(pNomFichier);
                }

                XmlSerializer _Serializer = new XmlSerializer(typeof(T));
                XmlWriterSettings xmlWrit = new XmlWriterSettings();
                // The file is written in the system's default ANSI code page rather than UTF-8.
                // The XML declaration records that encoding so the file can be read back.
                xmlWrit.Encoding = System.Text.Encoding.Default;
                xmlWrit.Indent = true;
                // The writer closes the FileStream itself, and the outer using then disposes it a
                // second time.
                xmlWrit.CloseOutput = true;

                //Création du flux de fichier
                using (FileStream _StreamFile = new FileStream(pNomFichier, FileMode.CreateNew))
                {
                    using (XmlWriter writer = XmlWriter.Create(_StreamFile, xmlWrit))
                    {
                        // The serializer is built for T, so the object must be a T or a type
                        // XmlSerializer can handle as T. Otherwise this throws
                        // InvalidOperationException.
                        _Serializer.Serialize(writer, pObjectASerializer);
                    }
                }

                // The method only ever returns true; every failure surfaces as a
                // VALVIDEXFrameworkException.
                _Retour = true;
            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "XmlOutil.Serializer<T>(object pObjectASerializer, string {0})", pNomFichier);
                throw new VALVIDEX.Framework.Supervision.Exceptions.VALVIDEXFrameworkException("XmlOutil.Serializer<T>", ex);
            }

            return _Retour;
        }

        
        ///<summary>
        ///Methode       : DeSerializer
        ///Date          : 06/08/2008
        ///Etat          : ( )Prévu à développé ( )En Conception ( )En Dévelopement (x) En Test ( )Testé manuel ( )Testé Unitaire ( )Testé Intégré ( )Validé 
        ///Description   : Méthode permettant de générer un objet désérialisé d'un objet XML
        ///Paramètre(s)  :
        ///    param1    :  pNomFichier  (STRING) Spécifie le nom du fichier .XML à désérialiser
        ///Gestion de la Valeur de Retour des fonctions 
        ///    Retour(s)     : Object désérialisé
        ///</summary>
        public static T DeSerializer<T>(string pNomFichier)
        {
             object _ObjetASeserialiser;

            try
            {
                if (pNomFichier  == null)
                {
                    throw new NullReferenceException("Le nom de fichier ne peut pas être null");
                }

                // Création d'un object Sérializer
                XmlSerializer _Serializer = new XmlSerializer(typeof(T));                

                // Création du flux de fichier
                using (FileStream _StreamFile = new FileStream(pNomFichier, FileMode.Open, FileAccess.Read))
                {
                
                    // Désérialisation du fichier XML  
                    _ObjetASeserialiser = _Serializer.Deserialize(_StreamFile);
                }

            }
            catch (Exception ex)
            {
                Loggers.Default.Error(ex, "XmlOutil.DeSerializer<T>( string {0})", pNomFichier);
                throw new VALVIDEX.Framework.Supervision.Exceptions.VALVIDEXFrameworkException("XmlOutil.DeSerializer<T>", ex);
            }

            return (T)_ObjetASeserialiser;
        }


        public static T DeSerializer<T>(Stream pFluxSource)
        {
            object _ObjectResult = null;

            try
            {
                if (pFluxSource == null)
                    throw new NullReferenceException("Le flux ne peut pas être null");

                XmlSerializer _Serializer = new XmlSerializer(typeof(T));
                
                // Reading starts at the stream's current position. The stream is left open and
                // stays owned by the caller.
                _ObjectResult = _Serializer.Deserialize(pFluxSource);


            }
            catch (Exception ex)
            {
                Loggers.Default.Error("XmlOutil.DeSerializer<T>(Stream)",ex);
                throw new VALVIDEX.Framework.Supervision.Exceptions.VALVIDEXFrameworkException("XmlOutil.DeSerializer<T>", ex);
            }

            return (T)_ObjectResult;
        }


        #endregion
    }
}
