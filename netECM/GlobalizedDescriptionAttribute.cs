using System;
using System.ComponentModel;
using System.Reflection;
using log4net;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App
{
    internal class GlobalizedDescriptionAttribute : DescriptionAttribute
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public GlobalizedDescriptionAttribute(string description) : 
            base(Localize(description))
        {
        }

        private static string Localize(string value)
        {
            try
            {
                MLExpression expression = (MLExpression) Enum.Parse(typeof(MLExpression), value, true);
                return LanguageManager.GetString(expression);
            }
            catch(Exception e)
            {
                Log.WarnFormat("Unable to localize value '{0}'", value);
                Log.Debug(string.Empty, e);
                return value;
            }
        }
    }
}
