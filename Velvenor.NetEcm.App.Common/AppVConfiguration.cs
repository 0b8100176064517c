/*
 * Immutable holder for one flag, fixed at construction, telling whether content persists in the
 * client cache.
 */
namespace Velvenor.NetEcm.App.Common
{
	public class AppVConfiguration
	{
		public AppVConfiguration(bool persistContentInClientCache)
		{
			PersistContentInClientCache = persistContentInClientCache;
		}

		public bool PersistContentInClientCache { get; private set; }
	}
}
