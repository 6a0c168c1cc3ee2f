/*
 * Locates the solution root once, builds paths to programs compiled in the same configuration as
 * this test assembly, and runs them with stdout and stderr captured. Every test starts its program
 * through Run, and NewFolder gives each one a unique empty temp folder.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Security.Tests
{
    /// <summary>
    /// Starts a built program of the solution, as the README does, and collects what it prints.
    /// </summary>
    internal static class Tool
    {
        public static readonly string Root = FindRoot();

        /// <summary>
        /// The same configuration as this test assembly (bin/&lt;configuration&gt;/net48).
        /// </summary>
        public static string Exe(string folder, string name)
        {
            // Trimmed of its final separator, BaseDirectory ends in net48 and its parent names the
            // configuration, so .../bin/Debug/net48/ gives Debug.
            string configuration = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)).Parent.Name;
            return Path.Combine(Root, folder, "bin", configuration, "net48", name);
        }

        public static string NewFolder()
        {
            // The N format gives 32 hex digits with no dashes, so every call gets a new folder.
            string folder = Path.Combine(Path.GetTempPath(), "security-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Runs the program to its end; the exit code is kept as the process reports it, so -1
        /// reads as 255.
        /// </summary>
        public static int Run(string exe, string arguments, out string output, string projectDir = null)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(exe, arguments);
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (projectDir != null)
            {
                startInfo.EnvironmentVariables["PROJECT_DIR"] = projectDir;
            }
            using (Process process = Process.Start(startInfo))
            {
                string error = null;
                // stderr is drained through events while stdout is read to the end, so a child
                // that fills the stderr pipe cannot stall both sides.
                process.ErrorDataReceived += (sender, e) => { if (e.Data != null) error += e.Data + "\n"; };
                process.BeginErrorReadLine();
                output = process.StandardOutput.ReadToEnd();
                // Two minutes at most; a hung program is killed and the test fails with the
                // command line.
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                    throw new TimeoutException(exe + " " + arguments);
                }
                // The wait without a timeout also waits for the asynchronous stderr reads to
                // finish, so error is complete before it is appended after stdout.
                process.WaitForExit();
                output += error;
                return process.ExitCode & 0xFF;
            }
        }

        private static string FindRoot()
        {
            DirectoryInfo folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test binaries until a folder holds Security.sln.
            while (!File.Exists(Path.Combine(folder.FullName, "Security.sln")))
            {
                folder = folder.Parent;
            }
            return folder.FullName;
        }
    }
}
