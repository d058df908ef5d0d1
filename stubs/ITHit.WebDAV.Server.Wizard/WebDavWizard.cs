// A stand-in for the maker's licence registration wizard, which is not to be had here.
// It sets no licence and always refuses.
using System.Windows.Forms;

namespace ITHit.WebDAV.Server.Wizard351122
{
    /// <summary>
    /// Stand-in for the registration wizard that Program runs for the argument "license".
    /// </summary>
    public static class WebDavWizard
    {
        /// <summary>
        /// Shows that no licence was set and returns once the box is closed.
        /// </summary>
        public static void RegistrationRun()
        {
            MessageBox.Show("No licence was set: this wizard is a stand-in.", "Registration stand-in");
        }
    }
}
