/*
 * Fills product placeholders into text templates. For each call it builds a map from four
 * placeholders to ProductInfo values. It then replaces every placeholder case-insensitively,
 * either in the configured collection name template or in an SCCM site's localized description
 * template. The result is trimmed before it is returned.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Velvenor.NetEcm.App.Common
{
	public class ProductVariableResolver : IProductVariableResolver, ICollectionNameProvider, ILocalizedDescriptionProvider
	{
		/// <summary>
		/// Used as regex patterns; the percent signs have no special meaning in a regex, so each
		/// placeholder matches literally, in any letter case.
		/// </summary>
		private const string Manufacturer = "%MANUFACTURER%";
		private const string ProductName = "%PRODUCTNAME%";
		private const string Version = "%VERSION%";
		private const string PackageVersion = "%PACKAGEVERSION%";

		private IConfigManager configManager;

		public ProductVariableResolver(IConfigManager configManager)
		{
			this.configManager = configManager;
		}

		#region ICollectionNameProvider implementation

		/// <summary>
		/// Example: template "%Manufacturer% %PRODUCTNAME% %VERSION%", product Mfr, Tool and 1.0,
		/// suffix "Setup" gives "Mfr Tool 1.0 Setup". The suffix is joined with one space, and Trim
		/// drops the outer spaces left when placeholders resolve to empty text. A null template or
		/// a null product value makes Regex.Replace throw ArgumentNullException.
		/// </summary>
		public string GetCollectionName(ProductInfo productInfo, CollectionType collectionType, bool isRequired, string suffix)
		{
			var productVariables = this.GetProductVariables(productInfo);
			
			var collectionNameTemplate = this.configManager.GetCollectionNameTemplate(collectionType, isRequired);

			foreach (var productVariable in productVariables)
			{
				collectionNameTemplate = Regex.Replace(collectionNameTemplate, productVariable.Key, productVariable.Value,
						RegexOptions.IgnoreCase);
			}

			if (!string.IsNullOrEmpty(suffix))
			{
				collectionNameTemplate = collectionNameTemplate + string.Format(CultureInfo.InvariantCulture, " {0}", suffix);
			}

			return collectionNameTemplate.Trim();
		}

		#endregion

		#region ILocalizedDescriptionProvider implementation

		/// <summary>
		/// A null site or a null site template leaves an empty template, so the result is an empty
		/// string.
		/// </summary>
		public string GetLocalizedDescriptionName(ProductInfo productInfo, SccmSiteInfo sccmSite)
		{
			string localizedDescriptionTemplate = string.Empty;
			var productVariables = GetProductVariables(productInfo);

			if (sccmSite != null && sccmSite.LocalizedApplicationDescriptionTemplate != null)
			{
				localizedDescriptionTemplate = sccmSite.LocalizedApplicationDescriptionTemplate;
			}

			foreach (var productVariable in productVariables)
			{
				localizedDescriptionTemplate = Regex.Replace(localizedDescriptionTemplate, productVariable.Key, productVariable.Value,
					RegexOptions.IgnoreCase);
			}

			return localizedDescriptionTemplate.Trim();

		}

		#endregion

		/// <summary>
		/// A new dictionary is built on every call; its four keys are distinct constants, so Add
		/// never meets a duplicate.
		/// </summary>
		private System.Collections.Generic.IDictionary<string, string> GetProductVariables(ProductInfo productInfo)
		{
			var productVariables = new System.Collections.Generic.Dictionary<string, string>();
						
			productVariables.Add(Manufacturer, productInfo.Manufacturer);
			productVariables.Add(ProductName, productInfo.ProductName);
			productVariables.Add(Version, productInfo.ProductVersion);
			productVariables.Add(PackageVersion, productInfo.PackageVersion);

			return productVariables;
		}
	}
}
