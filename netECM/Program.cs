/*
 * The process entry point parses the arguments first, then reads the configuration. Any failure
 * while reading the configuration ends the process with the InvalidConfig code, and a message box
 * appears only in GUI mode. With a configuration, the program either runs the StartForm window or,
 * on the command line, checks the license, registers an application and ends with an ErrorCode as
 * the exit code. ReadLicenseInfo is shared with StartForm, so both modes build license data the
 * same way and apply the same site-count limit.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Velvenor.NetEcm.App.Common;
using Velvenor.NetEcm.App.RegistrationWizard;
using Velvenor.NetEcm.Licensing.Client;
using Velvenor.NetEcm.Licensing.Common;

namespace Velvenor.NetEcm.App
{
    internal static class Program
    {
        /// <summary>
        /// One logger, named after the Program type, is shared by all the static methods here.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static LicenseInfo ReadLicenseInfo(string licenseKey)
        {
            // Dates are compared without the time of day, and the current date is taken in UTC. A
            // license is therefore valid from the start of its first day through the end of its
            // last day, both inclusive.
            var currentDate = DateTime.UtcNow;
            var currentDateWithoutTime = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day);
            var assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            var currentSoftwareVersion = new SoftwareVersion(assemblyVersion);
            // Any failure to read or parse the key propagates; both callers catch it and treat the
            // license as unusable.
            var licenseKeyData = LicenseReader.Instance.ReadKey(ComponentType.NetEcmApp, licenseKey);

            // A null property string converts to 0, and a non-numeric one throws FormatException.
            // int.MaxValue means unlimited: 2147483647 shows the localized Unlimited text, while
            // the integer still passes every count comparison.
            var intValueNumSites = Convert.ToInt32(licenseKeyData.PropertyCollection[PropertyName.NumComputerSites].StringValue);
            var intValueNumApps = Convert.ToInt32(licenseKeyData.PropertyCollection[PropertyName.NumApplications].StringValue);
            var licenseStartWithoutTime = new DateTime(licenseKeyData.LicenseStart.Year, licenseKeyData.LicenseStart.Month, licenseKeyData.LicenseStart.Day);
            var licenseEndWithoutTime = new DateTime(licenseKeyData.LicenseEnd.Year, licenseKeyData.LicenseEnd.Month, licenseKeyData.LicenseEnd.Day);

            var licenseInfo = new LicenseInfo()
            {
                ComponentType = licenseKeyData.ComponentType,
                EditionType = licenseKeyData.EditionType,

                Publisher = licenseKeyData.Provider,
                Author = licenseKeyData.Creator,
                DateCreated = licenseKeyData.DateCreated,

                LicenseStart = licenseKeyData.LicenseStart,
                LicenseEnd = licenseKeyData.LicenseEnd,
                LicensedTo = licenseKeyData.Customer,

                SoftwareVersion = licenseKeyData.SoftwareVersion,
                IntValueNumSites = intValueNumSites,
                NumSites = intValueNumSites == int.MaxValue ? LanguageManager.GetString(MLExpression.Unlimited) : intValueNumSites.ToString(),
                IntValueNumApps = intValueNumApps,
                NumApps = intValueNumApps == int.MaxValue ? LanguageManager.GetString(MLExpression.Unlimited) : intValueNumApps.ToString(),

                IsValid = currentDateWithoutTime >= licenseStartWithoutTime && currentDateWithoutTime <= licenseEndWithoutTime
            };

            return licenseInfo;
        }

        [STAThread]
        private static void Main(string[] args)
        {
            // Parsed outside the try below, so an exception here is not turned into the
            // InvalidConfig exit code.
            Arguments arguments = ReadArguments(args);
            IConfigManager configManager = null;

            try
            {
                var configReader = new ConfigReader();
                configManager = configReader.ReadConfig();
            }
            catch (System.Configuration.ConfigurationErrorsException cfgEx)
            {
                // Configuration errors carry a readable message, so it is shown as is; other
                // exceptions below get a generic text.
                if (arguments.IsInGuiMode)
                {
                    MessageBox.Show(cfgEx.Message, "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                Log.Warn(cfgEx.Message);
                Log.Debug(string.Empty, cfgEx);
                Log.InfoFormat("ExitCode: {0}", (int)ErrorCode.InvalidConfig);
                Environment.Exit((int)ErrorCode.InvalidConfig);
            }
            catch (Exception ex)
            {
                Log.Warn(ex.Message);
                if (arguments.IsInGuiMode)
                {
                    MessageBox.Show("Unknown Error on reading config file!", "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                Log.InfoFormat("ExitCode: {0}", (int)ErrorCode.InvalidConfig);
                Environment.Exit((int)ErrorCode.InvalidConfig);
            }

            // Both catch blocks exit, so this is null only if ReadConfig returned null without
            // throwing; then only Exit is logged and Main returns normally.
            if (configManager != null)
            {
                IProductVariableResolver productVariableResolver = new ProductVariableResolver(configManager);
                if (arguments.IsInGuiMode)
                {
                    Log.Info("Application is running in gui mode");
                    RunInGuiMode(configManager, productVariableResolver);
                }
                else
                {
                    Log.Info("Application is running in command line mode");
                    RunInNoGuiMode(arguments, configManager, productVariableResolver);
                }

                // Reached only after the GUI window closes, because RunInNoGuiMode always exits
                // the process itself.
                Log.InfoFormat("ExitCode: {0}", (int)ErrorCode.Success);
                Environment.Exit((int)ErrorCode.Success);
            }

            Log.Info("Exit");
        }

        private static Arguments ReadArguments(string[] args)
        {
            Arguments arguments = new Arguments();
            try
            {
                // With no arguments, a default Arguments object is returned.
                if (args.Length != 0)
                {
                    foreach (var argument in args)
                    {
                        //  If we parse a argument greater once, we take the last one!
                        if (argument.StartsWith("/SccmSite=", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Splitting into at most two parts keeps any further '=' in the value,
                            // so /AppPath=a=b yields a=b. The prefix ends in '=', so index 1
                            // always exists.
                            arguments.SccmSiteName = argument.Split(new char[] { '=' }, 2)[1];
                            Log.InfoFormat("Argument 'SccmSite' successfully read. Value: '{0}'", arguments.SccmSiteName);
                        }
                        else if (argument.StartsWith("/AppPath=", StringComparison.CurrentCultureIgnoreCase))
                        {
                            arguments.ApplicationPath = argument.Split(new char[] { '=' }, 2)[1];
                            Log.InfoFormat("Argument 'AppPath' successfully read. Value: '{0}'", arguments.ApplicationPath);
                        }
                        else if (argument.StartsWith("/Collection=", StringComparison.CurrentCultureIgnoreCase))
                        {
                            arguments.CollectionCommand = argument.Split(new char[] { '=' }, 2)[1];
                            Log.InfoFormat("Argument 'Collection' successfully read. Value: '{0}'", arguments.CollectionCommand);
                        }
                        else
                        {
                            // unknown parameter will be ignored, we will log a warning
                            Log.WarnFormat("Unknown Argument '{0}'", argument);
                        }
                    }
                }
            }
            catch (Exception ex) // NOSONAR
            {
                // Logged here and rethrown, so the caller still sees the original exception.
                Log.Error("Error while reading arguments", ex);
                throw;
            }

            return arguments;
        }

        private static void RunInNoGuiMode(Arguments arguments, IConfigManager configManager, IProductVariableResolver productVariableResolver)
        {
            // Starts as Success and is overwritten by the first failing stage. A later stage runs
            // only while the code is still Success, and the final value becomes the process exit
            // code.
            ErrorCode errorCode = ErrorCode.Success;

            try
            {
                // check licence
                var licenseInfo = ReadLicenseInfo(configManager.License);

                // The date window is checked before the site limit, so an expired license is
                // reported as expired even when too many sites are configured.
                if (licenseInfo.IsValid)
                {
                    // Equal counts pass, so two configured sites with a two-site license are
                    // allowed; three sites would give LicenseInvalid and skip registration.
                    if (configManager.SccmSites.Count() <= licenseInfo.IntValueNumSites)
                    {
                        Log.Info("License Info:");
                        Log.InfoFormat("{0} {1} {2}", licenseInfo.ComponentType, licenseInfo.EditionType, licenseInfo.SoftwareVersion);
                        Log.InfoFormat("{0} ({1}-{2})", licenseInfo.LicensedTo, licenseInfo.LicenseStart, licenseInfo.LicenseEnd);
                        Log.InfoFormat("{0} Applications / {1} Sites", licenseInfo.IntValueNumApps, licenseInfo.IntValueNumSites);
                        Log.InfoFormat("license created by {0}/{1} {2}", licenseInfo.Publisher, licenseInfo.Author, licenseInfo.DateCreated);
                    }
                    else
                    {
                        Log.ErrorFormat("Too many Sccm sites configured. Number of licensed Sccm sites:'{0}'", licenseInfo.IntValueNumSites);
                        errorCode = ErrorCode.LicenseInvalid;
                    }
                }
                else
                {
                    Log.ErrorFormat("License expired, LicenseStart:'{0}', LicenseEnd:'{1}'", licenseInfo.LicenseStart, licenseInfo.LicenseEnd);
                    errorCode = ErrorCode.LicenseInvalid;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Read license failed", ex);
                // Any error while reading the key, including a bad number in its properties,
                // counts as an invalid license.
                errorCode = ErrorCode.LicenseInvalid;
            }

            if (errorCode == ErrorCode.Success)
            {
                try
                {
                    var registrationManager = new RegistrationWizard.ConsoleRegistrationManager(arguments, configManager, productVariableResolver);
                    registrationManager.RegisterApplication();
                }
                catch (ConsoleRegistrationException cre)
                {
                    Log.WarnFormat("Error on register application. Message: {0} | ExitCode: {1}", cre.Message, cre.ExitCode);
                    // A registration exception supplies its own exit code; any other exception
                    // maps to ApplicationRegistrationError.
                    errorCode = cre.ExitCode;
                }
                catch (Exception ex)
                {
                    Log.Warn(string.Format("Error on register application. ExitCode: {0}", (int)ErrorCode.ApplicationRegistrationError), ex);
                    errorCode = ErrorCode.ApplicationRegistrationError;
                }
            }

            Log.DebugFormat("Application close by Exit Code:'{0}'", (int)errorCode);
            // Always ends the process, so control never returns to Main.
            Environment.Exit((int)errorCode);
        }

        private static void RunInGuiMode(IConfigManager configManager, IProductVariableResolver productVariableResolver)
        {
            // Both calls must come before the first window is created; Run blocks until StartForm
            // closes.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new StartForm(configManager, productVariableResolver));
        }
    }
}
