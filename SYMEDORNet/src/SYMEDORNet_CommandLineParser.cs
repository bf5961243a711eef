using System;
using System.Collections.Generic;

/// <summary>
/// This type provides access to the number of command line parameters passed in &quot;/opt:&quot; while starting the SYMEDOR.
/// </summary>
public class SYMEDORNet_CommandLineParser
{
    public SYMEDORNet_CommandLineParser() : this(Environment.CommandLine)
    {
    }

    internal SYMEDORNet_CommandLineParser(string commandLine)
    {
        // The values after "/opt:" are separated by commas; without "/opt:" the list stays empty.
        string options = "";
        splittedCommands = new List<string>();
        if (SYMEDORNet_StringHelpers.GetParamValue(commandLine, "/opt:", ref options))
        {
            splittedCommands.AddRange(options.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }

	/// <summary>
	/// This function returns how many parameters in total were passed in &quot;/opt:&quot; while starting the SYMEDOR.
	/// </summary>
    public int GetNumOfParams()
    {
        return splittedCommands.Count;
    }

	private List<string> splittedCommands;
}
