/*
 * Builds a collection name from product info, collection type, required flag and a suffix.
 */
namespace Velvenor.NetEcm.App.Common
{
    public interface ICollectionNameProvider
    {
        string GetCollectionName(
            ProductInfo productInfo,
            CollectionType collectionType,
            bool isRequired,
            string suffix);
    }
}
