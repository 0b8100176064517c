/*
 * Declares collection and deployment operations addressed by name; SccmProxy forwards each one to
 * an inner implementation. The existence checks let callers test first and avoid creating a
 * duplicate.
 */
namespace Velvenor.NetEcm.App.Sccm
{
	public interface ISccmCollectionProxy
	{		
		bool IsCollectionExisting(string collectionName);

		void CreateCollection(string collectionName, string collectionPath, string collectionFolder, int collectionType, 
			string limitingCollectionName);

		void CreateDeployment(string collectionName, string applicationId, string applicationName, bool isRequired, 
			bool notifyUser, bool wolEnabled, bool uninstall, bool updateSupersedence);

		bool IsDeploymentExisting(string applicationName, string collectionName);
	}
}
