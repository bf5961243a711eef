/*
 * Starts the loader executable found in a given directory, passing a fixed argument, and does
 * nothing when that file is absent.
 */
using System.Diagnostics;
using System.IO;

namespace SYMEDOR.Net
{
    public class SYMEDORNet_ARsimHelper
    {
        static string _ar000LoaderExe = "ar000loader.exe";
        static string _ar000StopExe = "ar000stop.exe";
        static string _ar000Exe = "AR000.exe";
        static string _ar000DebugExe = "AR000Debug.exe";

        public static void StartARsim(string directory)
        {
            using Process process = new Process();
            process.StartInfo.FileName = Path.Combine(directory, _ar000LoaderExe);
            // A missing loader is not an error: the method returns quietly and the caller is not
            // told.
            if (File.Exists(process.StartInfo.FileName) == false)
                return;

            process.StartInfo.Arguments = "-s";
            // Start does not wait for the launched process, and disposing at the end of the using
            // block only releases this handle.
            process.Start();
        }
    }
}
