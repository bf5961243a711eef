/// <summary>
/// This class encapsulates the additional transfer action data that can be set to the
/// CPUConnection class.
/// </summary>
public class SYMEDORNet_AdditionalTransferActionData
{
    /// <summary>
    /// This property provides access to the destination directory.
    /// </summary>
    public string DestinationDirectory { get; set; }
}
