namespace Velvenor.NetEcm.App.Common
{
    /// <summary>
    /// Collection Type either for user or device deployment
    /// </summary>
    public enum CollectionType
    {
        /// <summary>
        /// User targeted collection
        /// </summary>
        UserTargeted = 1,
        /// <summary>
        /// Device targeted collection
        /// </summary>
        DeviceTargeted = 2
    }
}
