using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Timing strategy used for software timing configuration. A software timed operation is one where
    /// the operation is executed when explicitly asked for (either by the user or within the program).
    /// </summary>
    internal class SoftwareTimingStrategy : ITimingStrategy
    {
        private readonly BaseDriverOperations driverOperations;

        public SoftwareTimingStrategy(BaseDriverOperations driverOperations)
        {
            // Constructor takes the drive operations instance as an argument because it needs access to the other APIs driver operations
            // exposes (e.g. WarningLogger, etc).
            this.driverOperations = driverOperations;
        }

        public ITimingCapabilities CreateTimingCapabilities()
        {
            return new SoftwareTimingCapabilities();
        }

        public ITimingOperations CreateTimingOperations(IDaqTask task, double pollInterval)
        {
            return new SoftwareTimingOperations(task, pollInterval, driverOperations.WarningLogger);
        }
    }
}
