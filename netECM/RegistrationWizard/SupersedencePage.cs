/*
 * Finds the site's other applications with the same manufacturer and product name as the product
 * being registered. It splits them into those that can be replaced and those that cannot, and lets
 * the user tick which to supersede and which to uninstall. The lists are rebuilt only when the
 * wizard's registration data object changes. On leaving, the ticks are copied back, and the chosen
 * applications are written to the wizard and to its registration data.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// The site's other applications of the same manufacturer and product: those that have a deployment type
    /// of each new type's name can be replaced (and uninstalled).
    /// </summary>
    internal partial class SupersedencePage : WizardPage
    {
        private readonly Wizard wizard;
        /// <summary>
        /// The registration data last loaded. EnterPage compares it by reference, so moving back
        /// and forth with the same data keeps the user's ticks.
        /// </summary>
        private RegistrationData loadedData;
        /// <summary>
        /// Replaceable applications in grid row order; LeavePage relies on row i matching entry i.
        /// </summary>
        private List<Supersede> replaceable = new List<Supersede>();

        public SupersedencePage(Wizard wizard)
        {
            this.wizard = wizard;

            this.InitializeComponent();
            // Column order matters: LeavePage reads cell 1 as the supersede tick and cell 2 as the
            // uninstall tick.
            this.dataGridViewReplaceable.Columns.Add(new DataGridViewTextBoxColumn { ReadOnly = true, Width = 400 });
            this.dataGridViewReplaceable.Columns.Add(new DataGridViewCheckBoxColumn { Width = 100 });
            this.dataGridViewReplaceable.Columns.Add(new DataGridViewCheckBoxColumn { Width = 100 });
            this.SetLanguage();
        }

        public override string Title
        {
            get { return LanguageManager.GetString(MLExpression.DefineSupersedence); }
        }

        public override void EnterPage()
        {
            var data = this.wizard.Data;
            if (this.loadedData == data)
            {
                return;
            }

            this.loadedData = data;
            var proxy = this.wizard.Proxy;
            // Drops the application whose name equals the new product's display name, then queries
            // each remaining application's deployment types, one proxy call per application.
            var supersedes = proxy.GetApplicationsByManufacturerAndProductName(data.ProductInfo.Manufacturer, data.ProductInfo.ProductName)
                .Where(a => a.Value != data.ProductInfo.DisplayName)
                .Select(a => new Supersede(a.Key, a.Value, proxy.GetDeploymentTypesByApplication(a.Key).ToList()))
                .ToList();
            // An application is replaceable only if it has a deployment type named like every new
            // deployment config. For example, new configs named x86 and x64 require both names, so
            // an old application with only x86 goes to the not-replaceable list. With no configs,
            // All is true and every application counts as replaceable.
            this.replaceable = supersedes.Where(s => data.DeploymentConfigs.All(c => s.DeploymentTypes.Contains(c.DisplayName))).ToList();

            this.dataGridViewReplaceable.Rows.Clear();
            foreach (var supersede in this.replaceable)
            {
                this.dataGridViewReplaceable.Rows.Add(supersede.ProductName, supersede.Superseded, supersede.Uninstall);
            }

            this.listBoxNotReplaceable.Items.Clear();
            this.listBoxNotReplaceable.Items.AddRange(supersedes.Except(this.replaceable).Select(s => (object)s.ProductName).ToArray());
            this.labelNoReplaceable.Visible = this.replaceable.Count == 0;
        }

        public override bool LeavePage()
        {
            // Commits a pending checkbox edit so its value is read. A cell never ticked holds no
            // bool, which true.Equals turns into false.
            this.dataGridViewReplaceable.EndEdit();
            for (int i = 0; i < this.replaceable.Count; i++)
            {
                this.replaceable[i].Superseded = true.Equals(this.dataGridViewReplaceable.Rows[i].Cells[1].Value);
                this.replaceable[i].Uninstall = true.Equals(this.dataGridViewReplaceable.Rows[i].Cells[2].Value);
            }

            this.wizard.Supersedes = this.replaceable.Where(s => s.Superseded).ToList();
            // Maps each superseded application's AppModelName to its uninstall flag; ToDictionary
            // throws if two chosen applications share an AppModelName.
            this.wizard.Data.SupersededApplications = this.wizard.Supersedes.ToDictionary(s => s.AppModelName, s => s.Uninstall);
            return true;
        }

        private void SetLanguage()
        {
            this.labelReplaceable.Text = LanguageManager.GetString(MLExpression.ReplaceableApplicatons);
            this.labelNotReplaceable.Text = LanguageManager.GetString(MLExpression.NotReplaceableApplicatons);
            this.labelNoReplaceable.Text = LanguageManager.GetString(MLExpression.NoReplaceableApplicatons);
            this.dataGridViewReplaceable.Columns[0].HeaderText = LanguageManager.GetString(MLExpression.Application);
            this.dataGridViewReplaceable.Columns[1].HeaderText = LanguageManager.GetString(MLExpression.Replace);
            this.dataGridViewReplaceable.Columns[2].HeaderText = LanguageManager.GetString(MLExpression.Uninstall);
        }
    }
}
