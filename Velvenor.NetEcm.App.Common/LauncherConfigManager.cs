/*
 * Reads and updates the launcher's XML configuration. ReadLauncherConfig loads a file and requires
 * metadata and installTask elements directly under the root. It builds a validated MetadataInfo
 * from metadata and collects exitCode entries from installTask and the optional uninstallTask into
 * a LauncherConfigXml. Missing or malformed data surfaces as ArgumentException or parse
 * exceptions. ModifyLauncherConfigTemplate instead writes product and deployment values into the
 * value attributes of an existing launcherConfig.xml in a deployment folder. Reading uses LINQ to
 * XML; writing uses XmlDocument with XPath.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace Velvenor.NetEcm.App.Common
{
	public static class LauncherConfigManager
	{
		// Element names
		private const string ElementNameMetadata = "metadata";
		private const string ElementNameInstallTask = "installTask";
		private const string ElementNameUninstallTask = "uninstallTask";
		private const string ElementNameManufacturer = "manufacturer";
		private const string ElementNameProductName = "productName";
		private const string ElementNameVersion = "version";
		private const string ElementNamePackageVersion = "packageVersion";
		private const string ElementNameInstallationType = "installationType";
		private const string ElementNameConfigurationName = "configurationName";
		private const string ElementNameLanguage = "language";
		private const string ElementNameArchitecture = "architecture";
		/// <summary>
		/// exitCode elements are searched at any depth below a task element, not only as direct
		/// children.
		/// </summary>
		private const string ElementNameExitCode = "exitCode";

		// Attribute names
		private const string AttributeValue = "value";
		private const string AttributeCodeType = "codeType";
		private const string AttributeName = "name";
		private const string AttributeDescription = "description";

		/// <summary>
		/// Only direct children of the root are read, and the root's own name is not checked. A
		/// missing file makes File.OpenRead throw. A missing uninstallTask leaves null, which
		/// LauncherConfigXml turns into an empty set.
		/// </summary>
		public static LauncherConfigXml ReadLauncherConfig(string path)
		{
			MetadataInfo metadataInfo = null;
			HashSet<ReturnCode> installTaskSuccessExitCodes = null;
			HashSet<ReturnCode> uninstallTaskSuccessExitCodes = null;

			using (Stream stream = File.OpenRead(path))
			{
				using (XmlReader reader = XmlReader.Create(stream))
				{
					// The whole document is loaded before the stream and reader are disposed, so
					// the returned data no longer depends on the file.
					XDocument xmlDocument = XDocument.Load(reader);

					XElement metadataXNode = xmlDocument.Root.Element(ElementNameMetadata);
					if (metadataXNode != null)
						metadataInfo = ReadMetadataInfo(metadataXNode);
					else
						throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "element '{0}' not found", ElementNameMetadata));

					XElement installTaskXNode = xmlDocument.Root.Element(ElementNameInstallTask);
					if (installTaskXNode != null)
						installTaskSuccessExitCodes = ReadTask(installTaskXNode);
					else
						throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "element '{0}' not found", ElementNameInstallTask));

					XElement uninstallTaskXNode = xmlDocument.Root.Element(ElementNameUninstallTask);
					if (uninstallTaskXNode != null)
						uninstallTaskSuccessExitCodes = ReadTask(uninstallTaskXNode);
				}
			}

			return new LauncherConfigXml(metadataInfo, installTaskSuccessExitCodes, uninstallTaskSuccessExitCodes);
		}

		/// <summary>
		/// If the file is absent, the method silently does nothing. The XPath starts at a root
		/// named launcherConfig, unlike the reader. All eight nodes are set in memory before the
		/// single Save, so a missing node throws before anything reaches disk and leaves the file
		/// unchanged.
		/// </summary>
		public static void ModifyLauncherConfigTemplate(ProductInfo productInfo, DeploymentTypeInfo deploymentTypeInfo, string deployPath)
		{
			string launcherConfigFile = Path.Combine(deployPath, "launcherConfig.xml");
			if (File.Exists(launcherConfigFile))
			{
				string xPathBase = "/launcherConfig/metadata/";

				XmlDocument launcherConfig = new XmlDocument();
				launcherConfig.Load(launcherConfigFile);

				SetXmlNodeValue(launcherConfig, xPathBase + ElementNameManufacturer, productInfo.Manufacturer);
				SetXmlNodeValue(launcherConfig, xPathBase + ElementNameProductName, productInfo.ProductName);
				SetXmlNodeValue(launcherConfig, xPathBase + ElementNameVersion, productInfo.ProductVersion);
				SetXmlNodeValue(launcherConfig, xPathBase + ElementNamePackageVersion, productInfo.PackageVersion);
				SetXmlNodeValue(launcherConfig, xPathBase + ElementNameConfigurationName, deploymentTypeInfo.ConfigurationName);
				// Written as P or V, the same codes InstallationTypeFormatter.Parse accepts when
				// the file is read back.
				SetXmlNodeValue(launcherConfig, xPathBase + ElementNameInstallationType, InstallationTypeFormatter.ToString(deploymentTypeInfo.InstallationType));
				SetXmlNodeValue(launcherConfig, xPathBase + ElementNameLanguage, deploymentTypeInfo.Language.ToString());
				SetXmlNodeValue(launcherConfig, xPathBase + ElementNameArchitecture, deploymentTypeInfo.Architecture.ToString());

				launcherConfig.Save(launcherConfigFile);
			}
		}

		/// <summary>
		/// A missing attribute throws ArgumentException naming both the attribute and the element;
		/// an empty value is returned as is.
		/// </summary>
		private static string ReadAttributeFromElement(XElement element, string attributeName)
		{
			XAttribute attribute = element.Attribute(attributeName);
			if (attribute == null)
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "no attribute '{0}' found in element '{1}'", attributeName, element.Name));

			return attribute.Value;
		}

		/// <summary>
		/// A missing element throws when required and gives an empty string otherwise. An element
		/// that exists but lacks the attribute always throws, whatever required says. Example: an
		/// absent configurationName element yields an empty string.
		/// </summary>
		private static string ReadAttributeFromSubElement(XElement parentElement, string elementName, string attributeName, bool required)
		{
			XElement element = parentElement.Element(elementName);
			if (element == null)
			{
				if (required)
				{
					throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "element '{0}' not found", elementName));
				}
				return string.Empty;
			}

			return ReadAttributeFromElement(element, attributeName);
		}

		/// <summary>
		/// Every field except configurationName is required here. Empty attribute values pass this
		/// step but are rejected by the MetadataInfo constructor. Installation type is parsed from
		/// P, V or the full words, while language and architecture stay as raw strings.
		/// </summary>
		private static MetadataInfo ReadMetadataInfo(XElement element)
		{
			string manufacturer = ReadAttributeFromSubElement(element, ElementNameManufacturer, AttributeValue, true);
			string productName = ReadAttributeFromSubElement(element, ElementNameProductName, AttributeValue, true);
			string version = ReadAttributeFromSubElement(element, ElementNameVersion, AttributeValue, true);
			string packageVersion = ReadAttributeFromSubElement(element, ElementNamePackageVersion, AttributeValue, true);
			string configurationName = ReadAttributeFromSubElement(element, ElementNameConfigurationName, AttributeValue, false);
			InstallationType installationType = InstallationTypeFormatter.Parse(ReadAttributeFromSubElement(element, ElementNameInstallationType, AttributeValue, true));
			string language = ReadAttributeFromSubElement(element, ElementNameLanguage, AttributeValue, true);
			string architecture = ReadAttributeFromSubElement(element, ElementNameArchitecture, AttributeValue, true);

			return new MetadataInfo(manufacturer, productName, version, packageVersion, configurationName, installationType, language, architecture);
		}

		/// <summary>
		/// Every exitCode element found is added, whatever its codeType. Elements are visited in
		/// document order, and code type, name and description are optional.
		/// </summary>
		private static HashSet<ReturnCode> ReadTask(XElement element)
		{
			HashSet<ReturnCode> successExitCodes = new HashSet<ReturnCode>();
			var exitCodeElements = element.Descendants(ElementNameExitCode);
			foreach (XElement exitCodeXElement in exitCodeElements)
			{
				int code = 0;
				ReturnCodeType returnCodeType = ReturnCodeType.Success;
				string name = string.Empty;
				string description = string.Empty;

				XAttribute codeAttribute = exitCodeXElement.Attribute(AttributeValue);
				if (codeAttribute == null)
					throw new ArgumentException(string.Format("Attribute '{0}' required", AttributeValue));
				// Parsed with the current culture: "3010" gives 3010 and "-1" gives -1, while
				// non-numeric or out-of-range text throws FormatException or OverflowException.
				code = int.Parse(codeAttribute.Value);

				XAttribute codeTypeAttribute = exitCodeXElement.Attribute(AttributeCodeType);
				// Without codeType the entry counts as Success; when present, it is parsed
				// case-insensitively and an unknown name throws.
				if (codeTypeAttribute != null)
					returnCodeType = (ReturnCodeType)Enum.Parse(typeof(ReturnCodeType), codeTypeAttribute.Value, true);

				XAttribute nameAttribute = exitCodeXElement.Attribute(AttributeName);
				if (nameAttribute != null)
					name = nameAttribute.Value;

				XAttribute descriptionAttribute = exitCodeXElement.Attribute(AttributeDescription);
				if (descriptionAttribute != null)
					description = descriptionAttribute.Value;

				ReturnCode exitCode = new ReturnCode(code, returnCodeType, name, description);
				successExitCodes.Add(exitCode);
			}
			return successExitCodes;
		}

		/// <summary>
		/// Only the first node matching the path is changed, and only an existing value attribute
		/// is overwritten. If the node or attribute is missing, a NullReferenceException is thrown;
		/// nothing is ever created.
		/// </summary>
		private static void SetXmlNodeValue(XmlDocument doc, string nodePath, string value)
		{
			doc.SelectSingleNode(nodePath).Attributes[AttributeValue].Value = value;
		}
	}
}
