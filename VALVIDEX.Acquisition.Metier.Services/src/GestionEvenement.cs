/*
 * Raises one message event to subscribers; as a MarshalByRefObject, it can be referenced across
 * remoting boundaries.
 */
using System;

using VALVIDEX.Framework.Metier;

namespace VALVIDEX.Acquisition.Metier.Services
{
    public delegate void EnvoieMessageDelegate(String pMessage, Boolean pTypeInfo);

    public class GestionEvenement: MarshalByRefObject
    {
	    #region specific

    	public event EnvoieMessageDelegate EnvoieMessageEvent;

        public void EnvoieMessageEventHandler(String pMessage, Boolean pTypeInfo)
        {
            // The local copy means an unsubscribe from another thread between the check and the
            // call cannot null it.
            EnvoieMessageDelegate handler = EnvoieMessageEvent;
            if (handler != null)
                handler(pMessage, pTypeInfo);
        }

	    #endregion specific
    }
}
