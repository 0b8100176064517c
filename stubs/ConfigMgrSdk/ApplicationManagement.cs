// Stand-in for the ConfigMgr SDK's application model (ApplicationManagement and its Serialization):
// only the types and members that Velvenor.NetEcm.App.Sccm calls. The model classes hold what is set
// on them; SccmSerializer writes an application with its deployment types as the XML that the
// stand-in site (SiteStore) reads when the application is stored.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.ConfigurationManagement.DesiredConfigurationManagement;
using Microsoft.SystemsManagementServer.DesiredConfigurationManagement.Expressions;
using Microsoft.SystemsManagementServer.DesiredConfigurationManagement.Rules;

namespace Microsoft.ConfigurationManagement.ApplicationManagement
{
	public enum ContentHandlingMode
	{
		DoNothing = 0,
		Download = 1,
		DownloadContentForStreaming = 2
	}

	public enum ExitCodeClass
	{
		Failure = 0,
		Success = 1,
		FastRetry = 2,
		HardReboot = 3,
		SoftReboot = 4
	}

	public enum ExecutionContext
	{
		System
	}

	public enum UserInteractionMode
	{
		Hidden
	}

	public enum DetectionMethod
	{
		Enhanced
	}

	public enum DeploymentTypeDesiredState
	{
		Prohibited
	}

	public static class Utilities
	{
		public static string NewObjectId(Type type)
		{
			return NewObjectId(type.Name);
		}

		public static string NewObjectId(string prefix)
		{
			return prefix + "_" + Guid.NewGuid().ToString();
		}
	}

	public class ObjectId
	{
		public ObjectId(string scope, string name)
		{
			Scope = scope;
			Name = name;
		}

		public string Scope { get; private set; }
		public string Name { get; private set; }
	}

	public abstract class NamedObject
	{
		protected NamedObject(ObjectId id)
		{
			Scope = id.Scope;
			Name = id.Name;
			Version = 1;
		}

		public static string DefaultScope { get; set; }

		public string Scope { get; private set; }
		public string Name { get; private set; }
		public int? Version { get; set; }
		public string Title { get; set; }
	}

	public class Icon
	{
		public Icon(Image image)
		{
			Image = image;
		}

		public Image Image { get; private set; }
	}

	public class AppDisplayInfo
	{
		public string Title { get; set; }
		public string Description { get; set; }
		public string Language { get; set; }
		public Icon Icon { get; set; }
	}

	public class AppDisplayInfoCollection : List<AppDisplayInfo>
	{
		public string DefaultLanguage { get; set; }
	}

	public class Application : NamedObject
	{
		public Application(ObjectId id)
			: base(id)
		{
			DisplayInfo = new AppDisplayInfoCollection();
			DeploymentTypes = new List<DeploymentType>();
		}

		public AppDisplayInfoCollection DisplayInfo { get; private set; }
		public string SoftwareVersion { get; set; }
		public string Publisher { get; set; }
		public bool AutoInstall { get; set; }
		public List<DeploymentType> DeploymentTypes { get; private set; }
	}

	public class ContentFile
	{
		public string Name { get; set; }
	}

	public class Content
	{
		public Content()
		{
			Files = new List<ContentFile>();
		}

		public string Location { get; set; }
		public List<ContentFile> Files { get; set; }
		public bool PinOnClient { get; set; }
		public bool PeerCache { get; set; }
		public bool FallbackToUnprotectedDP { get; set; }
		public ContentHandlingMode OnFastNetwork { get; set; }
		public ContentHandlingMode OnSlowNetwork { get; set; }
	}

	public class ContentRef
	{
		public ContentRef(Content content)
		{
			Content = content;
		}

		public Content Content { get; private set; }
	}

	public class ExitCode
	{
		public int Code { get; set; }
		public ExitCodeClass Class { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
	}

	public class EnhancedDetectionMethod
	{
		public EnhancedDetectionMethod()
		{
			Settings = new List<RegistrySetting>();
		}

