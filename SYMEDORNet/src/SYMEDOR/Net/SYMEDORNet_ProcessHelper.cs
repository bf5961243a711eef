/*
 * Finds a running process whose main module path matches a full path. The first match is handed
 * back through the ref parameter, and every other candidate is disposed.
 */
using System;
using System.Diagnostics;

namespace SYMEDOR.Net
{
    public class SYMEDORNet_ProcessHelper
    {
        public static bool IsProcessRunning(string fileName, ref Process returnedProcess)
        {
            // Candidates are gathered by bare name, so "C:\ar\AR000.exe" searches for "AR000". The
            // path check below tells apart programs of the same name in different folders.
            Process[] processlist = Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(fileName));
            bool found = false;

            for (int i = 0; i < processlist.Length; i++)
            {
                Process process = processlist[i];

                // Reading MainModule can throw for a process this one may not inspect; that
                // process is skipped and disposed.
                try
                {
                    if (!found && string.Compare(process.MainModule.FileName, fileName, StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        // we got it
                        returnedProcess = process;
                        found = true;
                        // continue skips the Dispose below, so the caller owns the returned
                        // process. When nothing matches, returnedProcess keeps its incoming value.
                        continue;
                    }
                }
                catch (System.Exception)
                {
                }

                // Every process that is not handed back is released.
                process.Dispose();
            }

            return found;
        }
    }
}
