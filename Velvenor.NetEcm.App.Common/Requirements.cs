namespace Velvenor.NetEcm.App.Common
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    public class Requirements
    {
        public Requirements()
        {
            this.Architecture = Architecture.x99;
            this.Iso639LanguageCodes = new HashSet<string>();
            this.PrimaryDeviceCondition = PrimaryDeviceCondition.AllDevices;
            this.CustomRequirements = new HashSet<CustomRequirement>();
        }

        public Architecture Architecture { get; set; }
        
        public PrimaryDeviceCondition PrimaryDeviceCondition { get; set; }

        public IEnumerable<CustomRequirement> CustomRequirements { get; set; }

        public HashSet<string> Iso639LanguageCodes { get; set; }

        public HashSet<CultureInfo> Cultures
        {
            // Builds a new set on every read from Iso639LanguageCodes; an empty code set gives an
            // empty result.
            get
            {
                HashSet<CultureInfo> cultures = new HashSet<CultureInfo>();

                foreach (string iso639LanguageCode in Iso639LanguageCodes)
                {
                    // Takes framework cultures whose IETF tag equals the code or starts with code
                    // plus a hyphen, ignoring case: "en" matches "en" and "en-US" but not "eng".
                    cultures.UnionWith(from cultureInfo in CultureInfo.GetCultures(CultureTypes.FrameworkCultures)
                                       where
                                       cultureInfo.IetfLanguageTag.StartsWith(string.Format("{0}-", iso639LanguageCode), System.StringComparison.CurrentCultureIgnoreCase) ||
                                       cultureInfo.IetfLanguageTag.Equals(iso639LanguageCode, System.StringComparison.CurrentCultureIgnoreCase)
                                       select cultureInfo);
                }

                return cultures;
            }
        }
    }
}
