using System.Collections.Generic;

/// <summary>
/// This type provides access to the number of command line parameters passed in &quot;/opt:&quot; while starting the SYMEDOR.
/// </summary>
public class SYMEDORNet_CommandLineParser
{
	/// <summary>
	/// This function returns how many parameters in total were passed in &quot;/opt:&quot; while starting the SYMEDOR.
	/// </summary>
    public int GetNumOfParams()
    {
        // Throws if the list was never assigned.
        return splittedCommands.Count;
    }

	private List<string> splittedCommands;
}
