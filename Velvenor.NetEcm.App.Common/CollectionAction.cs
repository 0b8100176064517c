namespace Velvenor.NetEcm.App.Common
{
    /// <summary>
    /// Install is 0 and therefore the default; Uninstall is 1.
    /// </summary>
    public enum CollectionAction
    {
        /// <summary>
        /// Collection is for Installation
        /// </summary>
        Install,
        /// <summary>
        /// Collection is for uninstallation
        /// </summary>
        Uninstall
    }

}
