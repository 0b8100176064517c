using System.Collections.Generic;

namespace Velvenor.NetEcm.App.ProcessExecution
{
	/// <summary>
	/// The application a custom command runs for.
	/// </summary>
	public interface IAppEnvironment
	{
		/// <summary>
		/// MANUFACTURER, PRODUCTNAME, VERSION and PACKAGEVERSION of the application.
		/// </summary>
		IDictionary<string, string> Variables { get; }

		/// <summary>
		/// Folder of the application.
		/// </summary>
		string ApplicationPath { get; }
	}
}
