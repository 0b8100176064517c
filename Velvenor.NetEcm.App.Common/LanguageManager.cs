using System.Resources;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Velvenor.NetEcm.App.Common
{
    public static class LanguageManager
    {
        public const string CommonResourceFile = "Velvenor.NetEcm.App.Common.Resources.Lang.Common";
        public const string DefaultCollectionNameTemplate = "{0} %MANUFACTURER% %PRODUCTNAME%";

        private static ResourceManager resourceManager = new ResourceManager(CommonResourceFile, Assembly.GetExecutingAssembly());

        public static void SetLanguage(System.Globalization.CultureInfo ci)
        {
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }

        public static string GetString(MLExpression multiLangExpression)
        {
            return resourceManager.GetString(multiLangExpression.ToString());
        }
    }
}
