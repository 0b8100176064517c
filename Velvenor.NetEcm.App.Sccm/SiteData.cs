/*
 * Plain string holder for site connection details; SccmProxy.GetSiteData fills every property from
 * the connection's named values.
 */
namespace Velvenor.NetEcm.App.Sccm
{
	public class SiteData
	{
		public string ProviderLocation { set; get; }

		public string ProviderMachineName { set; get; }

		public string Connection { set; get; }

		public string ConnectedSiteCode { set; get; }

		public string ServerName { set; get; }

		public string SiteName { set; get; }

		public string ConnectedServerVersion { set; get; }

		public string BuildNumber { set; get; }
	}
}
