// Stand-in for the maker's CPU installer library (not served by any registry): the project's
// transfer paths, of which SYMEDORNet sets the runtime install directory.
namespace VALVINOR.AS.CPUInstaller
{
    public class ProjectPropertiesWrapper
    {
        public TransferPathsWrapper TransferPaths { get; } = new TransferPathsWrapper();
    }

    public class TransferPathsWrapper
    {
        public string ArInstallDirectory { get; set; }
    }
}
