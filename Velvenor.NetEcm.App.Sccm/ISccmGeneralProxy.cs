using System.Collections.Generic;

namespace Velvenor.NetEcm.App.Sccm
{
    public interface ISccmGeneralProxy
    {
		/// <summary>
		/// Callers can check this before using the other members.
		/// </summary>
		bool Connected { get; }

		/// <summary>
		/// Connect SCCM server
		/// </summary>
		/// <param name="hostName">The SCCM host as <example>SCCM001</example></param>
		/// <param name="userName">User credentials of SCCM in the form of <example>DOMAIN\userName</example> or <example>user@domain.local</example></param>
		/// <param name="password">Password of userName</param>
		/// <returns>True if connecting is sucessfull or false if it fails</returns>
		bool Connect(string hostName, string userName, string password);

		void Disconnect();

		SiteData GetSiteData();

		/// <summary>
		/// Takes an IEnumerable, so callers may pass any collection, including an empty one.
		/// </summary>
		void AssignDistributionPointGroups(string modelId, IEnumerable<string> distributionPointGroups);
	}
}
