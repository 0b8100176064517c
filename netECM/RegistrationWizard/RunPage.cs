using System;
using Velvenor.NetEcm.App.Common;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// Last page: runs the mode's job, showing each step's state as it goes, and ends in its complete or failed text (Retry).
    /// </summary>
    internal partial class RunPage : WizardPage
    {
        private readonly Func<NewStateDelegate, string> job;
        private readonly MLExpression completed;
        private readonly MLExpression failed;

        /// <param name="job">Runs the job, reporting its states; returns what the page shows when it ends, throws when it fails.</param>
        public RunPage(Func<NewStateDelegate, string> job, MLExpression completed, MLExpression failed)
        {
            this.job = job;
            this.completed = completed;
            this.failed = failed;

            this.InitializeComponent();
            this.buttonRetry.Text = LanguageManager.GetString(MLExpression.Retry);
        }

        public override string Title
        {
            get { return LanguageManager.GetString(MLExpression.Finish); }
        }

        public override void EnterPage()
        {
            this.RetryClicked(this, EventArgs.Empty);
        }

        private void RetryClicked(object sender, EventArgs e)
        {
            this.listBoxStates.Items.Clear();
            this.textBoxResult.Text = string.Empty;
            this.buttonRetry.Visible = false;
            try
            {
                this.textBoxResult.Text = this.job(this.AddState);
                this.labelResult.Text = LanguageManager.GetString(this.completed);
            }
            catch (Exception ex)
            {
                this.textBoxResult.Text = ex.Message;
                this.labelResult.Text = LanguageManager.GetString(this.failed);
                this.buttonRetry.Visible = true;
            }
        }

        private void AddState(ProcessState state, string message)
        {
            this.listBoxStates.Items.Add(state + ": " + message);
            this.listBoxStates.TopIndex = this.listBoxStates.Items.Count - 1;
            this.listBoxStates.Update();
        }
    }
}
