/*
 * The two kinds of detection method: by registry or by product code.
 */
namespace Velvenor.NetEcm.App.Common
{
    public enum DetectionMethodType
    {
        Registry,
        ProductCode
    }
}
