using System.Globalization;
using System.Collections.Generic;

namespace Velvenor.NetEcm.App.Sccm
{
	/// <summary>
	/// Deployment type.
	/// </summary>
	public abstract class AbstractDeploymentData
	{
		/// <summary>
		/// Product name.
		/// </summary>
		private string productName;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="type">Deployment data type.</param>
		/// <param name="productName">Product name.</param>
		/// <param name="deploymentTypeName">Deployment type name.</param>
		/// <param name="reqArchitecture">Requirement architecture.</param>
		/// <param name="reqPrimaryDevice">Requirement primary device.</param>
		/// <param name="reqLanguages">Requirement language.</param>
		/// <param name="reqCustomRequirements">Requirement custom requirements.</param>
		/// <param name="persistContentInClientCache">Persist content in client cache or not.</param>
		protected AbstractDeploymentData(DeploymentDataType type,
										 string productName,
										 string deploymentTypeName,
										 int reqArchitecture,
										 int reqPrimaryDevice,
										 IEnumerable<CultureInfo> reqLanguages,
										 IEnumerable<CustomRequirement> reqCustomRequirements,
										 bool persistContentInClientCache)
		{
			this.Type = type;
			// The product name is fixed at construction and is visible only through Name.
			this.productName = productName;
			this.DeploymentTypeName = deploymentTypeName;
			// Both ints are cast without range checks, so a number outside the defined enum
			// members is kept as is.
			this.ReqArchitecture = (Architecture)reqArchitecture;
			this.ReqPrimaryDevice = (PrimaryDeviceCondition)reqPrimaryDevice;
			this.ReqLanguages = reqLanguages;
			this.ReqCustomRequirements = reqCustomRequirements;
			this.PersistContentInClientCache = persistContentInClientCache;
		}

		/// <summary>
		/// Deployment data type.
		/// </summary>
		public DeploymentDataType Type { get; private set; }

		/// <summary>
		/// Name.
		/// </summary>
		public string Name
		{
			get
			{
				// Example: 'Prod' and 'X64' give 'Prod - X64'. A null part becomes empty, giving
				// 'Prod - '. Setting DeploymentTypeName changes Name.
				return string.Join(" - ", this.productName, this.DeploymentTypeName);
			}
		}

		/// <summary>
		/// Deployment type name.
		/// </summary>
		public string DeploymentTypeName { get; set; }

		/// <summary>
		/// Requirement architecture.
		/// </summary>
		public Architecture ReqArchitecture { get; set; }

		/// <summary>
		/// Requirement primary device.
		/// </summary>
		public PrimaryDeviceCondition ReqPrimaryDevice { get; set; }

		/// <summary>
		/// Requirement language.
		/// </summary>
		public IEnumerable<CultureInfo> ReqLanguages { get; set; }

		/// <summary>
		/// Requirement custom requirements.
		/// </summary>
		public IEnumerable<CustomRequirement> ReqCustomRequirements { get; set; }

		/// <summary>
		/// Persist content in client cache or not.
		/// </summary>
		public bool PersistContentInClientCache { get; set; }
	}
}
