using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ITHit.WebDAV.Server.Wizard351122;

namespace SetITHitWebDAVServerLicense
{
    static class Program
    {        
        /// <summary>
        /// Windows Forms dialogs need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {            
            // No argument is the only case that returns 1.
            if (args.Length < 1)
                return 1;

            if (string.CompareOrdinal(args[0], "license") == 0)
            {
                try
                {
                    // Set the assembly resolve handler. This function will be called only if 
                    // the assembly of wizard is not found in the same folder as this dll.
                    AppDomain.CurrentDomain.AssemblyResolve += currentDomain_AssemblyResolve;

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    RunRegWizard();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                // Returns 0 even when the wizard threw and the error was shown.
                return 0;
            }

            return 0;
        }

        /// <summary>
        /// Finds the path to the assembly that contains the .Net wizard.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The event data. Contains the assembly name we need the information about.</param>
        /// <returns>The assembly or null if not found.</returns>
        private static Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            if (args.Name.StartsWith("ITHit.WebDAV.Server.Wizard", StringComparison.InvariantCultureIgnoreCase))
            {
                // CodeBase is a file URI. LocalPath turns it into a plain path so the folder can
                // be taken from it.
                string path = Path.GetDirectoryName(new Uri(Assembly.GetCallingAssembly().CodeBase).LocalPath);
                path = Path.Combine(path, "ITHit.WebDAV.Server.Wizard.dll");
                return Assembly.LoadFrom(path);
            }
            // Returning null leaves every other assembly to normal loading, which fails as usual
            // if it can't be found.
            return null;
        }

        /// <summary>
        /// The wizard call sits in its own method so its assembly is only needed when this method
        /// is compiled, after the resolve handler is attached in Main.
        /// </summary>
        private static void RunRegWizard()
        {
                WebDavWizard.RegistrationRun();
        }
    }
}
