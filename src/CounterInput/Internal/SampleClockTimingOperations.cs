using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal
{
    /// <summary>
    /// Counter-input sample clock operations, overriding how the continuous and finite buffers are sized.
    /// </summary>
    internal sealed class SampleClockTimingOperations : global::NationalInstruments.InstrumentFramework.DAQmx.Internal.SampleClockTimingOperations
    { 
        public SampleClockTimingOperations(IDaqTask task, ILogger warningLogger)
            : base(task, warningLogger)
        {
        }

        protected override void ConfigureContinuousTimingOperations(double sampleRate)
        {
            // The buffer holds ten times the rate, so 1000 samples per second gives 10000 samples
            // per channel. The cast to ulong drops any fraction before multiplying.
            Task.SetSampQuantSampPerChan(10 * (ulong)sampleRate); // sampleRate is configured by driver. Since it is calculated, the data type is double.
        }

        /// <summary>
        /// A finite acquisition reads the given number of samples per channel.
        /// </summary>
        protected override void ConfigureFiniteTimingOperations(long sampleCount)
        {
            Task.SetSampQuantSampPerChan((ulong)sampleCount);
        }
    }
}
