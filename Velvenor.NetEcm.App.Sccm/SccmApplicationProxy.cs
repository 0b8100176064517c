using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using Microsoft.ConfigurationManagement.ApplicationManagement;
using Microsoft.ConfigurationManagement.ApplicationManagement.Serialization;
using Microsoft.ConfigurationManagement.ManagementProvider;
using System.Reflection;
using log4net;

namespace Velvenor.NetEcm.App.Sccm
{
	/// <summary>
	/// Applications on the SCCM site.
	/// </summary>
	internal class SccmApplicationProxy : ISccmApplicationProxy
	{
		/// <summary>
		/// log4net.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// SCCM connection.
		/// </summary>
		private WqlConnectionManager connection;

		/// <summary>
		/// Deployment type proxy.
		/// </summary>
		private ISccmDeploymentTypeProxy deploymentTypeProxy;

		/// <summary>
		/// Console folder proxy.
		/// </summary>
		private ISccmConsoleFolderProxy consoleFolderProxy;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="connection">SCCM connection.</param>
		/// <param name="deploymentTypeProxy">Deployment type proxy.</param>
		/// <param name="consoleFolderProxy">Console folder proxy.</param>
		public SccmApplicationProxy(WqlConnectionManager connection, ISccmDeploymentTypeProxy deploymentTypeProxy, ISccmConsoleFolderProxy consoleFolderProxy)
		{
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}

			if (deploymentTypeProxy == null)
			{
				throw new ArgumentNullException("deploymentTypeProxy");
			}

			if (consoleFolderProxy == null)
			{
				throw new ArgumentNullException("consoleFolderProxy");
			}

			this.connection = connection;
			this.deploymentTypeProxy = deploymentTypeProxy;
			this.consoleFolderProxy = consoleFolderProxy;
		}
		
