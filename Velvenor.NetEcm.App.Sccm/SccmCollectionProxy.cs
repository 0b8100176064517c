/*
 * Creates SCCM collections and application deployments through WMI and checks whether they already
 * exist. Every lookup is a WQL query on the shared connection, with string values passed through
 * EscapeWql, and names are resolved to IDs by GetCollectionId and GetApplication. CreateCollection
 * writes a new SMS_Collection, reloads it to read its CollectionID, then hands that ID to the
 * console folder proxy. CreateDeployment resolves both the application and the target collection
 * before building an SMS_ApplicationAssignment. Deployments are matched by an assignment name
 * built from the application and collection names, so creating a deployment and checking for one
 * rely on the same naming.
 */
using log4net;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System;
using System.Globalization;
using System.Reflection;

namespace Velvenor.NetEcm.App.Sccm
{
	internal class SccmCollectionProxy : ISccmCollectionProxy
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
		/// Console folder proxy.
		/// </summary>
		private ISccmConsoleFolderProxy consoleFolderProxy;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="connection">SCCM connection.</param>
		/// <param name="consoleFolderProxy">Console folder proxy.</param>
		public SccmCollectionProxy(WqlConnectionManager connection, ISccmConsoleFolderProxy consoleFolderProxy)
		{
			// The connection is checked first, so when both arguments are null the exception names
			// 'connection'.
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}

			if (consoleFolderProxy == null)
			{
				throw new ArgumentNullException("consoleFolderProxy");
			}

