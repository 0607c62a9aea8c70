/*
 * Holds the timing settings an instrument offers. Type, sample count and sample rate start from
 * the caller's defaults, while the allowed rate range starts fixed at 1 to 1000. Subclasses may
 * change any of these through the protected setters.
 */
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    internal abstract class BaseTimingCapabilities : ITimingCapabilities
    {
        public BaseTimingCapabilities(TimingType timingType, long defaultSampleCount, double defaultSampleRate)
        {
            TimingType = timingType;
            SampleCount = defaultSampleCount;
            MinimumSampleRate = 1.0;
            MaximumSampleRate = 1000.0;
            SampleRate = defaultSampleRate;
        }

        public TimingType TimingType { get; protected set; }

        public long SampleCount { get; protected set; }

        public double SampleRate { get; protected set; }

        public double MaximumSampleRate { get; protected set; }

        public double MinimumSampleRate { get; protected set; }
    }
}
