/*
 * Shows the collections for one target and kind and lets the user tick the ones to act on. The
 * radio buttons start from the collection dialog configuration and form a code. TargetChanged
 * turns that code into a fresh list of commands and redraws the grid. SearchCollections asks the
 * proxy whether each collection exists, and ReadTicks copies the grid's last column back into the
 * commands. Grid row i always shows commands[i]. LeavePage makes sure a lookup has been done
 * before it hands the list to the wizard.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// User or device targeted, required or available: one collection per collection template of the site,
    /// whether it exists, and whether to create it and deploy to it.
    /// </summary>
    internal partial class CollectionPage : WizardPage
    {
        private readonly Wizard wizard;
        /// <summary>
        /// Replaced on every target change; the grid's row order follows this list.
        /// </summary>
        private List<CollectionCommand> commands = new List<CollectionCommand>();
        /// <summary>
        /// True once existence has been checked for the current commands; TargetChanged resets it.
        /// </summary>
        private bool lookedUp;

        public CollectionPage(Wizard wizard)
        {
            this.wizard = wizard;

            this.InitializeComponent();
            // The columns are name, exists, action text and tick. Only the fourth is editable, and
            // ReadTicks reads it as index 3.
            this.dataGridViewCollections.Columns.Add(new DataGridViewTextBoxColumn { ReadOnly = true, Width = 280 });
            this.dataGridViewCollections.Columns.Add(new DataGridViewCheckBoxColumn { ReadOnly = true, Width = 90 });
            this.dataGridViewCollections.Columns.Add(new DataGridViewTextBoxColumn { ReadOnly = true, Width = 170 });
            this.dataGridViewCollections.Columns.Add(new DataGridViewCheckBoxColumn { Width = 60 });
            this.SetLanguage();

            var dialog = wizard.ConfigManager.CollectionDialogConfiguration;
            this.radioButtonUser.Checked = dialog.UserTargeted;
            this.radioButtonDevice.Checked = !dialog.UserTargeted;
            this.radioButtonRequired.Checked = dialog.SoftwareRequired;
            this.radioButtonAvailable.Checked = !dialog.SoftwareRequired;
            // One handler per radio pair is enough, because checking one button unchecks its
            // partner and raises CheckedChanged. The handlers are attached after the initial
            // values are set, so the constructor does not trigger them.
            this.radioButtonUser.CheckedChanged += this.TargetChanged;
            this.radioButtonRequired.CheckedChanged += this.TargetChanged;
        }

        public override string Title
        {
            get { return LanguageManager.GetString(MLExpression.DefineCollection); }
        }

        public override void EnterPage()
        {
            // Rebuilds the commands on every entry, since wizard.ProductInfo comes from the
            // earlier page. Ticks from a previous visit are discarded.
            this.TargetChanged(this, EventArgs.Empty);
        }

        public override bool LeavePage()
        {
            if (this.lookedUp)
            {
                // After a lookup only the ticks need reading. Otherwise a lookup is forced, which
                // reads the ticks itself, so IsNew is always set before the list leaves the page.
                this.ReadTicks();
            }
            else
            {
                this.SearchCollections(this, EventArgs.Empty);
            }

            this.wizard.CollectionCommands = this.commands;
            return true;
        }

        private void SetLanguage()
        {
            this.radioButtonUser.Text = LanguageManager.GetString(MLExpression.TargetUser);
            this.radioButtonDevice.Text = LanguageManager.GetString(MLExpression.TargetDevice);
            this.radioButtonRequired.Text = LanguageManager.GetString(MLExpression.SoftwareRequired);
            this.radioButtonAvailable.Text = LanguageManager.GetString(MLExpression.SoftwareAvailable);
            this.buttonSearch.Text = LanguageManager.GetString(MLExpression.SearchCollection);
            this.dataGridViewCollections.Columns[0].HeaderText = LanguageManager.GetString(MLExpression.CollectionName);
            this.dataGridViewCollections.Columns[1].HeaderText = LanguageManager.GetString(MLExpression.CollectionExists);
        }

        /// <summary>
        /// The collections of the chosen target and kind (the codes USWR, USWA, DSWR, DSWA of the command line).
        /// </summary>
        private void TargetChanged(object sender, EventArgs e)
        {
            // For example, Device with Available gives "D" + "SW" + "A" = "DSWA".
            string code = (this.radioButtonUser.Checked ? "U" : "D") + "SW" + (this.radioButtonRequired.Checked ? "R" : "A");
            this.commands = RegistrationSteps.GetCollectionCommands(code, this.wizard.SccmSite, this.wizard.ProductInfo, this.wizard.ProductVariableResolver);
            this.lookedUp = false;
            this.FillGrid();
            // When the configuration sets PerformListCollection, the lookup runs at once instead
            // of waiting for the button.
            if (this.wizard.ConfigManager.CollectionDialogConfiguration.PerformListCollection)
            {
                this.SearchCollections(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Looks up which collections exist; a collection's tick stays, now as create or as deploy.
        /// </summary>
        private void SearchCollections(object sender, EventArgs e)
        {
            // Ticks are read first so the user's edits survive the grid refill below.
            this.ReadTicks();
            foreach (var command in this.commands)
            {
                // The tick is saved before IsNew is set and written back afterwards, so the user's
                // choice stays as it was.
                bool tick = command.GridActionValue;
                // This makes one proxy call per collection.
                command.IsNew = !this.wizard.Proxy.IsCollectionExisting(command.CollectionName);
                command.GridActionValue = tick;
            }

            this.lookedUp = true;
            this.FillGrid();
        }

        private void ReadTicks()
        {
            this.dataGridViewCollections.EndEdit();
            for (int i = 0; i < this.commands.Count; i++)
            {
                // EndEdit commits a checkbox still being edited. A cell never touched holds null,
                // and true.Equals turns null, or anything but a boxed true, into false.
                this.commands[i].GridActionValue = true.Equals(this.dataGridViewCollections.Rows[i].Cells[3].Value);
            }
        }

        private void FillGrid()
        {
            this.dataGridViewCollections.Rows.Clear();
            foreach (var command in this.commands)
            {
                // The exists column shows unticked until a lookup has been done, so an unchecked
                // state is never shown as existing.
                this.dataGridViewCollections.Rows.Add(command.CollectionName, this.lookedUp && command.Exists, command.GridActionText, command.GridActionValue);
            }
        }
    }
}
