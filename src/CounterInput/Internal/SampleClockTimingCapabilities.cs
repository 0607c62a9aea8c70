/*
 * Adapts the shared sample clock timing capabilities to counter input, supplying a counter-input
 * TaskConstraintsProvider built from the optional datasheet factory.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal
{
    internal sealed class SampleClockTimingCapabilities : global::NationalInstruments.InstrumentFramework.DAQmx.Internal.SampleClockTimingCapabilities
    {
        public SampleClockTimingCapabilities(IDeviceManager deviceManager, IDaqTask task, IDAQmxDatasheetFactory datasheetFactory = null)
            : base(deviceManager, task, new TaskConstraintsProvider(datasheetFactory))
        {
        }

        protected override double QueryMaximumRateWithoutBackConvert(IDaqTask task)
        {
            // Counter input reports no finite maximum rate from this query.
            return double.PositiveInfinity;
        }

        protected override bool UseSlowSampleClock(IDaqTask task)
        {
            // The slow sample clock is never chosen for counter input.
            return false;
        }
    }
}
