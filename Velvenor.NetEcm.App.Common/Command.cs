/*
 * Immutable description of an external command: display name, executable, argument string, timeout
 * and the exit codes that count as success. CommandExecutor turns it into a CustomProcess and
 * checks the exit code against them.
 */
using System.Collections.Generic;

namespace Velvenor.NetEcm.App.Common
{
	public class Command
	{
		public Command(string name, string fileName, string arguments, int timeout, IEnumerable<int> successExitCodes)
		{
			Name = name;
			FileName = fileName;
			Arguments = arguments;
			Timeout = timeout;
			SuccessExitCodes = successExitCodes;
		}

		public string Name { get; private set; }
		public string FileName { get; private set; }
		public string Arguments { get; private set; }
		public int Timeout { get; private set; }
		public IEnumerable<int> SuccessExitCodes { get; private set; }
	}
}
