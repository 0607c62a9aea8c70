using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Creates the timing capabilities and operations of one kind of timing.
    /// </summary>
    internal interface ITimingStrategy
    {
        ITimingCapabilities CreateTimingCapabilities();

        ITimingOperations CreateTimingOperations(IDaqTask task, double pollInterval);
    }
}