		/// <summary>
		/// Get application.
		/// </summary>
		/// <param name="localizedApplicationName">Localized application name.</param>
		/// <returns>Application.</returns>
		public ApplicationInfo GetApplicationByName(string localizedApplicationName)
		{
			ApplicationInfo applicationInfo = null;

			try
			{
				// The name is escaped so a quote or backslash in it stays inside the WQL string
				// literal; expired applications are excluded.
				string query = string.Format("SELECT * FROM SMS_Application WHERE LocalizedDisplayName='{0}' AND IsExpired='False'", EscapeWql(localizedApplicationName));
				Log.DebugFormat("Execute WMI query: {0}", query);
				using (var resultObjectCollection = connection.QueryProcessor.ExecuteQuery(query))
				{
					foreach (IResultObject resultObject in resultObjectCollection)
					{
						applicationInfo = new ApplicationInfo(
							resultObject["ModelName"].StringValue,
							resultObject["LocalizedDisplayName"].StringValue,
							resultObject["Manufacturer"].StringValue,
							resultObject["IsSuperseding"].BooleanValue);

						// Only the first row is used, so if several non-expired applications share
						// the display name, the provider's row order decides which is returned.
						break;
					}
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				// A bare throw keeps the original stack trace after logging.
				throw;
			}

			// No matching row is reported as an exception, so this method never returns null.
			if (applicationInfo == null)
			{
				string message = string.Format("Application '{0}' does not exist on ConfigMgr", localizedApplicationName);
				Log.Error(message);
				throw new Exception(message);
			}

			return applicationInfo;
		}
		
		/// <summary>
		/// Add application.
		/// </summary>
		/// <param name="applicationData">Application data.</param>
		/// <param name="icon">Icon.</param>
		/// <param name="deploymentDataList">Deployment data list.</param>
		/// <returns>Application model name.</returns>
		public string AddApplication(ApplicationData applicationData, Image icon, params AbstractDeploymentData[] deploymentDataList)
		{
			try
			{
				Log.DebugFormat(CultureInfo.InvariantCulture, "Add application '{0}'", applicationData.LocalizedApplicationName);

				// The scope id is created first because it is also needed for the application's
				// ObjectId below.
				string scopeId = Utilities.NewObjectId("ScopeId");

				// DefaultScope is set through the type name, so it is static and affects every
				// NamedObject created afterwards in the process, including the deployment types
				// and rules built below.
				NamedObject.DefaultScope = scopeId;
				string appId = Utilities.NewObjectId(typeof(Microsoft.ConfigurationManagement.ApplicationManagement.Application));
				Microsoft.ConfigurationManagement.ApplicationManagement.Application app = new Microsoft.ConfigurationManagement.ApplicationManagement.Application(new ObjectId(scopeId, appId));

				app.DisplayInfo.DefaultLanguage = applicationData.DefaultLanguage.Name;
				app.Title = applicationData.Name;
				Log.DebugFormat(CultureInfo.InvariantCulture, "Title='{0}'", applicationData.Name);
				app.SoftwareVersion = applicationData.SoftwareVersion;
				Log.DebugFormat(CultureInfo.InvariantCulture, "SoftwareVersion='{0}'", applicationData.SoftwareVersion);
				// Version must be set before the deployment types are created, because the script
				// detection rule reads it back through application.Version.
				app.Version = 1;
				app.Publisher = applicationData.Manufacturer;
				Log.DebugFormat(CultureInfo.InvariantCulture, "Publisher='{0}'", applicationData.Manufacturer);
				app.AutoInstall = applicationData.AutoInstall;
				Log.DebugFormat(CultureInfo.InvariantCulture, "AutoInstall='{0}'", applicationData.AutoInstall);

				// A single display entry is added, in the default language.
				AppDisplayInfo info = new AppDisplayInfo();
				info.Title = applicationData.LocalizedApplicationName;
				Log.DebugFormat(CultureInfo.InvariantCulture, "Title='{0}'", applicationData.LocalizedApplicationName);
				info.Description = applicationData.LocalizedDescription;
				Log.DebugFormat(CultureInfo.InvariantCulture, "Description='{0}'", applicationData.LocalizedDescription);
				info.Language = applicationData.DefaultLanguage.Name;
				Log.DebugFormat(CultureInfo.InvariantCulture, "Language='{0}'", applicationData.DefaultLanguage.Name);

				// The icon is optional; without one the display entry has no icon.
				if (icon != null)
				{
					info.Icon = new Microsoft.ConfigurationManagement.ApplicationManagement.Icon(icon);
					Log.Debug("Icon=true");
				}

				app.DisplayInfo.Add(info);

				// Deployment types are created only after scope, title and version are set, since
				// they build references from the application's Scope, Name and Version. An empty
				// list gives an application with no deployment types.
				foreach (AbstractDeploymentData deploymentData in deploymentDataList)
				{
					DeploymentType deploymentType = this.deploymentTypeProxy.CreateDeploymentType(app, deploymentData, applicationData.SupersededAppModelNames);
					app.DeploymentTypes.Add(deploymentType);
				}

				string appXml = SccmSerializer.SerializeToString(app, true);

				IResultObject appInstance = connection.CreateInstance("SMS_Application");
				appInstance.Properties["SDMPackageXML"].StringValue = appXml;
				// The instance is written once with the full serialized model; nothing else is set
				// on it.
				appInstance.Put();
				appInstance.Get(); // Reload the object because the proxy objects are not populated automatically.

				// ModelName is assigned by the site, so it can be read only after the reload
				// above.
				string modelName = appInstance.Properties["ModelName"].StringValue;

				// Just one console folder node possible to map here as we only perform for 'Latest' container node.
				this.consoleFolderProxy.MoveConsoleFolderItem(modelName, SccmObjectContainerNodeType.SMS_ApplicationLatest, applicationData.Manufacturer,
					0);

				return modelName;
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw;
			}
		}
		
		/// <summary>
		/// Get all application model names filtered by manufacturer and product name.
		/// </summary>
		/// <param name="manufacturer">Manufacturer.</param>
		/// <param name="productName">Product name.</param>
		/// <returns>Application model names with localized name.</returns>
		public Dictionary<string, string> GetApplicationsByManufacturerAndProductName(string manufacturer, string productName)
		{
			// Only the manufacturer goes into the query; the product name is matched in code
			// below.
			Log.DebugFormat(CultureInfo.InvariantCulture, "Get all applications with manufacturer='{0}' and product name='{1}'.", manufacturer, productName);

			var applicationModelNames = new Dictionary<string, string>();

			// This statement retrieves all superseded and non superseded application list,
			// because at this time it is not possible to determine if a new application is a superseded or not.
			string query = string.Format(CultureInfo.InvariantCulture,
				"SELECT * FROM SMS_Application WHERE Manufacturer='{0}' AND IsExpired='False'",
				EscapeWql(manufacturer));

			Log.DebugFormat(CultureInfo.InvariantCulture, "Execute WMI query: {0}", query);
			var resultObjectCollection = connection.QueryProcessor.ExecuteQuery(query);
			foreach (WqlResultObject resultObject in resultObjectCollection)
			{
				resultObject.Get(); // This statement is needed because the proxy objects are not populated automatically.

				// The match is an ordinal, case-sensitive prefix test on "manufacturer product".
				// For manufacturer "Foo" and product "Bar" it accepts "Foo Bar 2.0" and also "Foo
				// Barn 1.0".
				if (resultObject["LocalizedDisplayName"].StringValue.StartsWith(string.Format(CultureInfo.InvariantCulture, "{0} {1}", manufacturer, productName), StringComparison.Ordinal))
				{
					// If the manufacturer and localized displayname (= 'manufacturer product' + '.' version) indicate a same application, there could be duplicated application model name. Filter these models.
					// This case can happen when there are some superseded application created from application-ray.
					// New version application has no supersedence setting itself.
					// But there are some superseded application that refers new version application.
					if (!applicationModelNames.ContainsKey(resultObject["ModelName"].StringValue))
					{
						applicationModelNames.Add(resultObject["ModelName"].StringValue, resultObject["LocalizedDisplayName"].StringValue);
						Log.DebugFormat(CultureInfo.InvariantCulture, "Application '{0}' found.", resultObject["LocalizedDisplayName"].StringValue);
					}
				}
			}

			// An empty dictionary is returned when nothing matches.
			return applicationModelNames;
		}

		/// <summary>
		/// Check if application name exists.
		/// </summary>
		/// <param name="applicationName">Application name.</param>
		/// <returns>True or false.</returns>
		public bool IsApplicationNameExisting(string applicationName)
		{
			Log.DebugFormat(CultureInfo.InvariantCulture, "Check if application name '{0}' exists.", applicationName);

			bool exists = false;

			// Make query
			string query = string.Format(CultureInfo.InvariantCulture,
				"SELECT * FROM SMS_Application WHERE LocalizedDisplayName ='{0}' AND IsExpired='False'",
				EscapeWql(applicationName));

			Log.DebugFormat(CultureInfo.InvariantCulture, "Execute WMI query: {0}", query);
			// This uses the same filter as GetApplicationByName, so a true result means that
			// method finds an application for the same name.
			using (var resultObjectCollection = connection.QueryProcessor.ExecuteQuery(query))
			{
				foreach (WqlResultObject resultObject in resultObjectCollection)
				{
					exists = true;
					Log.Debug("Application name exists.");
					break;
				}
			}

			if (!exists)
			{
				Log.Debug("Application name doesn't exist.");
			}

			return exists;
		}

		/// <summary>
		/// Escape a value for use inside a WQL string literal.
		/// </summary>
		/// <param name="value">Value.</param>
		/// <returns>Escaped value.</returns>
		private static string EscapeWql(string value)
		{
			// Backslashes are doubled before quotes are escaped; in the other order the backslash
			// added before each quote would be doubled too. Example: a\b'c becomes a\\b\'c. Null
			// is passed through unchanged.
			return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
		}
	}
}
