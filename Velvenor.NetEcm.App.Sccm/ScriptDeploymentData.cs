/*
 * Carries the settings of one script deployment type and passes the shared requirement values to
 * the base class with the Script kind. The constructor turns plain file names into ContentFile
 * objects and the project's exit codes into ExitCode objects, so readers of these properties see
 * only ApplicationManagement types. The remaining arguments are stored as given.
 */
using System.Collections.Generic;
using System.Globalization;

using Microsoft.ConfigurationManagement.ApplicationManagement;

namespace Velvenor.NetEcm.App.Sccm
{
	public class ScriptDeploymentData : AbstractDeploymentData
	{
		public string PathContent { get; private set; }
		public IEnumerable<ContentFile> Files { get; private set; }
		public string InstallationProgram { get; private set; }
		public string UninstallProgram { get; private set; }
		public bool RunProgramAs32BitProcess { get; private set; }
		public IEnumerable<ExitCode> ExitCodes { get; private set; }
		public AbstractDetectionMethod DetectionMethod { get; private set; }

		public ScriptDeploymentData(string productName, string deploymentTypeName, 
									int reqArchitecture, int reqPrimaryDevice, IEnumerable<CultureInfo> reqLanguages, 
									IEnumerable<CustomRequirement> reqCustomRequirements, bool persistContentInClientCache,
									string pathContent, string[] files, string installProgram, string uninstallProgram, 
									bool runProgramAs32BitProcess, HashSet<SccmExitCode> exitCodes, AbstractDetectionMethod detectionMethod) : 
						base(DeploymentDataType.Script, productName, deploymentTypeName,
									reqArchitecture, reqPrimaryDevice, reqLanguages, 
									reqCustomRequirements, persistContentInClientCache)
		{
			PathContent = pathContent;

			var contentFiles = new List<ContentFile>();
			// A null files array throws here; an empty one gives an empty Files list.
			foreach(var fileName in files)
			{
				contentFiles.Add(new ContentFile() { Name = fileName });
			}
			Files = contentFiles;

			InstallationProgram = installProgram;
			UninstallProgram = uninstallProgram;
			RunProgramAs32BitProcess = runProgramAs32BitProcess;

			var exitCodeResults = new List<ExitCode>();
			// A null exitCodes set throws here; an empty one gives no exit codes.
			foreach (var sccmExitCode in exitCodes)
			{
				// CodeClass is cast directly to ExitCodeClass, so its numbers must match that
				// enum's members.
				exitCodeResults.Add(new ExitCode()
				{
					Code = sccmExitCode.Code,
					Class = (ExitCodeClass) sccmExitCode.CodeClass,
					Name = sccmExitCode.Name,
					Description = sccmExitCode.Description
				});
			}
			ExitCodes = exitCodeResults;

			DetectionMethod = detectionMethod;
		}
	}
}
