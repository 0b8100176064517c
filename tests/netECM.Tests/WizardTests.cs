/*
 * Drives the registration wizard through its pages in each mode, clicking Next and filling page
 * controls the way a user would. It then checks the result page, the objects in the site file and
 * the files written to disk. Config gives each test a fresh site and host with the real templates,
 * Open gets past the SitePage by choosing the first site, and ChooseApplication picks an entry on
 * the ApplicationPage. RegisterFromCommandLine registers earlier versions through
 * ConsoleRegistrationManager, so the wizard has something to find, supersede or refuse.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Velvenor.NetEcm.App;
using Velvenor.NetEcm.App.Common;
using Velvenor.NetEcm.App.RegistrationWizard;
using Velvenor.NetEcm.App.Sccm;
using Xunit;

namespace NetEcm.Tests
{
	/// <summary>The wizard's modes driven page by page on the stand-in site.</summary>
	public class WizardTests
	{
		/// <summary>
		/// Templates in the test output folder supply the documentation template and the physical
		/// and virtual deploy templates used by Config.
		/// </summary>
		private static readonly string Templates = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates");

		private static ConfigManager Config(out SccmSiteInfo site)
		{
			site = TestSupport.Site(TestSupport.NewFolder("wizard"), TestSupport.NewHost());
			return TestSupport.Config(site, Path.Combine(Templates, "Documentation"), Path.Combine(Templates, "DeployPhysical"), Path.Combine(Templates, "DeployVirtual"));
		}

		/// <summary>
		/// Show makes the form visible, which Button.PerformClick needs before it raises Click. The
		/// caller owns the returned wizard and disposes it, as each using block here does.
		/// </summary>
		internal static Wizard Open(Wizard.Mode mode, ConfigManager config)
		{
			var wizard = new Wizard(mode, config, new ProductVariableResolver(config));
			wizard.Show();
			((SitePage)wizard.CurrentPage).comboBoxSite.SelectedIndex = 0;
			wizard.buttonNext.PerformClick();
			return wizard;
		}

		private static void ChooseApplication(Wizard wizard, string displayName)
		{
			var page = (ApplicationPage)wizard.CurrentPage;
			page.comboBoxManufacturer.SelectedItem = "Acme";
			// The manufacturer must be chosen first, because that choice fills
			// listBoxApplications. The entry is then found by DisplayName (manufacturer, product,
			// version and package joined by spaces), and Single throws unless it is listed exactly
			// once.
			page.listBoxApplications.SelectedItem = page.listBoxApplications.Items.Cast<ProductInfo>().Single(p => p.DisplayName == displayName);
		}

		private static void RegisterFromCommandLine(ConfigManager config, SccmSiteInfo site, ProductInfo product, params string[] deploymentTypes)
		{
			// The only custom requirement is required, so its single option is selected for the
			// console run and cleared afterwards. This leaves the shared config with nothing
			// chosen when the wizard later uses it.
			var requirement = config.CustomRequirements.Single();
			requirement.Options.Select(requirement.Options.Single());
			// ApplicationPath is a freshly built application folder with an install.cmd in each
			// deployment-type folder.
			var arguments = new Arguments { SccmSiteName = site.DisplayName, ApplicationPath = TestSupport.Application(site.DevelopmentDirectory, product, deploymentTypes) };
			new ConsoleRegistrationManager(arguments, config, new ProductVariableResolver(config)).RegisterApplication();
			requirement.Options.Select(null);
		}

		[Fact]
		public void RegisterApplicationWizardRegistersWhatItsPagesCollect()
		{
			SccmSiteInfo site;
			var config = Config(out site);
			// Version 1.0 is registered so that 2.0 has something to supersede. The empty
			// tool.appv in 2.0's V_ML_x64 folder is what the last assertion sees as the
			// non-script, AppV5X type.
			RegisterFromCommandLine(config, site, new ProductInfo("Acme", "Tool", "1.0", "1"), "P_ML_x64", "V_ML_x64");
			TestSupport.Application(site.DevelopmentDirectory, new ProductInfo("Acme", "Tool", "2.0", "1"), "P_ML_x64", "V_ML_x64");
			File.WriteAllText(Path.Combine(site.DevelopmentDirectory, "Acme", "Acme_Tool_2.0_1", "Deploy", "V_ML_x64", "tool.appv"), string.Empty);

			using (var wizard = Open(Wizard.Mode.RegisterApplication, config))
			{
				wizard.buttonNext.PerformClick();
				// Next with no application chosen shows InvalidApplicationPath and stays on the
				// page.
				Assert.Equal(LanguageManager.GetString(MLExpression.InvalidApplicationPath), wizard.labelMessage.Text);
				ChooseApplication(wizard, "Acme Tool 2.0 1");
				// The description is filled from LocalizedApplicationDescriptionTemplate.
				Assert.Equal("Tool of Acme", ((ApplicationPage)wizard.CurrentPage).textBoxDescription.Text);
				wizard.buttonNext.PerformClick();

				var types = (DeploymentTypesPage)wizard.CurrentPage;
				Assert.Equal(new[] { "P ML x64", "V ML x64" }, types.listBoxDeploymentTypes.Items.Cast<AbstractDeploymentConfig>().Select(c => c.DisplayName).OrderBy(n => n));
				// The script entry is located by its type rather than a fixed index, because the
				// list order isn't asserted. It then gets a command line, a registry detection and
				// architecture x99.
				types.listBoxDeploymentTypes.SelectedIndex = types.listBoxDeploymentTypes.Items.Cast<AbstractDeploymentConfig>().ToList().FindIndex(c => c.Type == DeploymentConfigType.Script);
				types.textBoxInstallProgram.Text = "setup.cmd /quiet";
				types.textBoxRegistryKey.Text = @"SOFTWARE\Acme\Tool";
				types.textBoxValueName.Text = "Version";
				types.textBoxValue.Text = "2.0";
				types.comboBoxArchitecture.SelectedItem = Velvenor.NetEcm.App.Common.Architecture.x99;
				wizard.buttonNext.PerformClick();
				// Next is refused while the required Department requirement has no option, and the
				// message names that requirement.
				Assert.Contains("Department", wizard.labelMessage.Text);
				ComboBox previous = null;
				// Each deployment type needs its own option. Selecting another type rebuilds
				// panelCustomRequirements, and the assertion checks that the previous type's combo
				// box was disposed rather than kept.
				foreach (int index in new[] { 0, 1 })
				{
					types.listBoxDeploymentTypes.SelectedIndex = index;
					Assert.True(previous == null || previous.IsDisposed);
					previous = types.panelCustomRequirements.Controls.OfType<ComboBox>().Single();
					previous.SelectedIndex = 1;
				}
				wizard.buttonNext.PerformClick();

				var collections = (CollectionPage)wizard.CurrentPage;
				collections.radioButtonUser.Checked = true;
				// Row 0 is the user-required name built from the pattern. Setting column 3 to true
				// selects that row for deployment, which IsDeploymentExisting confirms after the
				// run.
				Assert.Equal("USR Acme Tool 2.0", collections.dataGridViewCollections.Rows[0].Cells[0].Value);
				collections.dataGridViewCollections.Rows[0].Cells[3].Value = true;
				wizard.buttonNext.PerformClick();

				var supersedence = (SupersedencePage)wizard.CurrentPage;
				// The registered 1.0 application is offered as replaceable, and ticking column 1
				// makes 2.0 supersede it.
				Assert.Equal("Acme Tool 1.0 1", supersedence.dataGridViewReplaceable.Rows[0].Cells[0].Value);
				supersedence.dataGridViewReplaceable.Rows[0].Cells[1].Value = true;
				wizard.buttonNext.PerformClick();

				Assert.Contains("USR Acme Tool 2.0", ((SummaryPage)wizard.CurrentPage).textBoxSummary.Text);
				// On the summary page the Next button turns into Finish, and pressing it starts
				// the run.
				Assert.Equal(LanguageManager.GetString(MLExpression.Finish), wizard.buttonNext.Text);
				wizard.buttonNext.PerformClick();

				var run = (RunPage)wizard.CurrentPage;
				Assert.Equal(LanguageManager.GetString(MLExpression.RegisterComplete), run.labelResult.Text);
				// More than four entries in the state list show that the run logged its separate
				// steps.
				Assert.True(run.listBoxStates.Items.Count > 4);
			}

			using (var proxy = new SccmProxy())
			{
				proxy.Connect(site.HostName, null, null);
				Assert.True(proxy.GetApplicationByName("Acme Tool 2.0 1").IsSuperseding);
				Assert.True(proxy.IsDeploymentExisting("Acme Tool 2.0 1", "USR Acme Tool 2.0"));
			}
			var digest = TestSupport.SiteObjects(site.HostName, "SMS_Application").Select(o => XElement.Parse(TestSupport.Property(o, "SDMPackageXML"))).Last();
			// The script type keeps the typed command line and registry key. Its requirements are
			// only primary device and Department, with no architecture requirement for x99.
			var script = digest.Elements("DeploymentType").Single(d => (string)d.Element("Installer").Attribute("Technology") == "Script");
			Assert.Equal("setup.cmd /quiet", (string)script.Descendants("InstallCommandLine").Single());
			Assert.Equal(@"SOFTWARE\Acme\Tool", (string)script.Descendants("RegistrySetting").Single().Attribute("Key"));
			Assert.Equal(new[] { "Primary device Equals True", "Department" }, script.Element("Requirements").Elements().Select(r => (string)r.Attribute("DisplayName")));
			// Ticking 1.0 as replaceable leads to two supersedence rules in the new application's
			// XML.
			Assert.Equal(2, digest.Descendants("DeploymentTypeRule").Count());
			Assert.Equal("AppV5X", (string)digest.Elements("DeploymentType").Single(d => d != script).Element("Installer").Attribute("Technology"));
		}

		[Fact]
		public void PagesNameAndLookUpCollectionsAndTellReplaceableApplications()
		{
			SccmSiteInfo site;
			var config = Config(out site);
			// Versions 1.0 and 1.5 are registered and 2.0 exists only as a folder. The
			// device-available collection for 2.0 is created beforehand, limited to All Systems.
			RegisterFromCommandLine(config, site, new ProductInfo("Acme", "Tool", "1.0", "1"), "P_ML_x64");
			RegisterFromCommandLine(config, site, new ProductInfo("Acme", "Tool", "1.5", "1"), "P_de_x64");
			TestSupport.Application(site.DevelopmentDirectory, new ProductInfo("Acme", "Tool", "2.0", "1"), "P_ML_x64");
			using (var proxy = new SccmProxy())
			{
				proxy.Connect(site.HostName, null, null);
				proxy.CreateCollection("DSA Acme Tool 2.0", "Software", "Acme", 2, "All Systems");
			}

			using (var wizard = Open(Wizard.Mode.RegisterApplication, config))
			{
				ChooseApplication(wizard, "Acme Tool 1.0 1");
				wizard.buttonNext.PerformClick();
				// Choosing a version that is already registered gives ApplicationAlreadyExists and
				// keeps the wizard on the application page.
				Assert.Equal(LanguageManager.GetString(MLExpression.ApplicationAlreadyExists), wizard.labelMessage.Text);
				ChooseApplication(wizard, "Acme Tool 2.0 1");
				wizard.buttonNext.PerformClick();
				((DeploymentTypesPage)wizard.CurrentPage).panelCustomRequirements.Controls.OfType<ComboBox>().Single().SelectedIndex = 1;
				wizard.buttonNext.PerformClick();

				var collections = (CollectionPage)wizard.CurrentPage;
				// For device-available, the pre-created collection is found, so column 1 is true
				// and the action is DeployApplication. Switching to required names a collection
				// that doesn't exist yet, so column 1 turns false and the action becomes
				// CreateAndAssignCollection.
				collections.radioButtonDevice.Checked = true;
				collections.radioButtonAvailable.Checked = true;
				var row = collections.dataGridViewCollections.Rows[0];
				Assert.Equal("DSA Acme Tool 2.0", row.Cells[0].Value);
				Assert.Equal(true, row.Cells[1].Value);
				Assert.Equal(LanguageManager.GetString(MLExpression.DeployApplication), row.Cells[2].Value);
				collections.radioButtonRequired.Checked = true;
				Assert.Equal(false, collections.dataGridViewCollections.Rows[0].Cells[1].Value);
				Assert.Equal(LanguageManager.GetString(MLExpression.CreateAndAssignCollection), collections.dataGridViewCollections.Rows[0].Cells[2].Value);
				wizard.buttonNext.PerformClick();

				var supersedence = (SupersedencePage)wizard.CurrentPage;
				// Exactly one row offers 1.0 as replaceable, while 1.5 appears in
				// listBoxNotReplaceable and the no-replaceable label stays hidden.
				Assert.Equal("Acme Tool 1.0 1", supersedence.dataGridViewReplaceable.Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
				Assert.Equal(new object[] { "Acme Tool 1.5 1" }, supersedence.listBoxNotReplaceable.Items.Cast<object>());
				Assert.False(supersedence.labelNoReplaceable.Visible);
			}
		}

		[Fact]
		public void AddCollectionsWizardDeploysARegisteredApplication()
		{
			SccmSiteInfo site;
			var config = Config(out site);
			RegisterFromCommandLine(config, site, new ProductInfo("Acme", "Tool", "1.0", "1"), "P_ML_x64");
			// A folder under DeploymentDirectory for a product never registered appears on the
			// ApplicationPage in AddCollections mode, and choosing it gives
			// GettingApplicationFailed.
			Directory.CreateDirectory(Path.Combine(site.DeploymentDirectory, "Acme", "Acme_Unknown_1.0_1"));

			// The first run creates the collection and the deployment and lists it under
			// NewDeployments. The second run finds the deployment already there and reports
			// DeploymentExists in the state list.
			for (int run = 0; run < 2; run++)
			{
				using (var wizard = Open(Wizard.Mode.AddCollections, config))
				{
					ChooseApplication(wizard, "Acme Unknown 1.0 1");
					wizard.buttonNext.PerformClick();
					Assert.Equal(LanguageManager.GetString(MLExpression.GettingApplicationFailed), wizard.labelMessage.Text);
					ChooseApplication(wizard, "Acme Tool 1.0 1");
					wizard.buttonNext.PerformClick();

					var collections = (CollectionPage)wizard.CurrentPage;
					collections.radioButtonUser.Checked = true;
					collections.dataGridViewCollections.Rows[0].Cells[3].Value = true;
					wizard.buttonNext.PerformClick();

					var result = (RunPage)wizard.CurrentPage;
					Assert.Equal(LanguageManager.GetString(MLExpression.AddingCollectionsDeploymentsCompleted), result.labelResult.Text);
					if (run == 0)
					{
						Assert.Contains(LanguageManager.GetString(MLExpression.NewDeployments) + ": USR Acme Tool 1.0", result.textBoxResult.Text);
					}
					else
					{
						Assert.Contains(result.listBoxStates.Items.Cast<string>(), s => s.Contains(LanguageManager.GetString(MLExpression.DeploymentExists)));
					}
				}
			}

			using (var proxy = new SccmProxy())
			{
				proxy.Connect(site.HostName, null, null);
				Assert.True(proxy.IsCollectionExisting("USR Acme Tool 1.0"));
				Assert.True(proxy.IsDeploymentExisting("Acme Tool 1.0 1", "USR Acme Tool 1.0"));
			}
		}

		[Fact]
		public void CollectionPageKeepsTheTicksWhenItLooksTheCollectionsUp()
		{
			var site = TestSupport.Site(TestSupport.NewFolder("wizard"), TestSupport.NewHost());
			// performListCollection false makes the collection page's search button matter for the
			// lookup checked below.
			var config = TestSupport.Config(site, string.Empty, string.Empty, string.Empty, false);
			RegisterFromCommandLine(config, site, new ProductInfo("Acme", "Tool", "1.0", "1"), "P_ML_x64");

			using (var wizard = Open(Wizard.Mode.AddCollections, config))
			{
				ChooseApplication(wizard, "Acme Tool 1.0 1");
				wizard.buttonNext.PerformClick();
				var collections = (CollectionPage)wizard.CurrentPage;
				// The tick set before the search must survive it. The search reports
				// CreateAndAssignCollection because no collection exists yet.
				collections.dataGridViewCollections.Rows[0].Cells[3].Value = true;
				collections.buttonSearch.PerformClick();
				Assert.Equal(LanguageManager.GetString(MLExpression.CreateAndAssignCollection), collections.dataGridViewCollections.Rows[0].Cells[2].Value);
				Assert.Equal(true, collections.dataGridViewCollections.Rows[0].Cells[3].Value);

				// After switching to available, the tick is set again on the row before Next, and
				// the deployment goes to the user-available name.
				collections.radioButtonAvailable.Checked = true;
				collections.dataGridViewCollections.Rows[0].Cells[3].Value = true;
				wizard.buttonNext.PerformClick();
				Assert.Contains(LanguageManager.GetString(MLExpression.NewDeployments) + ": USA Acme Tool 1.0", ((RunPage)wizard.CurrentPage).textBoxResult.Text);
			}

			using (var proxy = new SccmProxy())
			{
				proxy.Connect(site.HostName, null, null);
				Assert.True(proxy.IsDeploymentExisting("Acme Tool 1.0 1", "USA Acme Tool 1.0"));
			}
		}

		[Fact]
		public void PrepareConfigWritesLauncherConfigsThatRegistrationReadsAsLauncherTypes()
		{
			SccmSiteInfo site;
			var config = Config(out site);
			var product = new ProductInfo("Acme", "Tool", "3.0", "2");
			// Four deployment types are built, and only V_de_x86 gets a launcherConfig.xml
			// beforehand.
			string path = TestSupport.Application(site.DevelopmentDirectory, product, "P_ML_x64", "Full_P_de_x86", "V_ML_x64", "V_de_x86");
			TestSupport.WriteLauncherConfig(Path.Combine(path, "Deploy", "V_de_x86"), product, DeploymentTypeInfo.Parse("V_de_x86", '_'));

			using (var wizard = Open(Wizard.Mode.PreparePredefinedConfig, config))
			{
				ChooseApplication(wizard, "Acme Tool 3.0 2");
				wizard.buttonNext.PerformClick();
				var types = (PrepareDeploymentTypesPage)wizard.CurrentPage;
				// The two physical types and the V type that already has a config come
				// pre-checked. V_ML_x64 stays unchecked and gets no file, as the assertion after
				// the run shows.
				Assert.Equal(new[] { "Full P de x86", "P ML x64", "V de x86" }, types.checkedListBoxDeploymentTypes.CheckedItems.Cast<DeploymentTypeInfo>().Select(t => t.DisplayName).OrderBy(n => n));
				wizard.buttonNext.PerformClick();

				var result = (RunPage)wizard.CurrentPage;
				Assert.Equal(LanguageManager.GetString(MLExpression.Finish), result.labelResult.Text);
				// Each result line pairs a display name with the metadata name the prepare step
				// wrote for that folder.
				Assert.Contains("P ML x64: Acme_Tool_3.0_2_P_ML_x64", result.textBoxResult.Text);
				Assert.Contains("Full P de x86: Acme_Tool_3.0_2_Full_P_de_x86", result.textBoxResult.Text);
				Assert.Contains("V de x86: Acme_Tool_3.0_2_V_de_x86", result.textBoxResult.Text);
			}
			Assert.False(File.Exists(Path.Combine(path, "Deploy", "V_ML_x64", "launcherConfig.xml")));

			// Reading the folder back, both physical types come out as Launcher types without
			// warnings, because each now has a launcherConfig.xml.
			var physical = DeploymentConfigReader.Read(path, config, product).Where(c => c.InstallationType == InstallationType.Physical).ToList();
			Assert.Equal(2, physical.Count);
			Assert.All(physical, c => Assert.Equal(DeploymentConfigType.Launcher, c.Type));
			Assert.All(physical, c => Assert.Null(c.Warning));
		}
	}
}
