using System;
using System.Diagnostics;

namespace Security.Tests
{
    /// <summary>
    /// Starts the stand-in signing service from stubs/ as the README does, and stops it after the
    /// tests that need it.
    /// </summary>
    public sealed class StandInSigningService : IDisposable
    {
        private readonly Process service;

        public StandInSigningService()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(Tool.Exe("stubs/SigningService", "SigningService.exe"));
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            service = Process.Start(startInfo);
            string line = service.StandardOutput.ReadLine();
            if (line == null || !line.Contains("listening"))
            {
                Dispose();
                throw new InvalidOperationException("The stand-in signing service did not start: " + line);
            }
        }

        public void Dispose()
        {
            if (!service.HasExited)
            {
                service.Kill();
            }
            service.WaitForExit();
        }
    }
}
