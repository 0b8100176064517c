/*
 * Exposes user and device collection settings, and looks up a name template and path by collection
 * type and required flag.
 */
namespace Velvenor.NetEcm.App.Common
{
    public interface ICollectionConfigManager
    {
        CollectionConfiguration UserCollectionConfiguration { get; }

        CollectionConfiguration DeviceCollectionConfiguration { get; }

        string GetCollectionNameTemplate(CollectionType collectionType, bool isRequired);

        string GetCollectionPath(CollectionType collectionType, bool isRequired);

    }
}
