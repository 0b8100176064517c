using System.Configuration;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// One command entry of a site. ExecutionTime decides which stage the command runs after, and
    /// ConfigReader allows at most one command per stage.
    /// </summary>
    internal class CommandConfigElement : ConfigurationElement
    {
        [ConfigurationProperty("name", DefaultValue = "name", IsRequired = true)]
        [StringValidator(MinLength = 1)]
        public string Name
        {
            get
            {
                return (string)this["name"];
            }
        }

        [ConfigurationProperty("fileName", DefaultValue = "fileName", IsRequired = true)]
        [StringValidator(MinLength = 1)]
        public string FileName
        {
            get
            {
                return (string)this["fileName"];
            }
        }

        [ConfigurationProperty("arguments", DefaultValue = "", IsRequired = false)]
        public string Arguments
        {
            get
            {
                return (string)this["arguments"];
            }
        }

        /// <summary>
        /// The value must match Constant.ExecutionTimeRegex. ConfigReader compares it upper-cased
        /// with the Constant.ExecutionTime values and skips entries that match none of them.
        /// </summary>
        [ConfigurationProperty("executionTime", DefaultValue = "Copy", IsRequired = true)]
        [RegexStringValidator(Constant.ExecutionTimeRegex)]
        public string ExecutionTime
        {
            get
            {
                return (string)this["executionTime"];
            }
        }

        /// <summary>
        /// Defaults to 30 when the attribute is left out.
        /// </summary>
        [ConfigurationProperty("timeout", DefaultValue = 30, IsRequired = false)]
        public int Timeout
        {
            get
            {
                return (int)this["timeout"];
            }
        }

        [ConfigurationProperty("successExitCodes", IsDefaultCollection = false, IsRequired = false)]
        public ExitCodeConfigElementCollection SuccessExitCodes
        {
            get
            {
                return (ExitCodeConfigElementCollection)this["successExitCodes"];
            }
        }

        public Command GetCommand()
        {
            // When successExitCodes is left out, the configuration system still supplies an empty
            // collection, so this call does not see null.
            var exitCodes = SuccessExitCodes.GetExitCodes();
            return new Command(Name, FileName, Arguments, Timeout, exitCodes);
        }
    }
}
