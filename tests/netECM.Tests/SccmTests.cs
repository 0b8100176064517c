/*
 * Calls SccmProxy directly on a site named by a fresh host, then reads the stored objects back
 * through TestSupport.SiteObjects to check the XML the proxy wrote. Script builds a script
 * deployment type with one registry custom requirement, two exit codes and a registry detection
 * method. Application builds the application record together with a map of model names to
 * supersede. Several tests reconnect with a new proxy before reading, so those reads depend only
 * on what an earlier proxy stored for the host.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Velvenor.NetEcm.App.Sccm;
using Xunit;

namespace NetEcm.Tests
{
	public class SccmTests
	{
		/// <summary>
		/// architecture and primaryDevice go through as plain ints. The first test passes 64 and 1
		/// and gets the primary-device and X64 requirements, while the second passes 0 and 0 with
		/// no languages and keeps only the custom requirement.
		/// </summary>
		private static ScriptDeploymentData Script(string productName, string deploymentTypeName, int architecture, int primaryDevice, params CultureInfo[] languages)
		{
			// The key contains an ampersand, so the end of the first test can check that it comes
			// back intact from the global condition's XML.
			var customRequirement = new CustomRequirement { Name = "Department", RegistryHive = "HKEY_LOCAL_MACHINE", RegistryKey = @"SOFTWARE\Velvenor & Partner", RegistryValueName = "Department", Value = "SALES" };
			return new ScriptDeploymentData(productName, deploymentTypeName, architecture, primaryDevice, languages, new[] { customRequirement }, false,
				@"\\server\deploy\Acme\" + productName, new[] { "install.cmd" }, "install.cmd", "uninstall.cmd", false,
				new HashSet<SccmExitCode> { new SccmExitCode(0, 1, "Success", string.Empty), new SccmExitCode(3010, 4, "Reboot", string.Empty) },
				new RegistryDetectionMethod(@"SOFTWARE\Acme", "Installed", RegistryValueType.Integer, "1"));
		}

		private static ApplicationData Application(string version, IDictionary<string, bool> superseded)
		{
			// superseded maps an earlier model name to a flag. In the second test, true produces a
			// supersedence rule with Uninstall set to true, and false produces no rule at all.
			return new ApplicationData("Acme_Tool_" + version + "_1", "Acme", version, "Acme Tool " + version + " 1", "Tool of Acme", "de-DE", false, superseded);
		}

		[Fact]
		public void RegistersAnApplicationWithCollectionAndDeploymentOnTheStandInSite()
		{
			string host = TestSupport.NewHost();
			using (var first = new SccmProxy())
			{
				Assert.True(first.Connect(host, null, null));
				// Connecting with null credentials succeeds, and the site reports PS1 as its code.
				Assert.Equal("PS1", first.GetSiteData().ConnectedSiteCode);
			}
			// AddDistributionPointGroup loads the host's existing site file, so the test connects
			// once before writing the group into it.
			TestSupport.AddDistributionPointGroup(host, "DP Group 1", "{GROUP-1}");

			using (var proxy = new SccmProxy())
			{
				proxy.Connect(host, @"DOMAIN\user", "secret");
				string modelName = proxy.AddApplication(Application("1.0", new Dictionary<string, bool>()), null, Script("Acme Tool 1.0 1", "P ML x64", 64, 1, new CultureInfo("de-DE")));
				proxy.AssignDistributionPointGroups(modelName, new[] { "DP Group 1" });
				proxy.CreateCollection("USR Acme Tool 1.0", "Software/Required", "Acme", 1, "All Users");
				proxy.CreateDeployment("USR Acme Tool 1.0", modelName, "Acme Tool 1.0 1", true, true, false, false, false);
			}

			using (var later = new SccmProxy())
			{
				later.Connect(host, null, null);
				var application = later.GetApplicationByName("Acme Tool 1.0 1");
				Assert.Equal("Acme", application.Manufacturer);
				Assert.Equal(new[] { "P ML x64" }, later.GetDeploymentTypesByApplication(application.ModelName));
				Assert.True(later.IsCollectionExisting("USR Acme Tool 1.0"));
				Assert.True(later.IsDeploymentExisting("Acme Tool 1.0 1", "USR Acme Tool 1.0"));
				Assert.False(later.IsDeploymentExisting("Acme Tool 1.0 1", "All Users"));
			}

			string packageId = TestSupport.Property(TestSupport.SiteObjects(host, "SMS_ContentPackage").Single(), "PackageID");
			var group = TestSupport.SiteObjects(host, "SMS_DPGroupInfo").Single();
			// Assigning the group records the application's content package ID in the group's
			// PackageIDs property.
			Assert.Equal(packageId, TestSupport.Property(group, "PackageIDs"));
			var requirements = System.Xml.Linq.XElement.Parse(TestSupport.Property(TestSupport.SiteObjects(host, "SMS_Application").Single(), "SDMPackageXML"))
				.Descendants("Requirements").Single().Elements().Select(r => (string)r.Attribute("DisplayName"));
			// The order is primary device, then OS language from the culture, then the X64
			// architecture, then each custom requirement.
			Assert.Equal(new[] { "Primary device Equals True", "Operating system language", "X64 operating system", "Department" }, requirements);
			// The custom requirement's registry key is stored in a global condition, and its Key
			// element must hold the ampersand unescaped.
			var conditionKey = TestSupport.SiteObjects(host, "SMS_GlobalCondition").SelectMany(c => System.Xml.Linq.XElement.Parse(TestSupport.Property(c, "SDMPackageXML")).Descendants()).Single(e => e.Name.LocalName == "Key");
			Assert.Equal(@"SOFTWARE\Velvenor & Partner", conditionKey.Value);
		}

		[Fact]
		public void NewVersionSupersedesTheOldOneWithoutRequirementsForAnyDevice()
		{
			string host = TestSupport.NewHost();
			using (var proxy = new SccmProxy())
			{
				proxy.Connect(host, null, null);
				// The old version has two deployment types, and the new version's supersedence
				// rule must point at the "P ML x99" one, matched by title below.
				string oldModel = proxy.AddApplication(Application("1.0", new Dictionary<string, bool>()), null, Script("Acme Tool 1.0 1", "Full P ML x99", 0, 0), Script("Acme Tool 1.0 1", "P ML x99", 0, 0));
				proxy.AddApplication(Application("2.0", new Dictionary<string, bool> { { oldModel, true } }), null, Script("Acme Tool 2.0 1", "P ML x99", 0, 0));

				var found = proxy.GetApplicationsByManufacturerAndProductName("Acme", "Tool");
				// found maps model names to display names, and both registered versions of the
				// product are listed.
				Assert.Equal(new[] { "Acme Tool 1.0 1", "Acme Tool 2.0 1" }, found.Values.OrderBy(v => v));
				Assert.True(proxy.GetApplicationByName("Acme Tool 2.0 1").IsSuperseding);
				Assert.False(proxy.GetApplicationByName("Acme Tool 1.0 1").IsSuperseding);
				proxy.AddApplication(Application("3.0", new Dictionary<string, bool> { { oldModel, false } }), null, Script("Acme Tool 3.0 1", "P de x64", 0, 0));
			}

			var apps = TestSupport.SiteObjects(host, "SMS_Application").Select(o => System.Xml.Linq.XElement.Parse(TestSupport.Property(o, "SDMPackageXML"))).ToList();
			// Elements keeps document order, so the last SMS_Application is version 3.0 and the
			// one before it is 2.0.
			Assert.Empty(apps.Last().Descendants("DeploymentTypeRule"));
			var newApp = apps[apps.Count - 2];
			var rule = newApp.Descendants("DeploymentTypeRule").Single();
			Assert.Equal("true", (string)rule.Attribute("Uninstall"));
			Assert.False(string.IsNullOrEmpty((string)rule.Attribute("DeploymentTypeLogicalName")));
			var oldDeploymentType = apps[0].Elements("DeploymentType").Single(d => (string)d.Element("Title") == "Acme Tool 1.0 1 - P ML x99");
			// The rule links to the superseded deployment type by its LogicalName.
			Assert.Equal((string)oldDeploymentType.Attribute("LogicalName"), (string)rule.Attribute("DeploymentTypeLogicalName"));
			// With architecture and primary device 0 and no languages, only the custom requirement
			// is left.
			Assert.Equal(new[] { "Department" }, newApp.Descendants("Requirements").Single().Elements().Select(r => (string)r.Attribute("DisplayName")));
		}

		[Fact]
		public void MissingApplicationLimitingCollectionOrDistributionPointGroupFail()
		{
			string host = TestSupport.NewHost();
			string modelName;
			using (var proxy = new SccmProxy())
			{
				proxy.Connect(host, null, null);
				// A missing application, a missing limiting collection and a deployment to an
				// unknown model each throw Exception, and the failed CreateCollection leaves no
				// collection behind.
				Assert.Throws<System.Exception>(() => proxy.GetApplicationByName("Nothing 1 1"));
				Assert.Throws<System.Exception>(() => proxy.CreateCollection("USR X", "Software", "Acme", 1, "No such collection"));
				Assert.False(proxy.IsCollectionExisting("USR X"));
				Assert.Throws<System.Exception>(() => proxy.CreateDeployment("All Users", "ScopeId_x/Application_y", "Nothing", true, true, false, false, false));

				modelName = proxy.AddApplication(Application("1.0", new Dictionary<string, bool>()), null, Script("Acme Tool 1.0 1", "P ML x99", 0, 0));
			}

			TestSupport.AddDistributionPointGroup(host, "DP Group 1", "{GROUP-1}");
			using (var proxy = new SccmProxy())
			{
				proxy.Connect(host, null, null);
				// The unknown group name throws InvalidOperationException, yet the PackageIDs
				// check afterwards shows the known group listed after it still received the
				// package.
				Assert.Throws<System.InvalidOperationException>(() => proxy.AssignDistributionPointGroups(modelName, new[] { "No such group", "DP Group 1" }));
			}
			Assert.NotNull(TestSupport.Property(TestSupport.SiteObjects(host, "SMS_DPGroupInfo").Single(), "PackageIDs"));
		}
	}
}
