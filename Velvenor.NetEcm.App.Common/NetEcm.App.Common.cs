/*
 * Defines shared enums for process state, return codes, primary-device filtering and exception
 * kinds, plus a callback for reporting state changes.
 */
using log4net;
using Velvenor.NetEcm.App.ProcessExecution;

namespace Velvenor.NetEcm.App.Common
{
    public enum ProcessState
    {
        None = 0,
        Running,
        Completed,
        Error
    }

    /// <summary>
    /// Callback that passes a ProcessState together with a message string.
    /// </summary>
    public delegate void NewStateDelegate(ProcessState state, string message);

    public enum ReturnCodeType
    {
        /// <summary>
        /// Zero, so an unset ReturnCodeType reads as Failure.
        /// </summary>
        Failure = 0,
        Success = 1,
        FastRetry = 2,
        HardReboot = 3,
        SoftReboot = 4
    }

    public enum PrimaryDeviceCondition
    {
        AllDevices = 0,
        IsPrimaryDevice = 1,
        NotPrimaryDevice = 2
    }

    public enum NetEcmAppExceptionType
    {
        Unknown = 0,
        CopyFailed,
        RegisterApplicationFailed,
        CustomCommandFailed
    }
}
