using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Creates the timing capabilities and operations of one kind of timing.
    /// </summary>
    internal interface ITimingStrategy
    {
        /// <summary>
        /// Creates the capabilities of this kind of timing for the current task.
        /// </summary>
        ITimingCapabilities CreateTimingCapabilities();

        /// <summary>
        /// Creates the operations of this kind of timing on the task; the poll interval is in milliseconds.
        /// </summary>
        ITimingOperations CreateTimingOperations(IDaqTask task, double pollInterval);
    }
}
