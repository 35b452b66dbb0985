/*
 * Declares one operation returning a mutable, string-keyed store of context objects.
 */
using System.Collections.Generic;

namespace DDDProject.Components.ContextProviders
{
    public interface IContextProvider
    {
        Dictionary<string, object> GetContextStore();
    }

}