		public List<RegistrySetting> Settings { get; private set; }
		public Rule Rule { get; set; }
	}

	public class Installer
	{
		public Installer(string technology)
		{
			Technology = technology;
			Contents = new List<Content>();
		}

		public string Technology { get; private set; }
		public List<Content> Contents { get; private set; }
	}

	public class ScriptInstaller : Installer
	{
		public ScriptInstaller()
			: base("Script")
		{
			ExitCodes = new List<ExitCode>();
		}

		public string InstallCommandLine { get; set; }
		public string InstallFolder { get; set; }
		public string UninstallCommandLine { get; set; }
		public string UninstallFolder { get; set; }
		public string ProductCode { get; set; }
		public bool RedirectCommandLine { get; set; }
		public List<ExitCode> ExitCodes { get; set; }
		public ContentRef InstallContent { get; set; }
		public ExecutionContext ExecutionContext { get; set; }
		public UserInteractionMode UserInteractionMode { get; set; }
		public DetectionMethod DetectionMethod { get; set; }
		public EnhancedDetectionMethod EnhancedDetectionMethod { get; set; }
	}

	public class DeploymentTypeIntentExpression : ExpressionBase
	{
		/// <summary>
		/// This stub drops both revisions and the deployment type scope ID, while the SDK class
		/// keeps them as properties.
		/// </summary>
		public DeploymentTypeIntentExpression(string applicationAuthoringScopeId, string applicationLogicalName, int applicationRevision,
			string deploymentTypeAuthoringScopeId, string deploymentTypeLogicalName, int deploymentTypeRevision,
			DeploymentTypeDesiredState desiredState, bool uninstall)
		{
			ApplicationAuthoringScopeId = applicationAuthoringScopeId;
			ApplicationLogicalName = applicationLogicalName;
			DeploymentTypeLogicalName = deploymentTypeLogicalName;
			DesiredState = desiredState;
			Uninstall = uninstall;
		}

		public string ApplicationAuthoringScopeId { get; private set; }
		public string ApplicationLogicalName { get; private set; }
		public string DeploymentTypeLogicalName { get; private set; }
		public DeploymentTypeDesiredState DesiredState { get; private set; }
		public bool Uninstall { get; private set; }
	}

	public class DeploymentTypeRule : Rule
	{
		public DeploymentTypeRule(string id, NoncomplianceSeverity severity, DeploymentTypeIntentExpression expression)
			: base(id, severity, null, expression)
		{
		}
	}

	public class DeploymentType : NamedObject
	{
		/// <summary>
		/// This stub ignores hostingTechnology, while the SDK deployment type keeps it.
		/// </summary>
		public DeploymentType(Installer installer, string technology, string hostingTechnology)
			: base(new ObjectId(NamedObject.DefaultScope, Utilities.NewObjectId(typeof(DeploymentType))))
		{
			Installer = installer;
			Technology = technology;
			Requirements = new List<Rule>();
			Supersedes = new List<DeploymentTypeRule>();
		}

		public Installer Installer { get; private set; }
		public string Technology { get; private set; }
		public List<Rule> Requirements { get; private set; }
		public List<DeploymentTypeRule> Supersedes { get; private set; }
	}

