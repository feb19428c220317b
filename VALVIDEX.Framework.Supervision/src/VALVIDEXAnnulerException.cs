/*
 * Defines an exception for a cancelled operation; since it derives from VALVIDEXException, callers
 * can catch cancellations separately or together with other application errors.
 */
using System;
using System.Runtime.Serialization;

namespace VALVIDEX.Framework.Supervision.Exceptions
{
    /// <summary>
    /// Facilite la gestion des annulations distinctement des exceptions
    /// </summary>
    [Serializable()]
    public class VALVIDEXAnnulerException : VALVIDEXException
    {
        /// <summary>
        /// With no message supplied, the text defaults to "Opération abandonnée.".
        /// </summary>
        public VALVIDEXAnnulerException() : base("Opération abandonnée.") { }

        public VALVIDEXAnnulerException(String message) : base(message) { }

        public VALVIDEXAnnulerException(String message, Exception inner) : base(message, inner) { }

        protected VALVIDEXAnnulerException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    }
}
