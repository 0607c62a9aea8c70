/*
 * Software timing capabilities with a fixed rate range of 0 to 100 and no queries to the driver.
 */
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    internal sealed class SoftwareTimingCapabilities : BaseTimingCapabilities
    {
        public SoftwareTimingCapabilities() : base(TimingType.Software, 1, 10.0)
        {
            MinimumSampleRate = 0;
            MaximumSampleRate = 100;
        }
    }
}