	/// <summary>Makes an App-V deployment type of an .appv file: one content at the file's folder.</summary>
	public class AppV5xContentImporter
	{
		/// <summary>
		/// This stub never opens the .appv file and builds everything from the path alone, while
		/// the SDK importer reads the package.
		/// </summary>
		public DeploymentType CreateDeploymentType(string appvFile)
		{
			var installer = new Installer("AppV5X");
			var content = new Content { Location = Path.GetDirectoryName(appvFile) + "\\" };
			content.Files.Add(new ContentFile { Name = Path.GetFileName(appvFile) });
			installer.Contents.Add(content);
			return new DeploymentType(installer, "AppV5X", "AppV5X") { Title = Path.GetFileNameWithoutExtension(appvFile) };
		}
	}
}

namespace Microsoft.ConfigurationManagement.ApplicationManagement.Serialization
{
	/// <summary>Writes an application and its deployment types as the XML the stand-in site reads.</summary>
	public static class SccmSerializer
	{
		public static string SerializeToString(Application application, bool indent)
		{
			var digest = new XElement("AppMgmtDigest",
				new XElement("Application", Id(application),
					new XElement("Title", application.Title),
					new XElement("SoftwareVersion", application.SoftwareVersion),
					new XElement("Publisher", application.Publisher),
					new XElement("AutoInstall", application.AutoInstall),
					new XElement("DisplayInfo", new XAttribute("DefaultLanguage", application.DisplayInfo.DefaultLanguage ?? string.Empty),
						application.DisplayInfo.Select(info => new XElement("Info", new XAttribute("Language", info.Language ?? string.Empty),
							new XElement("Title", info.Title), new XElement("Description", info.Description), new XElement("HasIcon", info.Icon != null)))),
					new XElement("DeploymentTypes", application.DeploymentTypes.Select(dt => new XElement("DeploymentType", Id(dt))))),
				application.DeploymentTypes.Select(DeploymentType));

			return digest.ToString(indent ? SaveOptions.None : SaveOptions.DisableFormatting);
		}

		private static object[] Id(NamedObject item)
		{
			return new object[] { new XAttribute("AuthoringScopeId", item.Scope), new XAttribute("LogicalName", item.Name), new XAttribute("Version", item.Version) };
		}

		private static XElement DeploymentType(DeploymentType deploymentType)
		{
			var script = deploymentType.Installer as ScriptInstaller;
			return new XElement("DeploymentType", Id(deploymentType),
				new XElement("Title", deploymentType.Title),
				new XElement("Installer", new XAttribute("Technology", deploymentType.Installer.Technology),
					script == null ? null : new object[]
					{
						new XElement("InstallCommandLine", script.InstallCommandLine),
						new XElement("UninstallCommandLine", script.UninstallCommandLine),
						new XElement("RedirectCommandLine", script.RedirectCommandLine),
						new XElement("ExitCodes", script.ExitCodes.Select(e => new XElement("ExitCode",
							new XAttribute("Code", e.Code), new XAttribute("Class", e.Class), new XAttribute("Name", e.Name ?? string.Empty)))),
						new XElement("DetectionMethod", script.DetectionMethod,
							script.EnhancedDetectionMethod == null ? null : script.EnhancedDetectionMethod.Settings.Select(s => new XElement("RegistrySetting",
								new XAttribute("Key", s.Key ?? string.Empty), new XAttribute("ValueName", s.ValueName ?? string.Empty), new XAttribute("DataType", s.SettingDataType))),
							script.EnhancedDetectionMethod == null ? null : new XElement("Rule", script.EnhancedDetectionMethod.Rule.Expression.ToString()))
					},
					new XElement("Contents", deploymentType.Installer.Contents.Select(c => new XElement("Content",
						new XAttribute("Location", c.Location ?? string.Empty), new XAttribute("PinOnClient", c.PinOnClient),
						new XAttribute("OnFastNetwork", c.OnFastNetwork), new XAttribute("OnSlowNetwork", c.OnSlowNetwork),
						c.Files.Select(f => new XElement("File", new XAttribute("Name", f.Name))))))),
				new XElement("Requirements", deploymentType.Requirements.Select(r => new XElement("Rule",
					new XAttribute("DisplayName", r.Annotation.DisplayName.Text ?? string.Empty), r.Expression.ToString()))),
				new XElement("Supersedes", deploymentType.Supersedes.Select(r => (DeploymentTypeIntentExpression)r.Expression).Select(e => new XElement("DeploymentTypeRule",
					new XAttribute("ApplicationAuthoringScopeId", e.ApplicationAuthoringScopeId), new XAttribute("ApplicationLogicalName", e.ApplicationLogicalName),
					new XAttribute("DeploymentTypeLogicalName", e.DeploymentTypeLogicalName ?? string.Empty), new XAttribute("Uninstall", e.Uninstall)))));
		}
	}
}