			this.connection = connection;
			this.consoleFolderProxy = consoleFolderProxy;
		}
		
		/// <summary>
		/// Get collection.
		/// </summary>
		/// <param name="collectionName">Collection name.</param>
		/// <returns>True if collection exist.</returns>
		public bool IsCollectionExisting(string collectionName)
		{
			Log.DebugFormat(CultureInfo.InvariantCulture, "Check if collection '{0}' exists", collectionName);
			// GetCollectionId returns null when nothing matches, and IsNullOrEmpty also treats an
			// empty CollectionID as missing.
			return !string.IsNullOrEmpty(this.GetCollectionId(collectionName));
		}
		
		/// <summary>
		/// Create collection.
		/// </summary>
		/// <param name="collectionName">Collection name.</param>
		/// <param name="collectionPath">Collection folder path.</param>
		/// <param name="collectionFolder">SCCM collection folder.</param>
		/// <param name="collectionType">Collection type.</param>
		/// <param name="limitingCollectionName">Limiting collection name.</param>
		public void CreateCollection(string collectionName, string collectionPath, string collectionFolder, int collectionType, string limitingCollectionName)
		{
			try
			{
				// An existing collection is left untouched: only a warning is logged, it is not
				// moved into the folder, and the method returns without an error.
				if (!this.IsCollectionExisting(collectionName))
				{
					Log.DebugFormat(CultureInfo.InvariantCulture, "Create new collection '{0}'. Limiting collection: '{1}'", collectionName, limitingCollectionName);

					IResultObject collection = connection.CreateInstance("SMS_Collection");
					collection["Name"].StringValue = collectionName;
					collection["CollectionType"].IntegerValue = collectionType;
					// The limiting collection is resolved by name before anything is saved; if
					// none matches, the check below throws and Put is never called.
					collection["LimitToCollectionID"].StringValue = GetCollectionId(limitingCollectionName);
					if (string.IsNullOrEmpty(collection["LimitToCollectionID"].StringValue))
					{
						throw new Exception(string.Format(CultureInfo.InvariantCulture, "Limiting Collection '{0}' not found on SCCM Site", limitingCollectionName));
					}
					collection["LimitToCollectionName"].StringValue = limitingCollectionName;
					collection.Put();
					collection.Get(); // Reload the object because the proxy objects are not populated automatically.
					// CollectionID is read only after Put and the reload, and the folder move
					// needs it, so these steps must stay in this order.
					string collectionId = collection.Properties["CollectionID"].StringValue;

					// Move the collection into its console folder
					this.consoleFolderProxy.MoveCollectionToFolders(collectionId, collectionType, collectionPath, collectionFolder);
				}
				else
				{
					Log.WarnFormat(CultureInfo.InvariantCulture, "Collection '{0}' already exists.", collectionName);
				}
			}
			catch (Exception ex)
			{
				// Logging only the message and rethrowing with a bare throw keeps the original
				// exception type and stack trace for the caller.
				Log.Error(ex.Message);
				throw;
			}
		}
		
		/// <summary>
		/// Create deployment.
		/// </summary>
		/// <param name="collectionName">User collection name.</param>
		/// <param name="applicationId">Application id.</param>
		/// <param name="applicationName">Application name.</param>
		/// <param name="isRequired">Required.</param>
		/// <param name="notifyUser">Show notification.</param>
		/// <param name="wolEnabled">Wake-On-Lan enabled.</param>
		/// <param name="uninstall">Uninstall.</param>
		/// <param name="updateSupersedence">Update supersedence.</param>
		public void CreateDeployment(string collectionName, string applicationId, string applicationName, bool isRequired, bool notifyUser, bool wolEnabled, bool uninstall, bool updateSupersedence)
		{
			try
			{
				// applicationId serves as the application's ModelName for this lookup and, below,
				// as AssignedCI_UniqueID. Both the application and the collection are resolved
				// before the assignment instance is created, so a missing one throws early.
				IResultObject application = GetApplication(applicationId);
				if (application == null)
				{
					throw new Exception(string.Format(CultureInfo.InvariantCulture, "Application with ID '{0}' not found on SCCM Site", applicationId));
				}

				string collectionId = GetCollectionId(collectionName);
				if (string.IsNullOrEmpty(collectionId))
				{
					throw new Exception(string.Format(CultureInfo.InvariantCulture, "Collection '{0}' not found on SCCM Site", collectionName));
				}

				Log.DebugFormat(CultureInfo.InvariantCulture, "Deploy application '{0}' to collection '{1}'.", applicationName, collectionName);
				IResultObject deployment = connection.CreateInstance("SMS_ApplicationAssignment");
				deployment["ApplicationName"].StringValue = applicationName;
				deployment["ApplyToSubTargets"].BooleanValue = false;
				// ModelID and CI_ID come from the row fetched by GetApplication, which only
				// matches the latest revision, so the deployment targets that revision.
				deployment["AppModelID"].IntegerValue = application["ModelID"].IntegerValue;
				deployment["AssignedCI_UniqueID"].StringValue = applicationId;
				deployment["AssignedCIs"].IntegerArrayValue = new int[] { application["CI_ID"].IntegerValue };
				// The name must come from the same helper that IsDeploymentExisting uses, or the
				// existence check would not find deployments made here.
				deployment["AssignmentName"].StringValue = GetApplicationAssignmentName(applicationName, collectionName);
				deployment["TargetCollectionID"].StringValue = collectionId;
				deployment["CollectionName"].StringValue = collectionName;
				// StartTime is the current time in UTC, which matches UseGMTTimes being set to
				// true below.
				deployment["StartTime"].DateTimeValue = DateTime.Now.ToUniversalTime();
				deployment["SuppressReboot"].IntegerValue = 0;
				deployment["UseGMTTimes"].BooleanValue = true;
				deployment["NotifyUser"].BooleanValue = notifyUser;
				deployment["OverrideServiceWindows"].BooleanValue = false;
				deployment["WoLEnabled"].BooleanValue = wolEnabled;
				deployment["RebootOutsideOfServiceWindows"].BooleanValue = false;
				deployment["UpdateSupersedence"].BooleanValue = updateSupersedence;

				// Only the uninstall case sets DesiredConfigType; otherwise the new instance keeps
				// the value it started with.
				if (uninstall)
				{
					deployment["DesiredConfigType"].IntegerValue = 2;
				}

				// For a required deployment the enforcement deadline is the moment of creation; a
				// deployment that is not required gets no deadline at all.
				if (isRequired)
				{
					deployment["OfferFlags"].IntegerValue = 1;
					deployment["OfferTypeID"].IntegerValue = 0;
					deployment["EnforcementDeadline"].DateTimeValue = DateTime.Now.ToUniversalTime();
				}
				else
				{
					deployment["OfferFlags"].IntegerValue = 0;
					deployment["OfferTypeID"].IntegerValue = 2;
				}

				// Nothing is saved until Put, and the instance is not reloaded afterwards because
				// none of its generated values are read.
				deployment.Put();
			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);
				throw;
			}
		}
		
		/// <summary>
		/// Check if a deployment exist.
		/// </summary>
		/// <param name="applicationName">Application name.</param>
		/// <param name="collectionName">User collection name.</param>
		/// <returns>True if it exists.</returns>
		public bool IsDeploymentExisting(string applicationName, string collectionName)
		{
			// Matches on the exact assignment name; for example, application 'Foo 1.0' and
			// collection 'Pilot' give 'Foo 1.0_Pilot_Install'.
			string assignmentName = GetApplicationAssignmentName(applicationName, collectionName);
			Log.DebugFormat(CultureInfo.InvariantCulture, "Get deployment '{0}'.", assignmentName);
			string query = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM SMS_ApplicationAssignment WHERE AssignmentName ='{0}'", EscapeWql(assignmentName));
			Log.DebugFormat(CultureInfo.InvariantCulture, "Execute WMI query: {0}", query);
			IResultObject resultObjectCollection = connection.QueryProcessor.ExecuteQuery(query);

			bool result = false;
			// Any returned row counts as a match, and the loop stops after the first, so
			// duplicates make no difference.
			foreach (WqlResultObject resultObject in resultObjectCollection)
			{
				result = true;
				break;
			}

			Log.Debug(result ? "Deployment found" : "Deployment not found");

			return result;
		}
		
		/// <summary>
		/// Get collection ID by collection name.
		/// </summary>
		/// <param name="collectionName">Collection name.</param>
		/// <returns>Collection ID.</returns>
		private string GetCollectionId(string collectionName)
		{
			Log.DebugFormat(CultureInfo.InvariantCulture, "Get collection '{0}'.", collectionName);
			// Stays null when no collection has this exact name; when several do, the first row
			// returned wins.
			string collectionId = null;
			string query = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM SMS_Collection WHERE Name ='{0}'", EscapeWql(collectionName));
			Log.DebugFormat("Execute WMI query: {0}", query);
			using (IResultObject resultObjectCollection = connection.QueryProcessor.ExecuteQuery(query))
			{
				foreach (WqlResultObject resultObject in resultObjectCollection)
				{
					collectionId = resultObject["CollectionID"].StringValue;
					Log.DebugFormat("Collection '{0}' found. ID: '{1}'.", collectionName, collectionId);
					break;
				}
			}

			if (collectionId == null)
			{
				Log.DebugFormat("Collection '{0}' not found.", collectionName);
			}

			return collectionId;
		}
		
		/// <summary>
		/// Get Application.
		/// </summary>
		/// <param name="applicationModelName">Application model name.</param>
		/// <returns>Application.</returns>
		private IResultObject GetApplication(string applicationModelName)
		{
			Log.DebugFormat(CultureInfo.InvariantCulture, "Get application '{0}'.", applicationModelName);
			// IsLatest='True' restricts the match to the current revision of the application, so
			// older revisions with the same ModelName are ignored.
			string query = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM SMS_Application WHERE ModelName='{0}' AND IsLatest='True'", EscapeWql(applicationModelName));
			Log.DebugFormat(CultureInfo.InvariantCulture, "Execute WMI query: {0}", query);
			IResultObject resultObjectCollection = connection.QueryProcessor.ExecuteQuery(query);
			foreach (WqlResultObject resultObject in resultObjectCollection)
			{
				Log.Debug("Application found");
				resultObject.Get(); // This statement is needed because the proxy objects are not populated automatically.
				// The method returns from inside the loop on the first row, so a null result below
				// means the query matched nothing.
				return resultObject;
			}

			Log.Debug("Application not found");
			return null;
		}
		
		/// <summary>
		/// Build application assignment name.
		/// </summary>
		/// <param name="applicationName">Application name.</param>
		/// <param name="collectionName">User collection name.</param>
		/// <returns>Application assignment name.</returns>
		private string GetApplicationAssignmentName(string applicationName, string collectionName)
		{
			// This is plain concatenation with no escaping; EscapeWql is applied only when the
			// name is placed in a query.
			return applicationName + "_" + collectionName + "_Install";
		}

		/// <summary>
		/// Escape a value for use inside a WQL string literal.
		/// </summary>
		/// <param name="value">Value.</param>
		/// <returns>Escaped value.</returns>
		private static string EscapeWql(string value)
		{
			// Backslashes are doubled before quotes are escaped; in the reverse order, the
			// backslash added before each quote would itself be doubled. Example: O'Neil\x becomes
			// O\'Neil\\x. A null value stays null, which string.Format turns into an empty
			// literal.
			return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
		}
	}
}
