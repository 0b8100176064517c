using System.Collections.Generic;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.ProcessExecution
{
	public class AppEnvironment : IAppEnvironment
	{
		public AppEnvironment(ProductInfo productInfo, string applicationPath)
		{
			// These four names reach custom processes as environment variables. productInfo must
			// not be null, since its properties are read here.
			Variables = new Dictionary<string, string>
			{
				{ "MANUFACTURER", productInfo.Manufacturer },
				{ "PRODUCTNAME", productInfo.ProductName },
				{ "VERSION", productInfo.ProductVersion },
				{ "PACKAGEVERSION", productInfo.PackageVersion }
			};
			ApplicationPath = applicationPath;
		}

		public IDictionary<string, string> Variables { get; private set; }

		public string ApplicationPath { get; private set; }
	}
}
