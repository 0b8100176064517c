/*
 * Configuration for script and launcher deployment types: commands, 32-bit flag, detection method
 * and return codes.
 */
using System;
using System.Collections.Generic;

namespace Velvenor.NetEcm.App.Common
{
    public class ScriptDeploymentConfig : AbstractDeploymentConfig
    {
        public ScriptDeploymentConfig(
            DeploymentTypeInfo deploymentTypeInfo,
            DeploymentConfigType type)
            :base(deploymentTypeInfo, type)
        {
            // Only Script and Launcher are valid here; AppV throws ArgumentException, after the
            // base constructor has already run.
            if((type != DeploymentConfigType.Script) && (type != DeploymentConfigType.Launcher))
                throw new ArgumentException(string.Format("Invalid DeploymentConfigType:'{0}'", type));

            // Starts as an empty set, so ReturnCodes is not null right after construction.
            this.ReturnCodes = new HashSet<ReturnCode>();
        }

        public string InstallationProgram { get; set; }

        public string UninstallProgram { get; set; }

        public bool RunProgramAs32BitProcess { get; set; }

        public AbstractDetectionMethod DetectionMethod { get; set; }
              
        public IEnumerable<ReturnCode> ReturnCodes { get; set; }
    }
}
