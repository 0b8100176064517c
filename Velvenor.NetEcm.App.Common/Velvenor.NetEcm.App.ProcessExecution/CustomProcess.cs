using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Velvenor.NetEcm.App.ProcessExecution
{
	/// <summary>
	/// A program run for an application, with the application's variables in its environment.
	/// </summary>
	public class CustomProcess
	{
		private readonly string fileName;
		private readonly string arguments;
		private readonly int timeout;
		private readonly IEnumerable<int> successExitCodes;

		/// <param name="timeout">Seconds the program may run.</param>
		public CustomProcess(string fileName, string arguments, int timeout, IEnumerable<int> successExitCodes)
		{
			this.fileName = fileName;
			this.arguments = arguments;
			this.timeout = timeout;
			this.successExitCodes = successExitCodes;
		}

		/// <summary>
		/// Runs the program and returns its exit code; ends it and fails when it runs longer than the timeout.
		/// </summary>
		public int Exec(IAppEnvironment environment)
		{
			var startInfo = new ProcessStartInfo(fileName, arguments)
			{
				UseShellExecute = false,
				CreateNoWindow = true
			};

			foreach (var variable in environment.Variables)
			{
				// Overrides any inherited variable of the same name.
				startInfo.EnvironmentVariables[variable.Key] = variable.Value;
			}

			// The working directory is set only when the application folder exists. Otherwise the
			// process keeps the default working directory.
			if (Directory.Exists(environment.ApplicationPath))
			{
				startInfo.WorkingDirectory = environment.ApplicationPath;
			}

			using (var process = Process.Start(startInfo))
			{
				// timeout is in seconds. A timeout of 0 gives no wait, so a program still running
				// is killed at once.
				if (!process.WaitForExit(timeout * 1000))
				{
					// Only the started process is ended, and that happens before the exception is
					// thrown.
					process.Kill();
					throw new TimeoutException(string.Format(CultureInfo.InvariantCulture, "'{0}' did not end within {1} seconds", fileName, timeout));
				}

				return process.ExitCode;
			}
		}

		/// <summary>
		/// Success means membership in the configured codes, not exit code 0. If the list lacks 0,
		/// an exit code of 0 counts as failure.
		/// </summary>
		public bool ValidateExitCode(int exitCode)
		{
			return successExitCodes.Contains(exitCode);
		}
	}
}
