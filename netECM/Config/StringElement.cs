using System.Configuration;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// Value is never null: a missing or empty value reads as an empty string.
    /// </summary>
    internal class StringElement : ConfigurationElement<string>
    {
        public StringElement() { }

        public override string Value
        {
            get
            {
                return string.IsNullOrEmpty(base.Value) ? string.Empty : base.Value;
            }
        }

        /// <summary>
        /// Returns Value, so string formatting also gives an empty string, not null.
        /// </summary>
        public override string ToString()
        {
            return Value;
        }
    }
}
