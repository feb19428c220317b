using System;

namespace VALVIDEX.Demat.Ihm
{
    /// <summary>
    /// Blocage de la validation des documents acquis : son message est montré tel quel à l'utilisateur.
    /// </summary>
    internal class ValidationException : Exception
    {
        public ValidationException(String pMessage)
            : base(pMessage)
        {
        }
    }
}
