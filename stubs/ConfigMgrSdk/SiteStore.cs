// Stand-in for a ConfigMgr site server: one site's objects in an XML file per host name, in the folder
// named by SCCM_STANDIN_DIR (else "sccm-standin" in the current folder). Storing an object sets what a
// site server sets on it (IDs, an application's deployment types and content package, …).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.ConfigurationManagement.ManagementProvider;

namespace Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine
{
	/// <summary>
	/// Keeps one site's objects in memory, fills in keys and related objects when a new object is
	/// put, and rewrites the whole XML file after every change, so nothing is ever sent to a real
	/// site server.
	/// </summary>
	internal class SiteStore
	{
		private readonly List<WqlResultObject> objects = new List<WqlResultObject>();
		private string path;
		private int lastId;

		public string SiteCode { get; private set; }
		public string SiteName { get; private set; }
		public string Version { get; private set; }
		public string BuildNumber { get; private set; }

		public static string Folder
		{
			get { return Environment.GetEnvironmentVariable("SCCM_STANDIN_DIR") ?? Path.Combine(Environment.CurrentDirectory, "sccm-standin"); }
		}

		public static SiteStore Open(string hostName)
		{
			var store = new SiteStore { path = Path.Combine(Folder, hostName + ".xml") };
			if (File.Exists(store.path))
			{
				store.Load();
			}
			else
			{
				store.SiteCode = "PS1";
				store.SiteName = "Stand-in site " + hostName;
				store.Version = "5.00.0000.0000";
				store.BuildNumber = "0";
				store.Add("SMS_Collection", "CollectionID", "SMS00001", "Name", "All Systems", "CollectionType", "2");
				store.Add("SMS_Collection", "CollectionID", "SMS00002", "Name", "All Users", "CollectionType", "1");
				store.Save();
			}
			return store;
		}

		public IEnumerable<WqlResultObject> Objects(string className)
		{
			return objects.Where(o => string.Equals(o.ClassName, className, StringComparison.OrdinalIgnoreCase)).ToList();
		}

		public void Put(WqlResultObject item)
		{
			if (!objects.Contains(item))
			{
				switch (item.ClassName)
				{
					case "SMS_Collection":
						item["CollectionID"].StringValue = SiteCode + NextId().ToString("X5", CultureInfo.InvariantCulture);
						break;
					case "SMS_ObjectContainerNode":
						item["ContainerNodeID"].IntegerValue = NextId();
						break;
					case "SMS_Application":
						PutApplication(item);
						break;
					case "SMS_GlobalCondition":
						PutGlobalCondition(item);
						break;
				}
				objects.Add(item);
			}
			Save();
		}

		public IResultObject ExecuteInstanceMethod(WqlResultObject item, string methodName, Dictionary<string, object> parameters)
		{
			// Only AddPackages on SMS_DPGroupInfo runs here, and any other method throws, whereas
			// a real provider runs every method its WMI class defines. AddPackages here only
			// merges the package IDs into the stored list, sends no content to distribution points
			// and returns null instead of an out-parameters object.
			if (item.ClassName != "SMS_DPGroupInfo" || methodName != "AddPackages")
			{
				throw new SmsException(string.Format(CultureInfo.InvariantCulture, "method {0}.{1} not supported", item.ClassName, methodName));
			}

			item["PackageIDs"].StringArrayValue = item["PackageIDs"].StringArrayValue.Union((string[])parameters["PackageIDs"]).ToArray();
			Save();
			return null;
		}

		public void MoveMembers(string[] instanceKeys, int objectType, int targetContainerNodeId)
		{
			foreach (string key in instanceKeys)
			{
				objects.RemoveAll(o => o.ClassName == "SMS_ObjectContainerItem" && o["InstanceKey"].StringValue == key && o["ObjectType"].IntegerValue == objectType);
				Add("SMS_ObjectContainerItem", "InstanceKey", key, "ObjectType", objectType.ToString(CultureInfo.InvariantCulture),
					"ContainerNodeID", targetContainerNodeId.ToString(CultureInfo.InvariantCulture));
			}
			Save();
		}

