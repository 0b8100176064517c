/*
 * Lets the user pick one of the configured SCCM sites, connects to it and shows its site data. The
 * chosen site and its proxy are stored on the shared wizard, where later pages read them. Each
 * selection in the combo box throws away the wizard's current proxy, creates a new one and tries
 * to connect it. LeavePage lets the user go on only once a site is chosen and the wizard's proxy
 * reports being connected.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using log4net;
using Velvenor.NetEcm.App.Common;
using Velvenor.NetEcm.App.Sccm;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// First page of every mode: choose a configured SCCM site, connect to it and show its site data.
    /// </summary>
    internal partial class SitePage : WizardPage
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Wizard wizard;

        public SitePage(Wizard wizard)
        {
            this.wizard = wizard;

            this.InitializeComponent();
            this.SetLanguage();

            // The items are the SccmSiteInfo objects themselves, so the combo box shows their
            // DisplayName and SiteSelected can cast SelectedItem straight back to SccmSiteInfo.
            this.comboBoxSite.DisplayMember = "DisplayName";
            this.comboBoxSite.Items.AddRange(wizard.ConfigManager.SccmSites.Cast<object>().ToArray());
        }

        public override string Title
        {
            get { return LanguageManager.GetString(MLExpression.SelectSccmSite); }
        }

        /// <summary>
        /// Blocks navigation and shows a message instead. The site check comes first, so with no
        /// selection the user sees the selection message rather than the connection one.
        /// </summary>
        public override bool LeavePage()
        {
            if (this.wizard.SccmSite == null)
            {
                this.wizard.ShowMessage(LanguageManager.GetString(MLExpression.NoSccmSiteSelected));
                return false;
            }

            if (this.wizard.Proxy == null || !this.wizard.Proxy.Connected)
            {
                this.wizard.ShowMessage(LanguageManager.GetString(MLExpression.NoSccmConnection));
                return false;
            }

            return true;
        }

        private void SetLanguage()
        {
            this.labelSite.Text = LanguageManager.GetString(MLExpression.SccmSite);
            this.labelSiteServer.Text = LanguageManager.GetString(MLExpression.SiteServer);
        }

        /// <summary>
        /// Runs on every selection change, so the previous proxy is disposed before it is replaced.
        /// The text box and the wizard message are cleared up front so that a failed connect leaves
        /// no stale site data on screen.
        /// </summary>
        private void SiteSelected(object sender, EventArgs e)
        {
            if (this.wizard.Proxy != null)
            {
                this.wizard.Proxy.Dispose();
            }

            this.wizard.SccmSite = (SccmSiteInfo)this.comboBoxSite.SelectedItem;
            this.wizard.Proxy = new SccmProxy();
            this.textBoxSiteData.Text = string.Empty;
            this.wizard.ShowMessage(string.Empty);

            try
            {
                this.wizard.Proxy.Connect(this.wizard.SccmSite.HostName, this.wizard.SccmSite.UserName, this.wizard.SccmSite.Password);
                SiteData siteData = this.wizard.Proxy.GetSiteData();
                this.textBoxSiteData.Text = string.Join(Environment.NewLine, new[]
                {
                    string.Format(CultureInfo.CurrentCulture, "{0}: {1}", LanguageManager.GetString(MLExpression.SiteServer), siteData.ServerName),
                    string.Format(CultureInfo.CurrentCulture, "{0}: {1} ({2})", LanguageManager.GetString(MLExpression.SccmSite), siteData.SiteName, siteData.ConnectedSiteCode),
                    string.Format(CultureInfo.CurrentCulture, "{0}: {1}", LanguageManager.GetString(MLExpression.Version), siteData.ConnectedServerVersion),
                    siteData.Connection
                });
            }
            catch (Exception ex)
            {
                // A failed connect or site-data read is logged and shown but not rethrown. The new
                // proxy stays on the wizard, and LeavePage decides from its Connected flag whether
                // the user may go on.
                Log.Error("Connecting the SCCM site failed", ex);
                this.wizard.ShowMessage(LanguageManager.GetString(MLExpression.NoSccmConnection));
            }
        }
    }
}
