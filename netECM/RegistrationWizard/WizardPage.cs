using System.Windows.Forms;

namespace Velvenor.NetEcm.App.RegistrationWizard
{
    /// <summary>
    /// A page of the wizard: shown with EnterPage, left forward with LeavePage (false keeps it open).
    /// </summary>
    internal class WizardPage : UserControl
    {
        public virtual string Title
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Called on every showing, including after Back, so it may run several times.
        /// </summary>
        public virtual void EnterPage()
        {
        }

        public virtual bool LeavePage()
        {
            return true;
        }
    }
}
