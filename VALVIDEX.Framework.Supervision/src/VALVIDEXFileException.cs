using System;
using System.Runtime.Serialization;
using System.IO;

namespace VALVIDEX.Framework.Supervision.Exceptions
{
    /// <summary>
    /// Defini l'exception pour la couche de gestion de fichier.
    /// </summary>
    public class VALVIDEXFileException : VALVIDEXException
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe VALVIDEXFileException.
        /// </summary>
        public VALVIDEXFileException()
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe VALVIDEXFileException avec le message d'erreur spécifié.
        /// </summary>
        /// <param name="message">Le message d'erreur qui explique la raison de l'exception.</param>
        public VALVIDEXFileException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe VALVIDEXFileException avec la spécification de l'exception à l'origine de l'exception dans cette dernière.
        /// </summary>
        /// <param name="innerException">Exception</param>
        public VALVIDEXFileException(Exception innerException)
            : base(innerException.Message, innerException)
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe VALVIDEXFileException avec le message d'erreur spécifié et la référence de l'exception interne à l'origine de cette exception.
        /// </summary>
        /// <param name="message">Le message d'erreur qui explique la raison de l'exception.</param>
        /// <param name="innerException">L'exception à l'origine de l'exception en cours. Si le paramètre innerException n'a pas la valeur null, l'exception en cours est déclarée dans le bloc catch où l'exception interne a été interceptée.</param>
        public VALVIDEXFileException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe VALVIDEXFileException avec des données sérialisées.
        /// </summary>
        /// <param name="info">L'objet SerializationInfo qui contient les données sérialisées de l'objet concernant l'exception levée.</param>
        /// <param name="context">Le flux de contexte contenant les informations de contexte sur l'origine ou la destination.</param>
        public VALVIDEXFileException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// La fonction gère les exception de fichier et lève une exception VALVIDEXFileException en conséquence
        /// </summary>
        /// <param name="pArgumentFichier">Chemin du fichier</param>
        public static void GererVALVIDEXFileException(string pArgumentFichier)
        {
            // The method returns silently only when the path names an existing file. Otherwise it
            // always throws VALVIDEXFileException, with the specific cause kept in InnerException.
            // Null and empty paths stop here, but a whitespace-only path goes on to the existence
            // check.
            if (string.IsNullOrEmpty(pArgumentFichier)) { throw new VALVIDEXFileException(new ArgumentNullException("Le nom de fichier ne peut pas être vide.")); }

            // File.Exists also returns false for a directory, an invalid path or a file the caller
            // may not read, so each of these ends up as FileNotFoundException. The message
            // includes the path, e.g. "Le fichier C:\a.txt n'existe pas."
            if (!File.Exists(pArgumentFichier)) { throw new VALVIDEXFileException(new FileNotFoundException(String.Format("Le fichier {0} n'existe pas.", pArgumentFichier))); }
        }
    }
}
