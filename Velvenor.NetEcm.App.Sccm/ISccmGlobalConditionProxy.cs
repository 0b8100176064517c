/*
 * Declares builders of requirement rules for primary device, OS languages, OS architecture and
 * custom requirements; SccmProxy hands one to its deployment type proxy.
 */
using System.Collections.Generic;
using System.Globalization;

using Microsoft.SystemsManagementServer.DesiredConfigurationManagement.Rules;

namespace Velvenor.NetEcm.App.Sccm
{
	interface ISccmGlobalConditionProxy
	{
		Rule CreatePrimaryDeviceRule(bool installOnlyOnPrimaryDevice);

		Rule CreateOSLanguageRule(IList<CultureInfo> languages);

		Rule CreateOSArchitectureRule(Architecture architecture);

		Rule CreateCustomRequirementRule(CustomRequirement customRequirement);
	}
}
