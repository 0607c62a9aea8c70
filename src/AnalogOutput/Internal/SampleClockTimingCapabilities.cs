using System;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal
{
    /// <summary>
    /// Analog output variant of the sample clock capabilities, with its own sample rate constraints
    /// provider.
    /// </summary>
    internal sealed class SampleClockTimingCapabilities : NationalInstruments.InstrumentFramework.DAQmx.Internal.SampleClockTimingCapabilities
    {
        public SampleClockTimingCapabilities(IDeviceManager deviceManager, IDaqTask task, IDAQmxDatasheetFactory datasheetFactory = null)
            : base(deviceManager, task, new TaskConstraintsProvider(datasheetFactory))
        {
        }

        /// <summary>
        /// During the AO update of pattern generation NiFpga based devices use timebase of 80Mhz.
        /// </summary>
        protected override double QueryMaximumRateWithoutBackConvert(IDaqTask task)
        {
            // No separate limit applies here, so the rate is not capped by this value.
            return Double.PositiveInfinity;
        }

        /// <summary>
        /// AO device uses fast sample clock timing for NiFpga based device.
        /// </summary>
        protected override bool UseSlowSampleClock(IDaqTask task)
        {
            // Analog output always uses the fast sample clock path.
            return false;
        }
    }
}
