/*
 * Returns a dictionary kept in CallContext under a fixed key, creating and storing it on the first
 * request so later calls there get the same instance.
 */
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using log4net;

namespace DDDProject.Components.ContextProviders
{
    public class LocalContextProvider : IContextProvider
    {
        private const string LOCAL_CONTEXT_KEY = "DDDProject.LocalContextKey";
        private static readonly ILog _log=LogManager.GetLogger(typeof(LocalContextProvider));

        public Dictionary<string, object> GetContextStore()
        {
            Dictionary<string, object> contextStore = CallContext.GetData(LOCAL_CONTEXT_KEY) as Dictionary<string, object>;
            // The as-cast gives null both when the slot is empty and when it holds another type,
            // so either case installs a fresh dictionary.
            if (contextStore == null)
            {
                contextStore = new Dictionary<string, object>();
                CallContext.SetData(LOCAL_CONTEXT_KEY, contextStore);
            }

            return contextStore;
        }

    }

}
