/*
 * Registers an application from parsed command-line arguments with no UI. The steps are: find the
 * configured site by name, check the application folder, read it through RegistrationSteps, and
 * reject missing or faulty deployment configurations. It then connects a proxy, prepares the
 * collection commands and registers. Each failure surfaces as a ConsoleRegistrationException whose
 * ErrorCode depends on the stage that failed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net;
using Velvenor.NetEcm.App.Common;
using Velvenor.NetEcm.App.Sccm;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// Registers an application from the command line (/SccmSite=, /AppPath=, /Collection=) without asking anything.
    /// </summary>
    internal class ConsoleRegistrationManager
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Arguments arguments;
        private readonly IConfigManager configManager;
        private readonly IProductVariableResolver productVariableResolver;

        public ConsoleRegistrationManager(Arguments arguments, IConfigManager configManager, IProductVariableResolver productVariableResolver)
        {
            this.arguments = arguments;
            this.configManager = configManager;
            this.productVariableResolver = productVariableResolver;
        }

        public void RegisterApplication()
        {
            // The name is matched ignoring case, and the first matching site wins. A missing name
            // is compared as an empty string.
            var site = this.configManager.SccmSites.FirstOrDefault(s => s.DisplayName.Equals(this.arguments.SccmSiteName ?? string.Empty, StringComparison.OrdinalIgnoreCase));
            if (site == null)
            {
                throw new ConsoleRegistrationException(ErrorCode.InvalidConfig,
                    string.Format(CultureInfo.InvariantCulture, "SCCM site '{0}' is not configured", this.arguments.SccmSiteName));
            }

            // This check runs before any connection to SCCM is opened.
            if (string.IsNullOrEmpty(this.arguments.ApplicationPath) || !Directory.Exists(this.arguments.ApplicationPath))
            {
                throw new ConsoleRegistrationException(ErrorCode.ApplicationRegistrationError,
                    string.Format(CultureInfo.InvariantCulture, "Application folder '{0}' does not exist", this.arguments.ApplicationPath));
            }

            var steps = new RegistrationSteps(this.configManager, site);
            RegistrationData data;
            try
            {
                // Any read failure is rethrown with the folder and the original message, keeping
                // the exception as inner.
                data = steps.ReadApplication(this.arguments.ApplicationPath, this.productVariableResolver);
            }
            catch (Exception ex)
            {
                throw new ConsoleRegistrationException(ErrorCode.ApplicationRegistrationError,
                    string.Format(CultureInfo.InvariantCulture, "Application folder '{0}' can't be read: {1}", this.arguments.ApplicationPath, ex.Message), ex);
            }

            // Zero configurations and any configuration with an error are both rejected before
            // connecting.
            if (data.DeploymentConfigs.Count == 0 || data.DeploymentConfigs.Any(RegistrationSteps.HasConfigurationError))
            {
                throw new ConsoleRegistrationException(ErrorCode.DeploymentTypeConfigurationError, LanguageManager.GetString(MLExpression.DeploymentTypeErrorTemplate));
            }

            try
            {
                // The proxy is disposed when the block ends, also when an exception leaves it.
                using (var proxy = new SccmProxy())
                {
                    steps.Connect(proxy);
                    // Without a collection argument, CollectionCommands is left as ReadApplication
                    // set it.
                    if (!string.IsNullOrEmpty(this.arguments.CollectionCommand))
                    {
                        data.CollectionCommands = RegistrationSteps.GetCollectionCommands(this.arguments.CollectionCommand, site, data.ProductInfo, this.productVariableResolver);
                        foreach (var command in data.CollectionCommands)
                        {
                            // Collections are checked in order. The first one that already exists
                            // aborts the run before Register, even if earlier ones were already
                            // marked.
                            if (proxy.IsCollectionExisting(command.CollectionName))
                            {
                                throw new ConsoleRegistrationException(ErrorCode.CollectionAlreadyExists,
                                    LanguageManager.GetString(MLExpression.CollectionAlreadyExists) + ": " + command.CollectionName);
                            }

                            // Every listed collection is marked to be newly created.
                            command.IsNew = true;
                            command.CreateCollection = true;
                        }
                    }

                    string modelName = steps.Register(proxy, data);
                    Log.InfoFormat("Application '{0}' registered as '{1}'.", data.ProductInfo.DisplayName, modelName);
                }
            }
            catch (Exception ex) when (ex is NetEcmAppException || ex is ArgumentException)
            {
                throw new ConsoleRegistrationException(ErrorCode.ApplicationRegistrationError, ex.Message, ex);
            }
        }
    }
}
