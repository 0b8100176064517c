/*
 * Immutable set of three flags, fixed at construction: software required, user targeted, and
 * whether to list collections.
 */
namespace Velvenor.NetEcm.App.Common
{
	public class CollectionDialogConfiguration
	{
		public CollectionDialogConfiguration(bool softwareRequired, bool userTargeted, bool performListCollection)
		{
			SoftwareRequired = softwareRequired;
			UserTargeted = userTargeted;
			PerformListCollection = performListCollection;
		}

		public bool SoftwareRequired { get; private set; }
		public bool UserTargeted { get; private set; }
		public bool PerformListCollection { get; private set; }
	}
}
