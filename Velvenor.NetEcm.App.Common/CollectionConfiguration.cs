/*
 * Immutable collection settings for one target kind: a limiting collection, plus separate folder
 * paths and name templates for required and available software. ConfigManager keeps one instance
 * for users and one for devices, and picks the path or template from them by the required flag.
 */
namespace Velvenor.NetEcm.App.Common
{
	public class CollectionConfiguration
	{
		public CollectionConfiguration(string limitingCollection, string requiredSoftwareCollectionPath,
			string requiredSoftwareCollectionNameTemplate, string availableSoftwareCollectionPath,
			string availableSoftwareCollectionNameTemplate)
		{
			LimitingCollection = limitingCollection;
			RequiredSoftwareCollectionPath = requiredSoftwareCollectionPath;
			RequiredSoftwareCollectionNameTemplate = requiredSoftwareCollectionNameTemplate;
			AvailableSoftwareCollectionPath = availableSoftwareCollectionPath;
			AvailableSoftwareCollectionNameTemplate = availableSoftwareCollectionNameTemplate;
		}

		public string LimitingCollection { get; private set; }
		public string RequiredSoftwareCollectionPath { get; private set; }
		public string RequiredSoftwareCollectionNameTemplate { get; private set; }
		public string AvailableSoftwareCollectionPath { get; private set; }
		public string AvailableSoftwareCollectionNameTemplate { get; private set; }
	}
}
