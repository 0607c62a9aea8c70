// Stand-in for the measurement host program's counter-output instrument types (NationalInstruments.InstrumentFramework.CounterOutput)
// and the terminal source of counter channels (NationalInstruments.InstrumentFramework).
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework
{
    /// <summary>
    /// Where a counter terminal comes from: the device's default, the one the user gave, or the
    /// device's preferred one.
    /// </summary>
    public enum TerminalSource
    {
        Default,
        Specify,
        Preferred
    }
}

namespace NationalInstruments.InstrumentFramework.CounterOutput
{
    public enum IdleState
    {
        Low,
        High
    }

    public interface IDeviceCapabilities : InstrumentFramework.IDeviceCapabilities
    {
        IEnumerable<IRange> RangesForSource(string source);

        string DefaultTerminal(string source);
    }

    public interface IDriverOperations : InstrumentFramework.IDriverOperations
    {
        void ConfigurePulse(string name, bool enabled, string channel, TerminalSource terminalSource, string terminal, double frequency, double dutyCycle, double initialDelay, IdleState idleState, IUpdateInformation updateInformation);

        void QueryPulse(string name, out bool enabled, out string channel, out string terminal, out double frequency, out double dutyCycle, out double initialDelay, out IdleState idleState);

        void Status();
    }
}
