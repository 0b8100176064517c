/*
 * Runs a Command as a CustomProcess, raises OnNewState before starting, logs start and success,
 * and turns every failure into a NetEcmAppException.
 */
using System.Reflection;
using log4net;
using Velvenor.NetEcm.App.ProcessExecution;

namespace Velvenor.NetEcm.App.Common
{
	public class CommandExecutor
	{
		private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public event NewStateDelegate OnNewState;

		/// <summary>
		/// A null command returns at once, with no event and no log entry.
		/// </summary>
		public void ExecuteCustomCommand(Command command, IAppEnvironment environment)
		{
			if (command == null)
				return;

			try
			{
				if (OnNewState != null)
					OnNewState(ProcessState.Running, command.Name);

				var customProcess = new CustomProcess(command.FileName, command.Arguments, command.Timeout,
					command.SuccessExitCodes);

				Log.InfoFormat("Execute custom command '{0}'.", command.Name);

				var exitCode = customProcess.Exec(environment);

				// A rejected exit code throws here; the catch below wraps it like any other error.
				if (!customProcess.ValidateExitCode(exitCode))
					throw new System.Exception("Invalid exit code for command: " + exitCode);

				Log.InfoFormat("Command '{0}' was executed successfully.", command.Name);
			}
			catch (System.Exception ex)
			{
				// Every exception from this block, including one thrown by an OnNewState handler,
				// is rethrown as CustomCommandFailed with the command name as message and the
				// original as inner exception.
				Log.ErrorFormat("Command '{0}' failed.", command.Name);

				throw new NetEcmAppException(NetEcmAppExceptionType.CustomCommandFailed, command.Name, ex);
			}
		}
	}
}
