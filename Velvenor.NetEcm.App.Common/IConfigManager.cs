/*
 * Read-only application configuration that extends the collection settings with the license, SCCM
 * sites, languages, custom requirements held as a set, settings for launcher, script, MSI and
 * App-V deployments, collection dialog options, documentation and deploy templates for physical
 * and virtual installs, the GUI culture, and launcher registration.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Velvenor.NetEcm.App.Common
{
    public interface IConfigManager : ICollectionConfigManager
    {
        string License { get; }

        IEnumerable<SccmSiteInfo> SccmSites { get; }

        IEnumerable<string> Languages { get; }

        HashSet<CustomRequirement> CustomRequirements { get; }

        LauncherConfiguration LauncherConfiguration { get; }

		ScriptConfiguration ScriptConfiguration { get; }

		MsiConfiguration MsiConfiguration { get; }

        AppVConfiguration AppVConfiguration { get; }

        CollectionDialogConfiguration CollectionDialogConfiguration { get; }

		string DocumentationTemplate { get; }

        string DeployTemplatePhysical { get; }

        string DeployTemplateVirtual { get; }

        CultureInfo GuiLanguage { get; }

        LauncherRegistrationConfiguration LauncherRegistrationConfiguration { get; }

    }
}
