/*
 * Runs netECM.exe under mono as a separate process, inside a private copy of the test binaries
 * whose config file each test edits, and checks the exit code and the log. ProgramFolder copies
 * every DLL and the executable and saves the edited config next to them. Run quotes each argument,
 * starts the process in that folder and waits up to a minute for it to exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NetEcm.Tests
{
	/// <summary>netECM.exe started as a child process, with the config it ships (changed where a test says).</summary>
	public class ProgramTests
	{
		private static string ProgramFolder(Action<XElement> changeConfig)
		{
			string folder = TestSupport.NewFolder("program");
			string bin = AppDomain.CurrentDomain.BaseDirectory;
			foreach (string file in Directory.GetFiles(bin, "*.dll").Concat(new[] { Path.Combine(bin, "netECM.exe") }))
			{
				File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
			}

			var config = XElement.Load(Path.Combine(bin, "netECM.exe.config"));
			// changeConfig receives the netEcmConfiguration element, so each test's edits are made
			// relative to it.
			changeConfig(config.Element("netEcmConfiguration"));
			config.Save(Path.Combine(folder, "netECM.exe.config"));
			return folder;
		}

		private static int Run(string folder, params string[] arguments)
		{
			// Each argument is wrapped in double quotes, so a value with spaces such as "Site 1"
			// arrives as one argument.
			var startInfo = new ProcessStartInfo("mono", "netECM.exe " + string.Join(" ", arguments.Select(a => "\"" + a + "\"")))
			{
				WorkingDirectory = folder,
				UseShellExecute = false,
				RedirectStandardOutput = true
			};
			using (var process = Process.Start(startInfo))
			{
				// Standard output is read to its end before waiting, so a full output pipe cannot
				// block the child while WaitForExit is pending.
				process.StandardOutput.ReadToEnd();
				Assert.True(process.WaitForExit(60000));
				return process.ExitCode;
			}
		}

		[Fact]
		public void CommandLineRegistrationIsStoppedByTheLicenceCheck()
		{
			string folder = ProgramFolder(config => { });

			// The application path contains '=', and the logged value shows that only the first
			// '=' separates the argument name from its value.
			Assert.Equal(5, Run(folder, "/SccmSite=Site 1", "/AppPath=" + Path.Combine(folder, "a=b"), "/Collection=DSWR"));

			string log = File.ReadAllText(Path.Combine(folder, "netECM.log"));
			Assert.Contains("Argument 'SccmSite' successfully read. Value: 'Site 1'", log);
			Assert.Contains("Argument 'AppPath' successfully read. Value: '" + Path.Combine(folder, "a=b") + "'", log);
			Assert.Contains("Read license failed", log);
			Assert.Contains("License key refused", log);
		}

		[Fact]
		public void ConfigErrorsExitWithInvalidConfig()
		{
			// Each run breaks the shipped config in one way: an empty licence key, another
			// collection code, a second site with its own host, a duplicated site, or a template
			// action of Remove. Every one must end with exit code 1.
			Assert.Equal(1, Run(ProgramFolder(config => config.Element("license").SetAttributeValue("key", string.Empty)), "/SccmSite=Site 1", "/AppPath=x"));
			Assert.Equal(1, Run(ProgramFolder(config => config.Element("launcherRegistrationConfiguration").Element("collectionCode").SetAttributeValue("value", "USWX")), "/SccmSite=Site 1"));
			Assert.Equal(1, Run(ProgramFolder(config =>
			{
				var secondSite = new XElement(config.Element("sccmSites").Element("sccmSite"));
				secondSite.SetAttributeValue("hostName", "SCCM02");
				config.Element("sccmSites").Add(secondSite);
			}), "/AppPath=x"));
			Assert.Equal(1, Run(ProgramFolder(config => config.Element("sccmSites").Add(new XElement(config.Element("sccmSites").Element("sccmSite")))), "/AppPath=x"));
			Assert.Equal(1, Run(ProgramFolder(config => config.Element("sccmSites").Element("sccmSite").Element("collectionTemplates").Element("collectionTemplate").SetAttributeValue("action", "Remove")), "/AppPath=x"));
		}
	}
}
