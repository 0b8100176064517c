/*
 * Declares moves of console items into folders; SccmProxy shares one between its collection and
 * application proxies.
 */
namespace Velvenor.NetEcm.App.Sccm
{
	interface ISccmConsoleFolderProxy
	{		
		void MoveCollectionToFolders(string collectionID, int collectionType, string collectionPath, string collectionFolder);

		void MoveConsoleFolderItem(string itemObjectID, SccmObjectContainerNodeType objectType, string subFolder,
			int parentNodeID);
	}
}
