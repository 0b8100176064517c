using System.Windows.Forms;

namespace Velvenor.NetEcm.App
{
    using System;
    using System.Reflection;
    using Common;
    using Properties;

    internal partial class AboutForm : Form
    {
        /// <summary>
        /// licenseInfo must not be null, because SetLanguage reads its members without a check.
        /// </summary>
        public AboutForm( LicenseInfo licenseInfo )
        {
            // This must run before SetLanguage, since the labels it writes to are created here.
            InitializeComponent();
            SetLanguage( licenseInfo );
        }

        #region Assembly Attribute Accessors
        private string AssemblyVersion { get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); } }

        /// <summary>
        /// This returns an empty string when the assembly has no product attribute; otherwise it
        /// uses the first one found.
        /// </summary>
        private string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyProductAttribute ), false );
                if( attributes.Length == 0 ) {
                    return string.Empty;
                }
                return ( ( AssemblyProductAttribute )attributes[ 0 ] ).Product;
            }
        }

        private string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyCopyrightAttribute ), false );
                if( attributes.Length == 0 ) {
                    return string.Empty;
                }
                return ( ( AssemblyCopyrightAttribute )attributes[ 0 ] ).Copyright;
            }
        }

        private string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyCompanyAttribute ), false );
                if( attributes.Length == 0 ) {
                    return string.Empty;
                }
                return ( ( AssemblyCompanyAttribute )attributes[ 0 ] ).Company;
            }
        }

        #endregion

        private void SetLanguage( LicenseInfo licenseInfo )
        {
            labelProductName.Text = string.Format( LanguageManager.GetString( MLExpression.netECMApp_ProductName ), AssemblyProduct );
            labelVersion.Text = string.Format( LanguageManager.GetString( MLExpression.netECMApp_Version ), AssemblyVersion );
            labelCopyright.Text = AssemblyCopyright;
            labelRights.Text = LanguageManager.GetString( MLExpression.AllRightsReserved );

            labelLicensedTo.Text = string.Format( LanguageManager.GetString( MLExpression.netECMApp_LicenseInformationLicensedTo ), licenseInfo.LicensedTo );
            // The format string gets two values, so the product name fills slot 0 and the edition
            // fills slot 1.
            labelLicenseVersion.Text = string.Format( LanguageManager.GetString( MLExpression.netECMApp_LicenseInformationVersion ), AssemblyProduct, licenseInfo.EditionType );
            // Int32.MaxValue marks no limit: 5 shows "5", while MaxValue shows the localized
            // "Unlimited" text. The app count below follows the same rule.
            var sites = licenseInfo.IntValueNumSites == Int32.MaxValue ? LanguageManager.GetString( MLExpression.Unlimited ) : licenseInfo.IntValueNumSites.ToString();
            labelSites.Text = string.Format( LanguageManager.GetString( MLExpression.netECMApp_LicenseInformationSites ), sites );
            var apps = licenseInfo.IntValueNumApps == Int32.MaxValue ? LanguageManager.GetString( MLExpression.Unlimited ) : licenseInfo.IntValueNumApps.ToString();
            labelApps.Text = string.Format( LanguageManager.GetString( MLExpression.netECMApp_LicenseInformationApps ), apps );
            // The short date pattern comes from the current culture, so the same date may look
            // different on other systems.
            labelExpiration.Text = string.Format( LanguageManager.GetString( MLExpression.netECMApp_LicenseInformationExpiration ), licenseInfo.LicenseEnd.ToShortDateString() );

            labelEula.Text = LanguageManager.GetString( MLExpression.Eula );
            // The Rtf setter parses the resource, so the EULA must be valid RTF or the form fails
            // while loading.
            richTextBoxEula.Rtf = Resources.EULA;
        }

        /// <summary>
        /// The form has no border and so no title-bar close button; this small top-right button
        /// takes its place.
        /// </summary>
        private void CloseTopClicked( object sender, EventArgs e )
        {
            Close();
        }

        private void CloseClicked( object sender, EventArgs e )
        {
            Close();
        }
    }
}
