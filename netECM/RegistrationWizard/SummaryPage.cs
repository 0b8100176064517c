/*
 * Builds a read-only, five-line summary of the pending registration each time the page is entered.
 * Everything is read from the shared wizard: the chosen site, the product, its deployment types,
 * the collection commands that are switched on and the applications picked for supersedence.
 */
using System;
using System.Linq;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// What the registration will do: site server, application, deployment types, collections, supersedence.
    /// </summary>
    internal partial class SummaryPage : WizardPage
    {
        private readonly Wizard wizard;

        public SummaryPage(Wizard wizard)
        {
            this.wizard = wizard;

            this.InitializeComponent();
        }

        public override string Title
        {
            get { return LanguageManager.GetString(MLExpression.ShowRegistrationSummary); }
        }

        public override void EnterPage()
        {
            var data = this.wizard.Data;
            // Each superseded application shows its product name, followed by the localized
            // uninstall word in parentheses when it is also to be uninstalled.
            var superseded = this.wizard.Supersedes
                .Select(s => s.ProductName + (s.Uninstall ? " (" + LanguageManager.GetString(MLExpression.Uninstall) + ")" : string.Empty));

            // Only collection commands whose GridActionValue is true are listed, each with its
            // action text. An empty list leaves nothing after that line's colon.
            this.textBoxSummary.Text = string.Join(Environment.NewLine, new[]
            {
                LanguageManager.GetString(MLExpression.SiteServer) + ": " + this.wizard.SccmSite.DisplayName + " (" + this.wizard.SccmSite.HostName + ")",
                LanguageManager.GetString(MLExpression.Application) + ": " + data.ProductInfo.DisplayName + " - " + data.ProductInfo.LocalizedDescription,
                LanguageManager.GetString(MLExpression.DeploymentTypes) + ": " + string.Join(", ", data.DeploymentConfigs.Select(c => c.DisplayName)),
                LanguageManager.GetString(MLExpression.DefineCollection) + ": " + string.Join(", ", this.wizard.CollectionCommands.Where(c => c.GridActionValue).Select(c => c.CollectionName + " (" + c.GridActionText + ")")),
                LanguageManager.GetString(MLExpression.DefineSupersedence) + ": " + string.Join(", ", superseded)
            });
        }
    }
}
