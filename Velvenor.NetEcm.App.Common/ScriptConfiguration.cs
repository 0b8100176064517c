/*
 * Immutable settings for script deployments: whether content persists in the client cache, and the
 * accepted return codes.
 */
using System.Collections.Generic;

namespace Velvenor.NetEcm.App.Common
{
    public class ScriptConfiguration
    {
        public ScriptConfiguration(bool persistContentInClientCache, IEnumerable<ReturnCode> returnCodes)
        {
            this.PersistContentInClientCache = persistContentInClientCache;
            // Stored by reference, so later changes to the caller's collection show through.
            this.ReturnCodes = returnCodes;
        }

        public bool PersistContentInClientCache { get; private set; }

        public IEnumerable<ReturnCode> ReturnCodes { get; private set; }
    }
}
