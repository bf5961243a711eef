using System;
using System.Resources;
using System.Reflection;

public class SYMEDORNet_StringHelpers
{
    /// <summary>
    /// Splits the full name of an LLDR by its module name and its application name.
    /// </summary>
    /// <param name="fullBRModuleName">The full LLDR name which should be split</param>
    /// <param name="brModuleName">The module name (case-sensitive)</param>
    /// <param name="applicationModuleName">The application name (case-sensitive)</param>
    public static void SplitBRModuleName(string fullBRModuleName, ref string brModuleName, ref string applicationModuleName)
    {
        // Only the first "::" splits the name, so "App::Mod::X" gives application "App" and module
        // "Mod::X".
        int indexOfScope = fullBRModuleName.IndexOf("::");
        // Trivial case: module without namespace
        if (indexOfScope == -1)
        {
            // Full name
            brModuleName = fullBRModuleName;
            // No namespace
            applicationModuleName = "";
        }
        else
        {
            // Skips the two scope characters; a name ending in "::" yields an empty module name.
            brModuleName = fullBRModuleName.Substring(indexOfScope + 2);
            applicationModuleName = fullBRModuleName.Substring(0, indexOfScope);
        }
    }
	
	/// <summary>
	/// Returns the text right after the first case-insensitive match of paramName up to the next
	/// whitespace, so "/opt:abc def" with "/opt:" gives "abc".
	/// </summary>
	public static bool GetParamValue(string stringToParse, string paramName, ref string paramValue) {
        int firstIndex, lastIndex;
        // Use case insensitive search here
        firstIndex = stringToParse.IndexOf(paramName, StringComparison.CurrentCultureIgnoreCase);
        if (firstIndex != -1) {
            // Take length of paramname as starting point
            firstIndex += paramName.Length;
            // Try to find next whitespace (or EOL). Use separate variable to make stepping along the string concurrently possible
            lastIndex = firstIndex;
            // When the name ends the string, the loop is skipped and the value is empty.
            if (lastIndex < stringToParse.Length) {
                // lastIndex ends on the whitespace or one past the string, so the value excludes
                // both.
                while (lastIndex < stringToParse.Length) {
                    if (Char.IsWhiteSpace(stringToParse[lastIndex])) {
                        break;
                    }
                    // Step along one character at a time
                    lastIndex++;
                }
			}
            // Do the actual extraction
            paramValue = stringToParse.Substring(firstIndex, lastIndex - firstIndex);
            return true;
        }   // else: we didn't find the parameter
		
		return false;
	}

    /// <summary>
    /// Returns null when the resource name is not found in the resource set.
    /// </summary>
    public static string GetResourceText(string resourceName)
    {
        // access to localized resource data
        var resourceManager = new ResourceManager("SYMEDORNet.Resources.SYMEDORNet_Resources", Assembly.GetExecutingAssembly());
        return resourceManager.GetString(resourceName);
    }
}
