using VALVINOR.AN.PviServices;

/// <summary>
/// This class extends Connection to provide the needed connection functionality for the selected transfer method.
/// </summary>
public class SYMEDORNet_CPUConnection : Connection
{
    /// <summary>
    /// Always uses the ANSL TCP device type; only the parameter strings vary.
    /// </summary>
    public SYMEDORNet_CPUConnection(string deviceParameters, string cpuParameters, Cpu pviCPU)
        : base(pviCPU)
    {
        base.DeviceType = VALVINOR.AN.PviServices.DeviceType.ANSLTcp;
        DeviceParameter = deviceParameters;
        ConnectionParameter = cpuParameters;
    }
}
