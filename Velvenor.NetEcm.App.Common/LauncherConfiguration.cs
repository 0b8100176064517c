/*
 * Immutable launcher settings: a client cache persistence flag, a registry path string and a
 * return code list, all fixed at construction and stored as passed.
 */
using System.Collections.Generic;

namespace Velvenor.NetEcm.App.Common
{
	public class LauncherConfiguration
	{
		public LauncherConfiguration(bool persistContentInClientCache, string pathRegistry, IEnumerable<ReturnCode> returnCodes)
		{
			PersistContentInClientCache = persistContentInClientCache;
			PathRegistry = pathRegistry;
			ReturnCodes = returnCodes;
		}

		public bool PersistContentInClientCache { get; private set; }
		public string PathRegistry { get; private set; }
		public IEnumerable<ReturnCode> ReturnCodes { get; private set; }
	}
}
