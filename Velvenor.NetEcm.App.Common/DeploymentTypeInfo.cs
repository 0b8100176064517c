using System;
using System.Linq;
using System.Text;

namespace Velvenor.NetEcm.App.Common
{
    public class DeploymentTypeInfo
    {
        public DeploymentTypeInfo(InstallationType installationType, string language, Architecture architecture, string configurationName)
        {
            if (string.IsNullOrEmpty(language))
            {
                throw new ArgumentException("language is null or empty");
            }

            this.InstallationType = installationType;
            this.Language = language;
            this.Architecture = architecture;
            this.ConfigurationName = configurationName;
        }

        public DeploymentTypeInfo(DeploymentTypeInfo deploymentTypeInfo)
        {
            if (deploymentTypeInfo == null)
            {
                throw new ArgumentNullException("deploymentTypeInfo");
            }

            this.ConfigurationName = deploymentTypeInfo.ConfigurationName;
            this.InstallationType = deploymentTypeInfo.InstallationType;
            this.Language = deploymentTypeInfo.Language;
            this.Architecture = deploymentTypeInfo.Architecture;
        }

        public string ConfigurationName { get; private set; }
        public InstallationType InstallationType { get; private set; }
        public string Language { get; private set; }
        public Architecture Architecture { get; private set; }

        public string DisplayName { get { return this.Join(' '); } }

        public static DeploymentTypeInfo Parse(string value, char separatorChar)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException("value is null or emtpy");
            }

            string[] parts = value.Split(separatorChar);
            DeploymentTypeInfo deploymentTypeInfo;

            switch (parts.Length)
            {
                case 3:
                    deploymentTypeInfo = new DeploymentTypeInfo(InstallationTypeFormatter.Parse(parts[0]), parts[1], ArchitectureFormatter.Parse(parts[2]), string.Empty);
                    break;
                case 4:
                    deploymentTypeInfo = new DeploymentTypeInfo(InstallationTypeFormatter.Parse(parts[1]), parts[2], ArchitectureFormatter.Parse(parts[3]), parts[0]);
                    break;
                default:
                    throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "invalid value '{0}'", value));
            }

            return deploymentTypeInfo;
        }

        public override string ToString()
        {
            return this.DisplayName;
        }

        public string Join(char separatorChar)
        {
            StringBuilder sb = new StringBuilder();

            if (!String.IsNullOrEmpty(this.ConfigurationName))
            {
                sb.Append(this.ConfigurationName);
                sb.Append(separatorChar);
            }

            sb.Append(InstallationTypeFormatter.ToString(this.InstallationType));
            sb.Append(separatorChar);
            sb.Append(this.Language);
            sb.Append(separatorChar);
            sb.Append(this.Architecture.ToString());

            return sb.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            DeploymentTypeInfo deploymentTypeInfo = obj as DeploymentTypeInfo;

            if (deploymentTypeInfo == null)
            {
                return false;
            }

            return deploymentTypeInfo.DisplayName.Equals(this.DisplayName);
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
    }
}
