using System;
using System.Linq;
using System.Text;

namespace Velvenor.NetEcm.App.Common
{
    /// <summary>
    /// Identifies a product by manufacturer, name, product version and package version. Equality
    /// and hash code come from DisplayName only, so instances that differ only in CreationTimeUtc
    /// or LocalizedDescription are equal.
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// Stamps the current UTC time as the creation time.
        /// </summary>
        public ProductInfo(string manufacturer,
                        string productName,
                        string productVersion,
                        string packageVersion)
        : this(manufacturer,
            productName,
            productVersion,
            packageVersion,
            DateTime.UtcNow)
        { }

        /// <summary>
        /// All four parts must be non-empty. Null and empty both throw ArgumentException.
        /// </summary>
        public ProductInfo(string manufacturer,
                        string productName,
                        string productVersion,
                        string packageVersion,
                        DateTime creationTimeUtc)
        {
            if (string.IsNullOrEmpty(manufacturer))
            {
                throw new ArgumentException("manufacturer is null or empty");
            }

            if (string.IsNullOrEmpty(productName))
            {
                throw new ArgumentException("productName is null or empty");
            }

            if (string.IsNullOrEmpty(productVersion))
            {
                throw new ArgumentException("productVersion is null or empty");
            }

            if (string.IsNullOrEmpty(packageVersion))
            {
                throw new ArgumentException("packageVersion is null or empty");
            }

            this.Manufacturer = manufacturer;
            this.ProductName = productName;
            this.ProductVersion = productVersion;
            this.PackageVersion = packageVersion;
            this.CreationTimeUtc = creationTimeUtc;
        }

        /// <summary>
        /// Copy constructor. Unlike the others it does not re-check the four parts, and it also
        /// copies LocalizedDescription.
        /// </summary>
        public ProductInfo(ProductInfo productInfo)
        {
            if (productInfo == null)
            {
                throw new ArgumentNullException("productInfo");
            }

            this.Manufacturer = productInfo.Manufacturer;
            this.ProductName = productInfo.ProductName;
            this.ProductVersion = productInfo.ProductVersion;
            this.PackageVersion = productInfo.PackageVersion;
            this.LocalizedDescription = productInfo.LocalizedDescription;
            this.CreationTimeUtc = productInfo.CreationTimeUtc;
        }

        #region POCO Properties

        /// <summary>
        /// The setters are public, so the non-empty rule holds only at construction. Changing a
        /// part also changes DisplayName, Equals and GetHashCode, which breaks lookup in a hash set
        /// or dictionary that already holds the instance.
        /// </summary>
        public string Manufacturer { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
        public string PackageVersion { get; set; }
        public string LocalizedDescription { get; set; }

        #endregion

        /// <summary>
        /// The four parts joined by single spaces, e.g. 'Mfr Prod 1.0 2'.
        /// </summary>
        public string DisplayName { get { return this.Join(' '); } }

        public DateTime CreationTimeUtc { get; set; }

        /// <summary>
        /// Uses the first four parts, ignores any beyond the fourth, and throws on fewer than four.
        /// 'Mfr;Prod;1.0;2;x' parses, while an empty part such as in 'Mfr;;1.0;2' fails in the
        /// constructor.
        /// </summary>
        public static ProductInfo Parse(string value, char separatorChar, DateTime creationTimeUtc)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException("value is null or emtpy");
            }

            string[] parts = value.Split(separatorChar);
            if (parts.Length < 4)
            {
                throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "invalid value '{0}'", value));
            }

            return new ProductInfo(parts[0], parts[1], parts[2], parts[3], creationTimeUtc);
        }

        public override string ToString()
        {
            return this.DisplayName;
        }

        /// <summary>
        /// With the same separator, Parse reverses this as long as no part contains the separator.
        /// </summary>
        public string Join(char separatorChar)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(this.Manufacturer);
            sb.Append(separatorChar);
            sb.Append(this.ProductName);
            sb.Append(separatorChar);
            sb.Append(this.ProductVersion);
            sb.Append(separatorChar);
            sb.Append(this.PackageVersion);

            return sb.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            ProductInfo productInfo = obj as ProductInfo;

            if (productInfo == null)
            {
                return false;
            }

            // Ordinal, case-sensitive comparison, so 'Mfr' and 'mfr' differ.
            return productInfo.DisplayName.Equals(this.DisplayName);
        }

        public override int GetHashCode()
        {
            return this.DisplayName.GetHashCode();
        }
    }
}
