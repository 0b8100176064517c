/*
 * Wraps one WMI connection to an SCCM site and offers general, application, deployment type and
 * collection operations through a single object. The constructor creates the connection and the
 * specialised proxies around it, so they share the connection and the folder and condition
 * proxies. Most public members just forward to one of those proxies. Connect is meant to come
 * before any site call, and Dispose disconnects and then releases the connection. Assigning
 * distribution point groups is the one site operation done here directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Reflection;

using log4net;
using Microsoft.ConfigurationManagement.ApplicationManagement;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

namespace Velvenor.NetEcm.App.Sccm
{
	public sealed class SccmProxy : ISccmGeneralProxy, IDisposable, ISccmDeploymentTypeProxy, ISccmApplicationProxy, ISccmCollectionProxy
	{
		private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Lets Dispose(bool) run its cleanup only once.
		/// </summary>
		private bool disposed;

		/// <summary>
		/// GetSiteData reads the site details by key from this dictionary, so it must be the same
		/// instance handed to the connection manager.
		/// </summary>
		private SmsNamedValuesDictionary namedValues;

		private WqlConnectionManager connection;

		private ISccmConsoleFolderProxy consoleFolderProxy;

		private ISccmGlobalConditionProxy globalConditionProxy;

		private ISccmCollectionProxy collectionProxy;

		private ISccmDeploymentTypeProxy deploymentTypeProxy;

		private ISccmApplicationProxy applicationProxy;

		/// <summary>
		/// Set only by Connect and Disconnect; it records this class's view and is never checked
		/// against the connection itself.
		/// </summary>
		private bool connected;

		public bool Connected
		{
			get { return connected; }
		}			

		public SccmProxy()
		{
			namedValues = new SmsNamedValuesDictionary();

			connection = new WqlConnectionManager(namedValues);

			// The folder and condition proxies are built first because the collection, deployment
			// type and application proxies take them in their constructors.
			consoleFolderProxy = new SccmConsoleFolderProxy(connection);
			globalConditionProxy = new SccmGlobalConditionProxy(connection);
			collectionProxy = new SccmCollectionProxy(connection, consoleFolderProxy);
			deploymentTypeProxy = new SccmDeploymentTypeProxy(connection, globalConditionProxy);
			applicationProxy = new SccmApplicationProxy(connection, deploymentTypeProxy, consoleFolderProxy);

			connected = false;
		}

		public bool Connect(string hostName, string userName, string password)
		{
			Log.InfoFormat("Connecting SCCM Site {0}.", hostName);

			// Checked before the connected test, so an empty host throws even on an existing
			// connection.
			if (string.IsNullOrEmpty(hostName))
			{
				throw new ArgumentException("hostName is null or empty");
			}

			// A call while already connected returns true without contacting hostName, even when
			// it names another host.
			if (!connected)
			{
				try
				{
					// If the host is this machine (case ignored, so sccm001 matches SCCM001),
					// credentials are ignored; otherwise they are used only when a user name is
					// given.
					if (Dns.GetHostName().Equals(hostName, StringComparison.OrdinalIgnoreCase))
					{
						Log.Debug("Connecting localhost");
						connected = connection.Connect(hostName);
					}
					else if (!string.IsNullOrEmpty(userName))
					{
						Log.Debug("Connecting with user credentials");
						connected = connection.Connect(hostName, userName, password);
					}
					else
					{
						Log.Debug("Connecting without user credentials");
						connected = connection.Connect(hostName);
					}
				}
				catch (Exception e)
				{
					// Any failure is wrapped, and connected keeps its previous value.
					throw new Exception("Connect failed", e);
				}
			}
			else
			{
				Log.Debug("Already connected.");
			}

			return connected;
		}

		public void Disconnect()
		{
			if (connected)
			{
				Log.Debug("Closing connection.");
				// Only closes; the connection object stays until Dispose.
				connection.Close();
				connected = false;
			}
		}

		public SiteData GetSiteData()
		{
			if (connected)
			{
				return new SiteData()
				{
					ProviderLocation = namedValues["ProviderLocation"].ToString(),
					ProviderMachineName = namedValues["ProviderMachineName"].ToString(),
					Connection = namedValues["Connection"].ToString(),
					ConnectedSiteCode = namedValues["ConnectedSiteCode"].ToString(),
					ServerName = namedValues["ServerName"].ToString(),
					SiteName = namedValues["SiteName"].ToString(),
					ConnectedServerVersion = namedValues["ConnectedServerVersion"].ToString(),
					BuildNumber = namedValues["BuildNumber"].ToString()
				};
			}
			// Not connected: callers get null instead of an exception.
			return null;
		}

		/// <summary>
		/// Finds the content packages whose SecurityKey equals modelId, then for each package and
		/// each group name looks up the group ID and calls AddPackages on that group. Unknown names
		/// are reported together only after every known group has been assigned; any error is
		/// logged and rethrown.
		/// </summary>
		public void AssignDistributionPointGroups(String modelId, IEnumerable<string> distributionPointGroups)
		{
			// Filled across all packages, so with two matching packages a missing name appears
			// twice in the message.
			var missingGroups = new List<string>();
			try
			{
				Log.Debug("Assign all distribution point groups to application");

				#region Contentpackage

				Log.Debug("Get application package");

				// Values placed inside quoted WQL literals go through EscapeWql.
				String query = String.Format(CultureInfo.InvariantCulture, "SELECT * FROM SMS_ContentPackage WHERE SecurityKey='{0}'", EscapeWql(modelId));
				Log.DebugFormat(CultureInfo.InvariantCulture, "Execute WMI query: {0}", query);

				// If no package matches, the loop body never runs and the method returns without
				// error.
				foreach (IResultObject package in connection.QueryProcessor.ExecuteQuery(query))
				{
					package.Get();

					foreach (string dpGroupName in distributionPointGroups)
					{
						Log.DebugFormat(CultureInfo.InvariantCulture, "Assign distribution point group '{0}'", dpGroupName);

						#region Dpgroups

						String dpGroupQuery = String.Format(CultureInfo.InvariantCulture, "SELECT * FROM SMS_DPGroupInfo WHERE Name ='{0}'", EscapeWql(dpGroupName));
						Log.DebugFormat(CultureInfo.InvariantCulture, "Execute WMI query: {0}", dpGroupQuery);
						IResultObject dpGroups = connection.QueryProcessor.ExecuteQuery(dpGroupQuery);

						String groupID = null;

						// Only the first matching group is used; groupID stays null when the query
						// returns nothing.
						foreach (WqlResultObject dpGroup in dpGroups)
						{
							dpGroup.Get();
							groupID = dpGroup["GroupID"].StringValue;
							break;
						}
						#endregion

						if (groupID == null)
						{
							missingGroups.Add(dpGroupName);
							continue;
						}

						#region Assign packages

						// AddPackages takes an array; each call sends just the current package's
						// ID.
						var parameters = new Dictionary<string, object> {{"PackageIDs", new string[] {package["PackageID"].StringValue}}};
						connection.GetInstance(String.Format(CultureInfo.InvariantCulture, "SMS_DistributionPointGroup.GroupID='{0}'", groupID))
							      .ExecuteMethod("AddPackages", parameters);
						#endregion
					}
				}
				#endregion

				// Example: groups A and B with B unknown assigns A, then throws "distribution
				// point group not found: B".
				if (missingGroups.Count > 0)
				{
					throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "distribution point group not found: {0}", String.Join(", ", missingGroups)));
				}
			}
			catch (Exception e)
			{
				Log.Error(e.Message);
				// A bare throw keeps the original exception and stack trace after logging.
				throw;
			}
		}		

		/// <summary>
		/// Backslashes are doubled before quotes get a backslash, so the added escapes are not
		/// doubled again: it's becomes it\'s and a\b becomes a\\b. Null passes through.
		/// </summary>
		private static string EscapeWql(string value)
		{
			return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		public void Dispose()
		{
			// Disconnect must run while the connection still exists; on a second Dispose it does
			// nothing, since connected is already false.
			Disconnect();
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (disposed)
			{
				return;
			}

			if (disposing)
			{
				// Clears the references below and disposes the shared connection once.
				collectionProxy = null;
				globalConditionProxy = null;
				consoleFolderProxy = null;
				namedValues = null;

				if (connection != null)
				{
					connection.Dispose();
					connection = null;
				}
			}

			disposed = true;
		}		

		/// <summary>
		/// From here on each member forwards its arguments unchanged to the matching inner proxy,
		/// which uses this instance's connection.
		/// </summary>
		public IEnumerable<string> GetDeploymentTypesByApplication(string modelName)
		{
			return deploymentTypeProxy.GetDeploymentTypesByApplication(modelName);
		}

		public string GetDeploymentTypeLogicalNameByApplicationAndName(string modelName, string deploymentTypeName)
		{
			return deploymentTypeProxy.GetDeploymentTypeLogicalNameByApplicationAndName(modelName, deploymentTypeName);
		}

		public DeploymentType CreateDeploymentType(Application application, AbstractDeploymentData deploymentData, IDictionary<string, bool> supersededAppModelNames)
		{
			return deploymentTypeProxy.CreateDeploymentType(application, deploymentData, supersededAppModelNames);
		}

		public ApplicationInfo GetApplicationByName(string localizedApplicationName)
		{
			return applicationProxy.GetApplicationByName(localizedApplicationName);
		}

		public string AddApplication(ApplicationData applicationData, Image icon, params AbstractDeploymentData[] deploymentDataList)
		{
			return applicationProxy.AddApplication(applicationData, icon, deploymentDataList);
		}		
		
		public Dictionary<string, string> GetApplicationsByManufacturerAndProductName(string manufacturer, string productName)
		{
			return applicationProxy.GetApplicationsByManufacturerAndProductName(manufacturer, productName);
		}

		public bool IsApplicationNameExisting(string applicationName)
		{
			return applicationProxy.IsApplicationNameExisting(applicationName);
		}

		public bool IsCollectionExisting(string collectionName)
		{
			return collectionProxy.IsCollectionExisting(collectionName);
		}

		public void CreateCollection(string collectionName, string collectionPath, string collectionFolder, int collectionType, string limitingCollectionName)
		{
			collectionProxy.CreateCollection(collectionName, collectionPath, collectionFolder, collectionType, limitingCollectionName);
		}

		public void CreateDeployment(string collectionName, string applicationId, string applicationName, bool isRequired,
			bool notifyUser, bool wolEnabled, bool uninstall, bool updateSupersedence)
		{
			collectionProxy.CreateDeployment(collectionName, applicationId, applicationName, isRequired, 
				notifyUser, wolEnabled, uninstall, updateSupersedence);
		}

		public bool IsDeploymentExisting(string applicationName, string collectionName)
		{
			return collectionProxy.IsDeploymentExisting(applicationName, collectionName);
		}
	}
}