		private void PutApplication(WqlResultObject app)
		{
			var digest = XElement.Parse(app["SDMPackageXML"].StringValue);
			var application = digest.Element("Application");
			string scope = (string)application.Attribute("AuthoringScopeId");
			string modelName = scope + "/" + (string)application.Attribute("LogicalName");

			app["ModelName"].StringValue = modelName;
			app["CI_ID"].IntegerValue = NextId();
			app["ModelID"].IntegerValue = NextId();
			app["LocalizedDisplayName"].StringValue = (string)application.Element("DisplayInfo").Element("Info").Element("Title");
			app["Manufacturer"].StringValue = (string)application.Element("Publisher");
			app["SoftwareVersion"].StringValue = (string)application.Element("SoftwareVersion");
			app["IsLatest"].BooleanValue = true;
			app["IsExpired"].BooleanValue = false;
			app["IsSuperseding"].BooleanValue = digest.Descendants("DeploymentTypeRule").Any();

			foreach (var deploymentType in digest.Elements("DeploymentType"))
			{
				Add("SMS_DeploymentType", "AppModelName", modelName, "LocalizedDisplayName", (string)deploymentType.Element("Title"),
					"ModelName", scope + "/" + (string)deploymentType.Attribute("LogicalName"), "IsExpired", "False");
			}

			Add("SMS_ContentPackage", "SecurityKey", modelName, "PackageID", SiteCode + NextId().ToString("X5", CultureInfo.InvariantCulture));
		}

		private void PutGlobalCondition(WqlResultObject condition)
		{
			var definition = XElement.Parse(condition["SDMPackageXML"].StringValue).Elements().First(e => e.Attribute("AuthoringScopeId") != null);
			string uniqueId = (string)definition.Attribute("AuthoringScopeId") + "/" + (string)definition.Attribute("LogicalName");
			condition["CI_UniqueID"].StringValue = uniqueId;
			condition["CI_ID"].IntegerValue = NextId();
			Add("SMS_ConfigurationItemSettings", "CI_UniqueID", uniqueId, "Setting_UniqueID", uniqueId + "/Setting_" + NextId().ToString(CultureInfo.InvariantCulture));
		}

		private int NextId()
		{
			return ++lastId;
		}

		private void Add(string className, params string[] namesAndValues)
		{
			var item = new WqlResultObject(this, className);
			for (int i = 0; i < namesAndValues.Length; i += 2)
			{
				item[namesAndValues[i]].StringValue = namesAndValues[i + 1];
			}
			objects.Add(item);
		}

		private void Load()
		{
			var site = XElement.Load(path);
			SiteCode = (string)site.Attribute("siteCode");
			SiteName = (string)site.Attribute("siteName");
			Version = (string)site.Attribute("version");
			BuildNumber = (string)site.Attribute("buildNumber");
			lastId = (int?)site.Attribute("lastId") ?? 0;
			foreach (var element in site.Elements("object"))
			{
				var item = new WqlResultObject(this, (string)element.Attribute("class"));
				foreach (var property in element.Elements("property"))
				{
					var values = property.Elements("value").ToList();
					item[(string)property.Attribute("name")].Raw = (bool?)property.Attribute("array") == true
						? (object)values.Select(v => v.Value).ToArray()
						: property.Value;
				}
				objects.Add(item);
			}
		}

		private void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			new XElement("site",
				new XAttribute("siteCode", SiteCode), new XAttribute("siteName", SiteName),
				new XAttribute("version", Version), new XAttribute("buildNumber", BuildNumber), new XAttribute("lastId", lastId),
				objects.Select(o => new XElement("object", new XAttribute("class", o.ClassName),
					o.Values.Where(v => v.Value.Raw != null).Select(v => v.Value.Raw is string[]
						? new XElement("property", new XAttribute("name", v.Key), new XAttribute("array", true), ((string[])v.Value.Raw).Select(x => new XElement("value", x)))
						: new XElement("property", new XAttribute("name", v.Key), (string)v.Value.Raw)))))
				.Save(path);
		}
	}
}
