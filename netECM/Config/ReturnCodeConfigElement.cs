using System;
using System.Configuration;
using System.Reflection;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.Config
{
    /// <summary>
    /// One &lt;returnCode&gt; entry. Value and codeType are required; name and description may be
    /// left out.
    /// </summary>
    internal class ReturnCodeConfigElement : ConfigurationElement
    {
        [ConfigurationProperty("value", IsRequired = true)]
        public int Value
        {
            get { return (int)this["value"]; }
        }

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        [ConfigurationProperty(@"codeType", IsRequired = true)]
        public Common.ReturnCodeType CodeType
        {
            // Converts through the value's string form, so an enum name or a numeric string both
            // parse. Any failure is logged and surfaces as InvalidCastException naming
            // ReturnCodeType.
            get
            {
                try
                {
                    return (Common.ReturnCodeType)Enum.Parse(typeof(Common.ReturnCodeType), this["codeType"].ToString());
                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message);
                    throw new InvalidCastException(@"ReturnCodeType");
                }

            }
        }

        [ConfigurationProperty("name", IsRequired = false)]
        public string Name
        {
            get
            {
                return (string)this["name"];
            }
        }

        [ConfigurationProperty("description", IsRequired = false)]
        public string Description
        {
            get
            {
                return (string)this["description"];
            }
        }
    }
}
