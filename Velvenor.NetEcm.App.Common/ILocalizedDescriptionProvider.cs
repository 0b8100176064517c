/*
 * Produces a localized description for a product on a given SCCM site.
 */
namespace Velvenor.NetEcm.App.Common
{
    public interface ILocalizedDescriptionProvider
    {
        string GetLocalizedDescriptionName(
            ProductInfo productInfo, 
            SccmSiteInfo sccmSite);
    }

}
