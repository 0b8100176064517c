/*
 * Integer process exit codes: zero for success, and distinct positive values for configuration,
 * runtime, existing-collection, deployment-type and license failures.
 */
namespace Velvenor.NetEcm.App.Common
{
    public static class ExitCode
    {
        public const int Success = 0;
        public const int ConfigError = 1;
        public const int RuntimeError = 2;
        public const int CollectionAlreadyExistsError = 3;
        public const int DeploymentTypeConfigurationError = 4;
        public const int LicenseError = 5;
    }
}
