// Stand-in for the maker's CPU installer library (not served by any registry): the transfer
// flags that the installation dialogs and SYMEDORNet read and write, nothing more.
namespace VALVINOR.AS.CPUInstaller
{
    public class TransferSettingsWrapper
    {
        public bool AllowDowngrade { get; set; }
        public bool IgnoreVersion { get; set; }
        public bool FlagConsistent { get; set; }
        public bool FlagCIR { get; set; }
        public bool AllowInitialTransfer { get; set; }
        public bool CreateCompleteUpdateModule { get; set; }
        public bool AllowPartitioning { get; set; }
        public bool FlagExitInit { get; set; }
        public bool FlagPV { get; set; }
        public bool TryToBootInRunMode { get; set; }
        public bool FlagReboot { get; set; }
        public bool FlagInitialTransfer { get; set; }
    }
}
