/*
 * Holds string constants used as identifier tokens; four end in an equals sign, unlike
 * InstallAlways, which has none.
 */
namespace SYMEDOR.Dialogs.ProjectInstallation.Helpers
{
    public static class InternalIdentifierNames
    {
        public const string InstallAlways = "Default";
        public const string MacAddress = "Mac=";
        public const string StationNumber = "Stationnumber=";
        public const string Hostname = "Host=";
        public const string ConfigurationId = "ConfigId=";
    }
}
