/*
 * Lets the user edit the deployment types of the wizard's current registration data one at a time.
 * When the list selection changes, the controls are first written back into the outgoing config,
 * then filled from the newly selected one. A ScriptDeploymentConfig shows its programs and
 * registry detection, which are editable only when its Type is Script; any other config is treated
 * as App-V and shows its fast-network option. Both kinds share the requirements controls, and the
 * custom-requirement combo boxes are rebuilt on every load. Leaving the page saves the current
 * selection, then refuses to continue when there are no deployment types or a required custom
 * requirement has no option chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// The application's deployment types: for the selected one its warning, programs and registry detection
    /// (editable for a Script type), the App-V deployment option and its requirements.
    /// </summary>
    internal partial class DeploymentTypesPage : WizardPage
    {
        /// <summary>
        /// The wizard whose Data this page edits and through which validation messages are shown.
        /// </summary>
        private readonly Wizard wizard;
        /// <summary>
        /// The Data object whose configs are in the list; EnterPage compares it by reference so
        /// that returning to the page with the same data keeps the list, the selection and any
        /// edits.
        /// </summary>
        private RegistrationData loadedData;
        /// <summary>
        /// The config whose values the controls currently show; SaveSelected writes into it, and
        /// null means there is nothing to save.
        /// </summary>
        private AbstractDeploymentConfig selected;

        public DeploymentTypesPage(Wizard wizard)
        {
            this.wizard = wizard;

            this.InitializeComponent();
            this.SetLanguage();

            // The value type combo offers only these two kinds; SaveSelected casts its selected
            // item back to RegistryValueKind.
            this.comboBoxValueType.Items.AddRange(new object[] { RegistryValueKind.String, RegistryValueKind.DWord });
            this.comboBoxDeploymentOption.Items.AddRange(new object[] { DeploymentOptionFastNetwork.Download, DeploymentOptionFastNetwork.DownloadContentForStreaming });
            this.comboBoxPrimaryDevice.Items.AddRange(new object[] { PrimaryDeviceCondition.AllDevices, PrimaryDeviceCondition.IsPrimaryDevice, PrimaryDeviceCondition.NotPrimaryDevice });
            this.comboBoxArchitecture.Items.AddRange(new object[] { Architecture.x99, Architecture.x86, Architecture.x64 });
            // The languages are listed as strings; LoadSelected casts each item to string and
            // looks it up in the requirements' ISO 639 codes.
            this.checkedListBoxLanguages.Items.AddRange(wizard.ConfigManager.Languages.Cast<object>().ToArray());
        }

        public override string Title
        {
            get { return LanguageManager.GetString(MLExpression.DefineDeploymentTypes); }
        }

        public override void EnterPage()
        {
            // Same data object, so the list is left as it is.
            if (this.loadedData == this.wizard.Data)
            {
                return;
            }

            this.loadedData = this.wizard.Data;
            // Cleared before the list is rebuilt, so the save done on the next selection change
            // returns early. Otherwise controls still showing the previous data would be written
            // into it.
            this.selected = null;
            this.listBoxDeploymentTypes.Items.Clear();
            this.listBoxDeploymentTypes.Items.AddRange(this.wizard.Data.DeploymentConfigs.Cast<object>().ToArray());
            if (this.listBoxDeploymentTypes.Items.Count > 0)
            {
                // Selecting the first item loads it through the selection handler; with an empty
                // list nothing is selected and the controls keep their old contents.
                this.listBoxDeploymentTypes.SelectedIndex = 0;
            }
        }

        public override bool LeavePage()
        {
            // Saved first so that edits to the shown config take part in the checks below.
            this.SaveSelected();

            var deploymentConfigs = this.wizard.Data.DeploymentConfigs;
            if (deploymentConfigs.Count == 0)
            {
                this.wizard.ShowMessage(LanguageManager.GetString(MLExpression.NoDeploymentTypes));
                return false;
            }

            // The first config, in list order, that RegistrationSteps reports as missing a
            // required option.
            var missing = deploymentConfigs.FirstOrDefault(RegistrationSteps.MissesRequiredOption);
            if (missing != null)
            {
                // Selecting it saves the config shown so far and loads the failing one, so the
                // user sees where the gap is.
                this.listBoxDeploymentTypes.SelectedItem = missing;
                // Lists the names of the required custom requirements with no selected option,
                // comma separated, for example "...: Region, Site".
                this.wizard.ShowMessage(string.Format("{0} {1}: {2}", LanguageManager.GetString(MLExpression.DeploymentTypeErrorTemplate),
                    LanguageManager.GetString(MLExpression.Required),
                    string.Join(", ", missing.Requirements.CustomRequirements.Where(r => r.IsRequired && r.Options.SelectedOption == null).Select(r => r.Name))));
                return false;
            }

            return true;
        }

        private void SetLanguage()
        {
            this.labelDeploymentTypes.Text = LanguageManager.GetString(MLExpression.DeploymentTypes);
            this.groupBoxPrograms.Text = LanguageManager.GetString(MLExpression.Programs);
            this.labelInstallProgram.Text = LanguageManager.GetString(MLExpression.InstallProgram);
            this.labelUninstallProgram.Text = LanguageManager.GetString(MLExpression.UninstallProgram);
            this.checkBoxRunAs32Bit.Text = LanguageManager.GetString(MLExpression.RunAs32bitOn64bit);
            this.groupBoxDetection.Text = LanguageManager.GetString(MLExpression.DetectionMethod);
            this.labelRegistryKey.Text = LanguageManager.GetString(MLExpression.RegistryKey);
            this.labelValueName.Text = LanguageManager.GetString(MLExpression.ValueName);
            this.labelValueType.Text = LanguageManager.GetString(MLExpression.ValueType);
            this.labelValue.Text = LanguageManager.GetString(MLExpression.Value);
            this.groupBoxDeploymentOptions.Text = LanguageManager.GetString(MLExpression.GroupBoxDeploymentOptions);
            this.labelDeploymentOptions.Text = LanguageManager.GetString(MLExpression.LabelDeploymentOptions);
            this.groupBoxRequirements.Text = LanguageManager.GetString(MLExpression.Requirements);
            this.radioButtonMultilanguage.Text = LanguageManager.GetString(MLExpression.Multilanguage);
            this.radioButtonSpecificLanguage.Text = LanguageManager.GetString(MLExpression.SpecLanguage);
        }

        /// <summary>
        /// The outgoing config is saved before the new one is taken, so edits are never lost by
        /// switching. An item that is not a config leaves selected null, and later saves skip.
        /// </summary>
        private void DeploymentTypeSelected(object sender, EventArgs e)
        {
            this.SaveSelected();
            this.selected = this.listBoxDeploymentTypes.SelectedItem as AbstractDeploymentConfig;
            if (this.selected != null)
            {
                this.LoadSelected();
            }
        }

        private void LoadSelected()
        {
            // A null warning clears the label rather than keeping the previous config's text.
            this.labelWarning.Text = this.selected.Warning ?? string.Empty;

            var script = this.selected as ScriptDeploymentConfig;
            this.groupBoxPrograms.Visible = script != null;
            this.groupBoxDetection.Visible = script != null;
            this.groupBoxDeploymentOptions.Visible = script == null;
            if (script != null)
            {
                // Script configs of other types are shown read-only; SaveSelected likewise writes
                // programs and detection back only for the Script type.
                bool editable = script.Type == DeploymentConfigType.Script;
                foreach (var textBox in new[] { this.textBoxInstallProgram, this.textBoxUninstallProgram, this.textBoxRegistryKey, this.textBoxValueName, this.textBoxValue })
                {
                    textBox.ReadOnly = !editable;
                }

                this.checkBoxRunAs32Bit.Enabled = editable;
                this.comboBoxValueType.Enabled = editable;
                this.textBoxInstallProgram.Text = script.InstallationProgram;
                this.textBoxUninstallProgram.Text = script.UninstallProgram;
                this.checkBoxRunAs32Bit.Checked = script.RunProgramAs32BitProcess;
                // The detection method is expected to be a RegistryDetectionMethod; the cast
                // throws for any other kind.
                var detection = (RegistryDetectionMethod)script.DetectionMethod;
                this.textBoxRegistryKey.Text = detection.Key;
                this.textBoxValueName.Text = detection.ValueName;
                this.comboBoxValueType.SelectedItem = detection.ValueKind;
                this.textBoxValue.Text = detection.Value;
            }
            else
            {
                // Every config that is not a ScriptDeploymentConfig is taken to be an App-V config
                // here.
                this.comboBoxDeploymentOption.SelectedItem = ((AppVDeploymentConfig)this.selected).DeploymentOptionFastNetwork;
            }

            var requirements = this.selected.Requirements;
            this.comboBoxPrimaryDevice.SelectedItem = requirements.PrimaryDeviceCondition;
            this.comboBoxArchitecture.SelectedItem = requirements.Architecture;
            // An empty code set stands for "multilanguage"; any codes mean specific languages.
            this.radioButtonMultilanguage.Checked = requirements.Iso639LanguageCodes.Count == 0;
            this.radioButtonSpecificLanguage.Checked = requirements.Iso639LanguageCodes.Count > 0;
            for (int i = 0; i < this.checkedListBoxLanguages.Items.Count; i++)
            {
                // Each listed language is checked only when its code is in the set, so
                // multilanguage leaves all unchecked.
                this.checkedListBoxLanguages.SetItemChecked(i, requirements.Iso639LanguageCodes.Contains((string)this.checkedListBoxLanguages.Items[i]));
            }

            // Copied to an array first because disposing a child control removes it from the
            // panel's collection while it is being enumerated.
            foreach (var control in this.panelCustomRequirements.Controls.Cast<Control>().ToArray())
            {
                control.Dispose();
            }

            this.panelCustomRequirements.Controls.Clear();
            foreach (var requirement in requirements.CustomRequirements)
            {
                // Required requirements are marked with a trailing " *", for example "Region *".
                var label = new Label { Text = requirement.IsRequired ? requirement.Name + " *" : requirement.Name, Width = 150 };
                // Tag keeps the requirement so SaveSelected can map the combo back to it; options
                // display their Name.
                var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150, Tag = requirement, DisplayMember = "Name" };
                // The leading empty string stands for "no option selected".
                comboBox.Items.Add(string.Empty);
                comboBox.Items.AddRange(requirement.Options.Cast<object>().ToArray());
                // A null SelectedOption selects the empty entry.
                comboBox.SelectedItem = (object)requirement.Options.SelectedOption ?? string.Empty;
                this.panelCustomRequirements.Controls.Add(label);
                this.panelCustomRequirements.Controls.Add(comboBox);
            }
        }

        /// <summary>
        /// Writes the controls back into the selected config. Program and detection fields are
        /// written only for an editable Script config, so read-only types keep their own values.
        /// </summary>
        private void SaveSelected()
        {
            if (this.selected == null)
            {
                return;
            }

            var script = this.selected as ScriptDeploymentConfig;
            if (script != null && script.Type == DeploymentConfigType.Script)
            {
                script.InstallationProgram = this.textBoxInstallProgram.Text;
                script.UninstallProgram = this.textBoxUninstallProgram.Text;
                script.RunProgramAs32BitProcess = this.checkBoxRunAs32Bit.Checked;
                // A new detection object replaces the old one on every save.
                script.DetectionMethod = new RegistryDetectionMethod(this.textBoxRegistryKey.Text, (RegistryValueKind)this.comboBoxValueType.SelectedItem,
                    this.textBoxValueName.Text, this.textBoxValue.Text);
            }

            var appV = this.selected as AppVDeploymentConfig;
            if (appV != null)
            {
                appV.DeploymentOptionFastNetwork = (DeploymentOptionFastNetwork)this.comboBoxDeploymentOption.SelectedItem;
            }

            var requirements = this.selected.Requirements;
            requirements.PrimaryDeviceCondition = (PrimaryDeviceCondition)this.comboBoxPrimaryDevice.SelectedItem;
            requirements.Architecture = (Architecture)this.comboBoxArchitecture.SelectedItem;
            // A fresh set replaces the old one: empty for multilanguage, otherwise the checked
            // language strings.
            requirements.Iso639LanguageCodes = this.radioButtonMultilanguage.Checked
                ? new HashSet<string>()
                : new HashSet<string>(this.checkedListBoxLanguages.CheckedItems.Cast<string>());
            // Only the generated combos are visited; labels are skipped.
            foreach (var comboBox in this.panelCustomRequirements.Controls.OfType<ComboBox>())
            {
                ((CustomRequirement)comboBox.Tag).Options.Select(comboBox.SelectedItem as RequirementOption);
            }
        }

        private void FormatPrimaryDevice(object sender, ListControlConvertEventArgs e)
        {
            // Shows the condition's formatted text instead of the enum name.
            e.Value = PrimaryDeviceConditionFormatter.ToString((PrimaryDeviceCondition)e.ListItem);
        }

        private void FormatArchitecture(object sender, ListControlConvertEventArgs e)
        {
            e.Value = ArchitectureFormatter.ToString((Architecture)e.ListItem);
        }

        private void FormatDeploymentOption(object sender, ListControlConvertEventArgs e)
        {
            // Any value other than Download shows the streaming text.
            e.Value = LanguageManager.GetString((DeploymentOptionFastNetwork)e.ListItem == DeploymentOptionFastNetwork.Download
                ? MLExpression.DownloadOption
                : MLExpression.DownloadContentForStreamingOption);
        }
    }
}
