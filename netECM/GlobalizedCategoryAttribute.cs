using System;
using System.ComponentModel;
using System.Reflection;
using log4net;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App
{
    internal class GlobalizedCategoryAttribute : CategoryAttribute
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public GlobalizedCategoryAttribute(string category) : 
            base(category)
        {
        }

        protected override string GetLocalizedString(string value)
        {
            try
            {
                MLExpression expression = (MLExpression) Enum.Parse(typeof(MLExpression), value, true);
                return LanguageManager.GetString(expression);
            }
            catch(Exception e)
            {
                Log.WarnFormat("Unable to get localized string '{0}'", value);
                Log.Debug(string.Empty, e);
                return base.GetLocalizedString(value);
            }
        }
    }
}
