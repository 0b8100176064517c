namespace Velvenor.NetEcm.App.Common
{
    /// <summary>
    /// Architecutre of OS or applications
    /// </summary>
    public enum Architecture
    {
        /// <summary>
        /// x99 application - works for x64 and x86
        /// </summary>
        x99 = 0,
        /// <summary>
        /// Underlying values are 86 and 64, not sequential; x99 (0) is the default.
        /// </summary>
        x86 = 86,
        x64 = 64
    }
}
