/*
 * Base for deployment configurations: it extends the deployment type info it is built from and
 * records which configuration kind it is. Each instance starts with its own new Requirements, and
 * physical installations default to requiring the primary device.
 */
namespace Velvenor.NetEcm.App.Common
{
	public abstract class AbstractDeploymentConfig : DeploymentTypeInfo
	{
		protected AbstractDeploymentConfig(DeploymentTypeInfo deploymentTypeInfo, DeploymentConfigType type)
			: base(deploymentTypeInfo)
		{
			Type = type;
			Requirements = new Requirements();
			if (InstallationType == InstallationType.Physical)
				Requirements.PrimaryDeviceCondition = PrimaryDeviceCondition.IsPrimaryDevice;
		}

		public DeploymentConfigType Type { get; private set; }
		public bool PersistContentInClientCache { get; set; }
		public Requirements Requirements { get; set; }
		public string Warning { get; set; }
		
		/// <summary>
		/// The key is the product's joined string, an underscore, then this configuration's
		/// inherited Join result, also joined with underscores.
		/// </summary>
		public string ToCompareString(ProductInfo productInfo)
		{
			const char joinChar = '_';
			var productString = productInfo.Join(joinChar);
			var configTypeString = Join(joinChar);

			return productString + joinChar + configTypeString;
		}		
	}
}
