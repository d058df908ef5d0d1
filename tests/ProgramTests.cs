using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace SetITHitWebDAVServerLicense.Tests
{
    /// <summary>
    /// Starts the built exe with mono, as the README does, and checks what Main returns.
    /// </summary>
    public class ProgramTests
    {
        static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SetITHitWebDAVServerLicense.exe");

        /// <summary>
        /// Starts a command without a shell.
        /// </summary>
        static Process Start(string file, string args)
        {
            return Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false });
        }

        /// <summary>
        /// Runs the exe; where a window name is given, that window must appear, and Enter closes it.
        /// Returns the exit code. Every wait is bounded.
        /// </summary>
        static int Run(string exe, string args, string window = null)
        {
            using (Process program = Start("mono", "\"" + exe + "\" " + args))
            {
                if (window != null)
                {
                    using (Process close = Start("timeout", "60 xdotool search --sync --name \"" + window + "\" key Return"))
                    {
                        close.WaitForExit();
                        Assert.Equal(0, close.ExitCode);
                    }
                }
                bool exited = program.WaitForExit(60000);
                if (!exited)
                    program.Kill();
                Assert.True(exited, "the program did not exit");
                return program.ExitCode;
            }
        }

        [Fact]
        public void NoArgumentGivesOneAndAnyOtherGivesZero()
        {
            Assert.Equal(1, Run(Exe, ""));
            Assert.Equal(0, Run(Exe, "other"));
        }

        [Fact]
        public void LicenseRunsTheWizard()
        {
            Assert.Equal(0, Run(Exe, "license", "Registration stand-in"));
        }

        [Fact]
        public void LicenseWithoutTheWizardShowsTheError()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string alone = Path.Combine(folder, Path.GetFileName(Exe));
            File.Copy(Exe, alone);
            int code = Run(alone, "license", "^OK$");
            Directory.Delete(folder, true);
            Assert.Equal(0, code);
        }
    }
}
