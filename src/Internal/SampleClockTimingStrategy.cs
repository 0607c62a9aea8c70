using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Timing strategy used for sample clocked timing. Encapsulates how timing capabilities and operations are 
    /// created when the sample clock is being used as the timing engine.
    /// </summary>
    internal class SampleClockTimingStrategy : ITimingStrategy
    {
        private readonly BaseDriverOperations driverOperations;

        /// <summary>
        /// Holds the driver operations, because the capabilities and operations objects are created
        /// by that instance.
        /// </summary>
        public SampleClockTimingStrategy(BaseDriverOperations driverOperations)
        {
            // Constructor takes the drive operations instance as an argument because it needs access to the other APIs driver operations
            // exposes (e.g. CreateSampleClockTimingCapabilities, DeviceManager, etc).
            this.driverOperations = driverOperations;
        }

        public ITimingCapabilities CreateTimingCapabilities()
        {
            return driverOperations.CreateSampleClockTimingCapabilities();
        }

        /// <summary>
        /// The task argument is not used. The operations object comes from the driver operations.
        /// </summary>
        public ITimingOperations CreateTimingOperations(IDaqTask task, double pollInterval)
        {
            return driverOperations.CreateSampleClockTimingOperations(pollInterval);
        }
    }
}
