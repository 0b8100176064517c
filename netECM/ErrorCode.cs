using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App
{
    /// <summary>
    /// Exit codes of the program.
    /// </summary>
    internal enum ErrorCode
    {
        Success = ExitCode.Success,
        InvalidConfig = ExitCode.ConfigError,
        ApplicationRegistrationError = ExitCode.RuntimeError,
        CollectionAlreadyExists = ExitCode.CollectionAlreadyExistsError,
        DeploymentTypeConfigurationError = ExitCode.DeploymentTypeConfigurationError,
        LicenseInvalid = ExitCode.LicenseError
    }
}
