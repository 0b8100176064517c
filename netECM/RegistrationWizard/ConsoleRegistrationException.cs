using System;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// A registration from the command line failed; ExitCode is the program's exit code for it.
    /// </summary>
    internal class ConsoleRegistrationException : Exception
    {
        public ConsoleRegistrationException(ErrorCode exitCode, string message)
            : base(message)
        {
            this.ExitCode = exitCode;
        }

        /// <summary>
        /// Keeps the caught exception as the inner one, so its type and stack trace stay available
        /// next to ExitCode.
        /// </summary>
        public ConsoleRegistrationException(ErrorCode exitCode, string message, Exception innerException)
            : base(message, innerException)
        {
            this.ExitCode = exitCode;
        }

        public ErrorCode ExitCode { get; private set; }
    }
}
