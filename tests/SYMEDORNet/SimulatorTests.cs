/*
 * Tests two process helpers against real processes. StartARsim gets two temporary folders and must
 * launch ar000loader.exe only where a copy exists. IsProcessRunning must find a running process by
 * its full executable path and return it through the ref argument. Both tests wait on wall-clock
 * time, and the second copies /bin/sleep, so it needs a Unix-like system.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SYMEDOR.Net;
using Xunit;

public class SimulatorTests
{
    [Fact]
    public void StartARsimStartsTheLoaderFoundInTheFolder()
    {
        using (var withLoader = new TempFolder())
        using (var withoutLoader = new TempFolder())
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ar000loader.exe"), Path.Combine(withLoader.Path, "ar000loader.exe"));

            SYMEDORNet_ARsimHelper.StartARsim(withLoader.Path);
            SYMEDORNet_ARsimHelper.StartARsim(withoutLoader.Path);

            var recorded = Path.Combine(withLoader.Path, "ar000loader.args");
            // Polls up to 200 times at 50 ms, about 10 seconds, for the args file that the test
            // expects next to the copied loader.
            for (var i = 0; i < 200 && !File.Exists(recorded); i++)
            {
                Thread.Sleep(50);
            }
            // The file can exist before its text is complete, so a further 100 ms passes before
            // reading it.
            Thread.Sleep(100);
            Assert.Equal("-s", File.ReadAllText(recorded));
            Assert.Empty(Directory.GetFiles(withoutLoader.Path));
        }
    }

    [Fact]
    public void IsProcessRunningFindsAProcessByItsFullPath()
    {
        using (var folder = new TempFolder())
        {
            var program = Path.Combine(folder.Path, "symsleep");
            File.Copy("/bin/sleep", program);
            using (var started = Process.Start(program, "30"))
            {
                try
                {
                    Thread.Sleep(200);
                    Process found = null;
                    Assert.True(SYMEDORNet_ProcessHelper.IsProcessRunning(program, ref found));
                    Assert.Equal(started.Id, found.Id);
                    // The same file name in another folder is not found, so the match uses the
                    // whole path and not just the process name.
                    Assert.False(SYMEDORNet_ProcessHelper.IsProcessRunning(Path.Combine(folder.Path, "other", "symsleep"), ref found));
                }
                finally
                {
                    // Kills the 30-second sleeper even when an assertion fails, so it does not
                    // outlive the test or hold its folder.
                    started.Kill();
                }
            }
        }
    }
}
