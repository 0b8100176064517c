/*
 * Registers the launcher as an application through a chain of RegistrationSteps.Run calls whose
 * progress reaches the caller's delegate. The setup zip is copied (file URI) or downloaded into
 * the work directory and unzipped. A package structure is then created under the site's
 * development directory and the unzipped files are copied into its deployment type folder before
 * the temporary files are deleted. The structure is read back as registration data, and its single
 * Script deployment type is overwritten with msiexec commands and registry detection. Collection
 * commands are added and the data is registered. Each step relies on files the previous ones
 * produced, so their order matters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using Microsoft.Win32;
using Velvenor.NetEcm.App.Common;
using Velvenor.NetEcm.App.Sccm;
using Architecture = Velvenor.NetEcm.App.Common.Architecture;
using RegistryDetectionMethod = Velvenor.NetEcm.App.Common.RegistryDetectionMethod;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// Registers the launcher itself as an application, as the config's launcherRegistrationConfiguration describes:
    /// its setup zip is copied or downloaded, unzipped into a new package structure and registered with an msiexec
    /// Script deployment type, the collection and deployment of the configured collection code.
    /// </summary>
    internal class LauncherRegistration
    {
        /// <summary>
        /// Configuration and site settings, plus the resolver passed on when reading the
        /// application and building collection commands.
        /// </summary>
        private readonly IConfigManager configManager;
        private readonly SccmSiteInfo site;
        private readonly IProductVariableResolver productVariableResolver;

        public LauncherRegistration(IConfigManager configManager, SccmSiteInfo site, IProductVariableResolver productVariableResolver)
        {
            this.configManager = configManager;
            this.site = site;
            this.productVariableResolver = productVariableResolver;
        }

        /// <summary>
        /// The product version in a setup zip's name, the part after its last underscore (Launcher_2.1.0.zip: 2.1.0); null when that is no version.
        /// </summary>
        public static string ReadProductVersion(string zipFile)
        {
            string name = Path.GetFileNameWithoutExtension(zipFile);
            // Without an underscore LastIndexOf gives -1 and Substring(0) returns the whole name,
            // which is why the Contains check is needed: "Launcher" gives null, as does
            // "Launcher_beta", which fails to parse.
            string version = name.Substring(name.LastIndexOf('_') + 1);
            Version parsed;
            return name.Contains('_') && Version.TryParse(version, out parsed) ? version : null;
        }

        /// <summary>
        /// The launcher application of a version: package version 1 of the configured manufacturer and product.
        /// </summary>
        public static ProductInfo LauncherProductInfo(LauncherRegistrationConfiguration launcher, string version)
        {
            return new ProductInfo(launcher.LauncherManufacturer, launcher.LauncherProductName, version, "1");
        }

        /// <summary>
        /// Builds a silent msiexec install line, adding properties only when given, joined by
        /// spaces. Example: "a.msi", key "K", no log directory, params ["X=1", ""] gives msiexec /i
        /// "a.msi" /qn LICENSEKEY="K" X=1.
        /// </summary>
        public static string InstallCommandLine(string msiFile, string licenseKey, string logDirectory, IEnumerable<string> customParams)
        {
            var parts = new List<string> { string.Format("msiexec /i \"{0}\" /qn", msiFile) };
            if (!string.IsNullOrEmpty(licenseKey))
            {
                parts.Add(string.Format("LICENSEKEY=\"{0}\"", licenseKey));
            }

            if (!string.IsNullOrEmpty(logDirectory))
            {
                parts.Add(string.Format("LOGDIRECTORY=\"{0}\"", logDirectory));
            }

            parts.AddRange(customParams.Where(p => !string.IsNullOrEmpty(p)));
            return string.Join(" ", parts);
        }

        public string Register(SccmProxy proxy, Uri source, string version, string licenseKey, string logDirectory, IEnumerable<string> customParams, NewStateDelegate report)
        {
            var launcher = this.configManager.LauncherRegistrationConfiguration;
            var steps = new RegistrationSteps(this.configManager, this.site);
            // Every step's state change is forwarded to the caller's report delegate.
            steps.OnNewState += report;

            Directory.CreateDirectory(launcher.WorkDirectory);
            // The zip keeps the source's file name; it is unzipped into a folder of the same name
            // without extension, for example Launcher_2.1.0.zip into Launcher_2.1.0.
            string zipFile = Path.Combine(launcher.WorkDirectory, Path.GetFileName(source.LocalPath));
            string unzipped = Path.Combine(launcher.WorkDirectory, Path.GetFileNameWithoutExtension(zipFile));
            if (source.IsFile)
            {
                // Overwrite is on, so a zip left by an earlier run is replaced.
                steps.Run(LanguageManager.GetString(MLExpression.CopyLauncherPackage), NetEcmAppExceptionType.CopyFailed,
                    () => File.Copy(source.LocalPath, zipFile, true), LanguageManager.GetString(MLExpression.CopyLauncherPackageFailed));
            }
            else
            {
                steps.Run(LanguageManager.GetString(MLExpression.DownloadLauncherPackage), NetEcmAppExceptionType.CopyFailed, () =>
                {
                    // The client is disposed after the single download.
                    using (var client = new WebClient())
                    {
                        client.DownloadFile(source, zipFile);
                    }
                }, LanguageManager.GetString(MLExpression.DownlaodLauncherPackageFailed));
            }

            steps.Run(LanguageManager.GetString(MLExpression.UnzipLauncherPackage), NetEcmAppExceptionType.CopyFailed, () =>
            {
                // A folder left by an earlier run is removed, because ExtractToDirectory fails on
                // files that already exist.
                if (Directory.Exists(unzipped))
                {
                    Directory.Delete(unzipped, true);
                }

                ZipFile.ExtractToDirectory(zipFile, unzipped);
            }, LanguageManager.GetString(MLExpression.UnzipLauncherPackageFailed));

            var productInfo = LauncherProductInfo(launcher, version);
            var deploymentType = new DeploymentTypeInfo(InstallationType.Physical, "ML", Architecture.x99, string.Empty);
            // The application folder is the development directory, then the manufacturer, then the
            // product info joined by underscores; the copy step below writes into its Deploy
            // subfolder for this deployment type.
            string applicationPath = Path.Combine(this.site.DevelopmentDirectory, productInfo.Manufacturer, productInfo.Join('_'));
            string deploymentTypePath = Path.Combine(applicationPath, "Deploy", deploymentType.Join('_'));
            steps.Run(LanguageManager.GetString(MLExpression.CreatePackageStructure), NetEcmAppExceptionType.CopyFailed,
                () => ApplicationStructureHelper.Create(this.site.DevelopmentDirectory, productInfo, new[] { deploymentType }, this.configManager.DocumentationTemplate, string.Empty, string.Empty),
                LanguageManager.GetString(MLExpression.CreatePackageStructureFailed));
            steps.Run(LanguageManager.GetString(MLExpression.CopyLauncherToPackageStructure), NetEcmAppExceptionType.CopyFailed, () =>
            {
                foreach (string file in Directory.GetFiles(unzipped, "*", SearchOption.AllDirectories))
                {
                    // The target keeps each file's path relative to the unzipped folder, for
                    // example unzipped\sub\a.msi becomes deploymentTypePath\sub\a.msi.
                    string target = Path.Combine(deploymentTypePath, file.Substring(unzipped.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target, true);
                }
            }, LanguageManager.GetString(MLExpression.CopyLauncherToPackageStructrueFailed));
            steps.Run(LanguageManager.GetString(MLExpression.DeleteTemporaryFiles), NetEcmAppExceptionType.CopyFailed, () =>
            {
                File.Delete(zipFile);
                Directory.Delete(unzipped, true);
            });

            // Filled inside the next step's lambda so that Register below can use it.
            RegistrationData data = null;
            steps.Run(LanguageManager.GetString(MLExpression.CollectingLauncherRegistrationData), NetEcmAppExceptionType.RegisterApplicationFailed, () =>
            {
                data = steps.ReadApplication(applicationPath, this.productVariableResolver);
                // Only the file name of the first .msi in the deployment type folder is used;
                // First throws when there is none.
                string msiFile = Path.GetFileName(Directory.GetFiles(deploymentTypePath, "*.msi").First());
                // The structure created above has one deployment type; Single throws otherwise,
                // and the cast needs it to be a script config.
                var script = (ScriptDeploymentConfig)data.DeploymentConfigs.Single();
                script.InstallationProgram = InstallCommandLine(msiFile, licenseKey, logDirectory, customParams);
                script.UninstallProgram = string.Format("msiexec /x \"{0}\" /qn", msiFile);
                // Detection looks for a string value "Version" under the configured registry path
                // that equals the registered version.
                script.DetectionMethod = new RegistryDetectionMethod(launcher.PathRegistry, RegistryValueKind.String, "Version", version);
                script.ReturnCodes = this.configManager.MsiConfiguration.ReturnCodes;

                // Connected before the collection lookups below, which query the proxy.
                steps.Connect(proxy);
                data.CollectionCommands = RegistrationSteps.GetCollectionCommands(launcher.CollectionCode, this.site, productInfo, this.productVariableResolver);
                foreach (var command in data.CollectionCommands)
                {
                    // Commands whose collection does not exist yet are marked new; every command
                    // gets its grid action set.
                    command.IsNew = !proxy.IsCollectionExisting(command.CollectionName);
                    command.GridActionValue = true;
                }
            }, LanguageManager.GetString(MLExpression.BuildingLauncherRegistrationDataFailed));

            // Registers the completed data with the same proxy; the display name is returned for
            // the caller.
            steps.Register(proxy, data);
            return productInfo.DisplayName;
        }
    }
}
