using System;
using System.Runtime.Serialization;

namespace VALVIDEX.Framework.Supervision.Exceptions
{
    /// <summary>
    /// Defini l'exception pour la déclaration de resource.
    /// </summary>
    [Serializable()]
    public class VALVIDEXFrameworkException : VALVIDEXException
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe VALVIDEXFrameworkException.
        /// </summary>
        public VALVIDEXFrameworkException()
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe VALVIDEXFrameworkException avec le message d'erreur spécifié.
        /// </summary>
        /// <param name="message">Le message d'erreur qui explique la raison de l'exception.</param>
        public VALVIDEXFrameworkException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe VALVIDEXFrameworkException avec la spécification de l'exception à l'origine de l'exception dans cette dernière.
        /// </summary>
        /// <param name="innerException">Exception</param>
        public VALVIDEXFrameworkException(Exception innerException)
            : base(innerException.Message, innerException)
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe VALVIDEXFrameworkException avec le message d'erreur spécifié et la référence de l'exception interne à l'origine de cette exception.
        /// </summary>
        /// <param name="message">Le message d'erreur qui explique la raison de l'exception.</param>
        /// <param name="innerException">L'exception à l'origine de l'exception en cours. Si le paramètre innerException n'a pas la valeur null, l'exception en cours est déclarée dans le bloc catch où l'exception interne a été interceptée.</param>
        public VALVIDEXFrameworkException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe VALVIDEXFrameworkException avec des données sérialisées.
        /// </summary>
        /// <param name="info">L'objet SerializationInfo qui contient les données sérialisées de l'objet concernant l'exception levée.</param>
        /// <param name="context">Le flux de contexte contenant les informations de contexte sur l'origine ou la destination.</param>
        public VALVIDEXFrameworkException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
