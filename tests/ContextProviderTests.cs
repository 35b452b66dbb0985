/*
 * Tests when the providers share a store. Repeated calls on one thread must give the same local
 * store, while another thread gets a different one. Web stores must be shared by requests of one
 * session but not across sessions. Asking for a web store with no current context must throw and
 * log an error.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using log4net.Appender;
using log4net.Config;
using Xunit;

namespace DDDProject.Components.ContextProviders
{
    public class ContextProviderTests
    {
        [Fact]
        public void LocalStoreIsSharedInOneFlowAndNotWithAnotherThread()
        {
            Dictionary<string, object> store = new LocalContextProvider().GetContextStore();
            Assert.Same(store, new LocalContextProvider().GetContextStore());

            Dictionary<string, object> otherStore = null;
            // The lambda runs on its own thread, and Join waits so otherStore is set before the
            // comparison.
            Thread thread = new Thread(() => otherStore = new LocalContextProvider().GetContextStore());
            thread.Start();
            thread.Join();
            Assert.NotSame(store, otherStore);
        }

        [Fact]
        public void WebStoreIsSharedByTheRequestsOfOneSession()
        {
            HttpSessionStateContainer session = Program.NewSession("first");
            Dictionary<string, object> store = Program.StoreInRequest(session);
            Assert.Same(store, Program.StoreInRequest(session));
            Assert.NotSame(store, Program.StoreInRequest(Program.NewSession("second")));
        }

        [Fact]
        public void WebStoreOutsideARequestLogsAndThrows()
        {
            MemoryAppender appender = new MemoryAppender();
            // Logging goes to an in-memory appender so the test can read back the rendered error
            // message.
            BasicConfigurator.Configure(appender);
            HttpContext.Current = null;
            Assert.Throws<InvalidOperationException>(() => new WebSessionContextProvider().GetContextStore());
            Assert.Contains(appender.GetEvents(), e => e.RenderedMessage == "Error accessing current Http context");
        }

    }

}
