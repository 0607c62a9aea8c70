// Stand-in for the measurement host program's digital instrument types (NationalInstruments.InstrumentFramework.Digital).
namespace NationalInstruments.InstrumentFramework.Digital
{
    public interface IDeviceCapabilities : InstrumentFramework.IDeviceCapabilities
    {
    }

    public interface IDriverOperations : InstrumentFramework.IDriverOperations
    {
        void ConfigureRead(string line, bool enabled, string source, IUpdateInformation updateInformation);

        void QueryRead(string line, out bool enabled, out string source);

        void Read(out string[] lines, out bool[] values);

        void ConfigureWrite(string line, bool enabled, string source, IUpdateInformation updateInformation);

        void QueryWrite(string line, out bool enabled, out string source);

        void Write(string[] lines, bool[] values);
    }
}
