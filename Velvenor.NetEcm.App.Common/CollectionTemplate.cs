/*
 * Immutable collection template holding a name suffix, the collection action, and the Wol and
 * notify-user flags.
 */
namespace Velvenor.NetEcm.App.Common
{
	public class CollectionTemplate
	{
		public CollectionTemplate(string suffix, CollectionAction action, bool wolEnabled, bool notifyUser)
		{
			Suffix = suffix;
			Action = action;
			WolEnabled = wolEnabled;
			NotifyUser = notifyUser;
		}

		public string Suffix { get; private set; }
		public CollectionAction Action { get; private set; }
		public bool WolEnabled { get; private set; }
		public bool NotifyUser { get; private set; }
	}
}
