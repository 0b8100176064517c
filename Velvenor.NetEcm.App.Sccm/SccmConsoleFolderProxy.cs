using log4net;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Velvenor.NetEcm.App.Sccm
{
    /// <summary>
    /// Creates console folders (SMS_ObjectContainerNode) and moves site objects between them.
    /// </summary>
    internal class SccmConsoleFolderProxy : ISccmConsoleFolderProxy
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private WqlConnectionManager connection;

        public SccmConsoleFolderProxy(WqlConnectionManager connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            this.connection = connection;
        }

        public void MoveCollectionToFolders(string collectionID, int collectionType, string collectionPath, string collectionFolder)
        {          
            // Any collection type other than user-targeted is put under the device collection
            // folders.
            SccmObjectContainerNodeType nodeType = (collectionType == (int)CollectionType.UserTargeted) ? SccmObjectContainerNodeType.SMS_Collection_User : SccmObjectContainerNodeType.SMS_Collection_Device;
            // The path is resolved from the root node, id 0.
            int parentNodeId = CreateFolderHierarchy(collectionPath, nodeType, 0);

            // The target folder is created under the last folder of the path.
            MoveConsoleFolderItem(collectionID, nodeType, collectionFolder, parentNodeId);
        }

        public void MoveConsoleFolderItem(string itemObjectID, SccmObjectContainerNodeType objectType, string subFolder, int parentNodeID)
        {
            Log.DebugFormat(CultureInfo.InvariantCulture, "Move object with id '{0}' to console folder '{1}'. ObjectType: {2}", itemObjectID, subFolder, objectType.ToString());
            if (!IsConsoleFolderExisting(objectType, subFolder, parentNodeID))
            {
                // CreateConsoleFolder returns no id, so the folder is looked up again after
                // creation.
                CreateConsoleFolder(subFolder, objectType, parentNodeID);
            }
            int destinationContainerNodeID = GetConsoleFolderId(objectType, subFolder, parentNodeID);
            // This is 0 when the item is not in any folder yet, which MoveMembers then takes as
            // the source container.
            int sourceContainerNodeID = GetConsoleFolderId(objectType, itemObjectID);
            MoveConsoleFolderItem(itemObjectID, objectType, sourceContainerNodeID, destinationContainerNodeID);
        }

        private int CreateFolderHierarchy(string path, SccmObjectContainerNodeType nodeType, int parentNodeID)
        {
            int createdParentNodeId = parentNodeID;
            // Both separator kinds are accepted, so "A/B\C" gives nested folders A, B and C. Empty
            // segments from a leading or doubled separator are not skipped and are handled like
            // any other name.
            string[] folders = path.Split(new char[] { Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar });
            foreach (string folder in folders)
            {
                if (!IsConsoleFolderExisting(nodeType, folder, createdParentNodeId))
                {
                    CreateConsoleFolder(folder, nodeType, createdParentNodeId);
                }
                // Each level's id becomes the parent of the next, so the return value is the
                // deepest folder's id.
                createdParentNodeId = GetConsoleFolderId(nodeType, folder, createdParentNodeId);
            }
            return createdParentNodeId;
        }

        private void CreateConsoleFolder(string name, SccmObjectContainerNodeType objectType, int parentNodeID)
        {
            Log.DebugFormat(CultureInfo.InvariantCulture, "Create console folder '{0}'.", name);
            try
            {
                IResultObject folder = connection.CreateInstance("SMS_ObjectContainerNode");
                folder["Name"].StringValue = name;
                folder["ObjectType"].IntegerValue = (int)objectType;
                folder["ParentContainerNodeID"].IntegerValue = parentNodeID;
                // Put does not read back the new ContainerNodeID; callers query for it by name and
                // parent.
                folder.Put();
            }
            catch (SmsException ex)
            {
                Log.Error("Error while creating Console Folder", ex);
                throw;
            }
        }

        private void MoveConsoleFolderItem(string itemObjectID, SccmObjectContainerNodeType objectType, int sourceContainerID, int destinationContainerID)
        {
            Log.DebugFormat(CultureInfo.InvariantCulture, "Move console folder item with id '{0}' from folder with id '{1}' to folder with id '{2}'", itemObjectID, sourceContainerID, destinationContainerID);
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("InstanceKeys", new string[] { itemObjectID });
            // The source must be the item's current container for MoveMembers to move it.
            parameters.Add("ContainerNodeID", sourceContainerID);
            parameters.Add("TargetContainerNodeID", destinationContainerID);
            parameters.Add("ObjectType", (int)objectType);
            connection.ExecuteMethod("SMS_ObjectContainerItem", "MoveMembers", parameters);
        }

        private int GetConsoleFolderId(SccmObjectContainerNodeType objectType, string name, int parentContainerNodeID)
        {
            // GetConsoleFolder returns null when nothing matches, so this must only be called once
            // the folder is known to exist.
            return GetConsoleFolder(objectType, name, parentContainerNodeID)["ContainerNodeID"].IntegerValue;
        }

        private int GetConsoleFolderId(SccmObjectContainerNodeType type, string sccmObjectId)
        {
            Log.Debug("Get console folder by instanceKey");

            int containerId = 0;
            string wql = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM SMS_ObjectContainerItem WHERE InstanceKey = '{0}' AND ObjectType = '{1}'", EscapeWql(sccmObjectId), (int)type);
            Log.DebugFormat(CultureInfo.InvariantCulture, "Execute WMI query: {0}", wql);
            foreach (IResultObject containerItem in connection.QueryProcessor.ExecuteQuery(wql))
            {
                // The reload makes ContainerNodeID readable.
                containerItem.Get();
                containerId = containerItem["ContainerNodeID"].IntegerValue;
                Log.DebugFormat(CultureInfo.InvariantCulture, "Console folder found. ContainderNodeID: {0}", containerId);
                break;
            }

            // 0 is returned when the item is in no folder.
            return containerId;          
        }

        private IResultObject GetConsoleFolder(SccmObjectContainerNodeType objectType, string name, int parentContainerNodeID)
        {
            Log.DebugFormat(CultureInfo.InvariantCulture, "Get console folder '{0}'", name);

            IResultObject foundFolder = null;

            // This filter must stay identical to the one in IsConsoleFolderExisting, or a folder
            // judged existing might not be found here.
            string wql = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM SMS_ObjectContainerNode WHERE Name = '{0}' AND ObjectType = '{1}' AND ParentContainerNodeID = '{2}'", EscapeWql(name), (int)objectType, parentContainerNodeID);
            Log.DebugFormat(CultureInfo.InvariantCulture, "Execute WMI query: {0}", wql);
            foreach (IResultObject folder in connection.QueryProcessor.ExecuteQuery(wql))
            {
                folder.Get();
                Log.DebugFormat(CultureInfo.InvariantCulture, "Console folder '{0}' found.", name);
                foundFolder = folder;
                break;
            }

            if (foundFolder == null)
            {
                Log.DebugFormat(CultureInfo.InvariantCulture, "Console folder '{0}' not found.", name);
            }
            return foundFolder;
        }

        private bool IsConsoleFolderExisting(SccmObjectContainerNodeType objectType, string name, int parentContainerNodeID)
        {
            bool result = false;

            Log.DebugFormat(CultureInfo.InvariantCulture, "Check if console folder '{0}' exists.", name);
            string wql = string.Format(CultureInfo.InvariantCulture, "SELECT * FROM SMS_ObjectContainerNode WHERE Name = '{0}' AND ObjectType = '{1}' AND ParentContainerNodeID = '{2}'", EscapeWql(name), (int)objectType, parentContainerNodeID);
            Log.DebugFormat(CultureInfo.InvariantCulture, "Execute WMI query: {0}", wql);

            IResultObject folders = connection.QueryProcessor.ExecuteQuery(wql);
            int folderCount = 0;
            // Every row is counted, but any count above zero only means the folder exists.
            foreach (IResultObject _ in folders)
            {
                folderCount++;
            }

            if (folderCount > 0)
            {
                result = true;
                Log.DebugFormat(CultureInfo.InvariantCulture, "Console folder '{0}' exists.", name);
            }
            else
            {
                Log.DebugFormat(CultureInfo.InvariantCulture, "Console folder '{0}' doesn't exist.", name);
            }
            return result;
        }

        private static string EscapeWql(string value)
        {
            return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
