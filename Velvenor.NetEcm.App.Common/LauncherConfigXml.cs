/*
 * Result of reading a launcher config: validated metadata plus the exit code sets for the install
 * and uninstall tasks. Metadata and the install set are mandatory, while the uninstall set is
 * never null afterwards.
 */
using System;
using System.Collections.Generic;

namespace Velvenor.NetEcm.App.Common
{
	public class LauncherConfigXml
	{
		public LauncherConfigXml(MetadataInfo metadata, HashSet<ReturnCode> installTaskSuccessExitCodes,
			HashSet<ReturnCode> uninstallTaskSuccessExitCodes)
		{
			if (metadata == null)
				throw new ArgumentNullException("metadata");

			if (installTaskSuccessExitCodes == null)
				throw new ArgumentNullException("installTaskSuccessExitCodes");

			// ReadLauncherConfig passes null when the file has no uninstallTask; an empty set
			// replaces it so readers need no null check.
			if (uninstallTaskSuccessExitCodes == null)
				uninstallTaskSuccessExitCodes = new HashSet<ReturnCode>();

			Metadata = metadata;
			InstallTaskSuccessExitCodes = installTaskSuccessExitCodes;
			UninstallTaskSuccessExitCodes = uninstallTaskSuccessExitCodes;
		}

		public MetadataInfo Metadata { get; private set; }
		public HashSet<ReturnCode> InstallTaskSuccessExitCodes { get; private set; }
		public HashSet<ReturnCode> UninstallTaskSuccessExitCodes { get; private set; }
	}
}
