/*
 * Keeps a dictionary in the current ASP.NET session under a fixed key and creates it lazily, so
 * requests sharing a session share one instance; with no current HTTP context it logs and throws.
 */
using System;
using System.Collections.Generic;
using System.Web;
using log4net;

namespace DDDProject.Components.ContextProviders
{
    public class WebSessionContextProvider : IContextProvider
    {
        private const string SESSION_CONTEXT_KEY = "DDDProject.SessionContextKey";
        private static readonly ILog _log=LogManager.GetLogger(typeof(WebSessionContextProvider));

        public Dictionary<string, object> GetContextStore()
        {
            if (HttpContext.Current != null)
            {
                Dictionary<string, object> contextStore = HttpContext.Current.Session[SESSION_CONTEXT_KEY] as Dictionary<string, object>;
                // A missing or differently typed session value is replaced by a new empty
                // dictionary.
                if (contextStore == null)
                {
                    contextStore = new Dictionary<string, object>();
                    HttpContext.Current.Session[SESSION_CONTEXT_KEY] = contextStore;
                }

                return contextStore;
            }

            _log.Error("Error accessing current Http context");
            throw new InvalidOperationException("Cannot access current Http context...");
        }

    }

}
