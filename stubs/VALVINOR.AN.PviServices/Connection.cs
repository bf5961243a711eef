// Stand-in for the maker's controller-communication library (not served by any registry): the
// connection settings of a controller, so that SYMEDORNet_CPUConnection builds. It talks to no
// device.
namespace VALVINOR.AN.PviServices
{
    public enum DeviceType
    {
        ANSLTcp
    }

    public class Cpu
    {
    }

    public class Connection
    {
        public Connection(Cpu cpu)
        {
            Cpu = cpu;
        }

        public Cpu Cpu { get; }
        public DeviceType DeviceType { get; set; }
        public string DeviceParameter { get; set; }
        public string ConnectionParameter { get; set; }
    }
}
