/*
 * Puts the command-line words into two kinds of context store and prints what each holds. First,
 * each word goes into the store from LocalContextProvider. Then one simulated session is made, and
 * for each word a fresh request carrying that session is set up before its store is fetched,
 * filled and printed. Last, the current context is cleared, and the InvalidOperationException from
 * asking the web provider for a store is printed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.SessionState;
using log4net.Config;

namespace DDDProject.Components.ContextProviders
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            BasicConfigurator.Configure();

            foreach (string word in args)
            {
                // A new provider is built for every word, so the printed keys show whether
                // separate providers hand back one shared store.
                new LocalContextProvider().GetContextStore()[word] = word;
            }
            Console.WriteLine("Local store: " + string.Join(", ", new LocalContextProvider().GetContextStore().Keys));

            HttpSessionStateContainer session = NewSession("example");
            foreach (string word in args)
            {
                Dictionary<string, object> sessionStore = StoreInRequest(session);
                sessionStore[word] = word;
                Console.WriteLine("Session store: " + string.Join(", ", sessionStore.Keys));
            }

            // Leaving no current request is the case the catch below expects to end in an
            // exception.
            HttpContext.Current = null;
            try
            {
                new WebSessionContextProvider().GetContextStore();
            }
            catch (InvalidOperationException exception)
            {
                Console.WriteLine(exception.Message);
            }
        }

        // The host's part: one user's session, and a request on it.
        public static HttpSessionStateContainer NewSession(string id)
        {
            // The timeout is 20 minutes and state is kept in process. Handing this one container
            // to several requests is what lets them reach the same session.
            return new HttpSessionStateContainer(id, new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
        }

        public static Dictionary<string, object> StoreInRequest(HttpSessionStateContainer session)
        {
            // Each call replaces HttpContext.Current with a new request, so only the session
            // container links successive calls.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, session);
            return new WebSessionContextProvider().GetContextStore();
        }

    }

}
