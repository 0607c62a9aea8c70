/*
 * Sets the per-channel sample quantity for analog input on top of the shared sample clock timing
 * base.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using static NationalInstruments.InstrumentFramework.DAQmx.Internal.DAQmxUtility;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    internal sealed class SampleClockTimingOperations : NationalInstruments.InstrumentFramework.DAQmx.Internal.SampleClockTimingOperations
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="task">The DAQ task.</param>
        /// <param name="warningLogger">Logger for warnings.</param>
        public SampleClockTimingOperations(IDaqTask task, ILogger warningLogger)
            : base(task, warningLogger)
        {
        }

        protected override void ConfigureContinuousTimingOperations(double sampleRate)
        {
            // Reserves ten seconds of samples. The rate is truncated first, so 1000.7 samples per
            // second gives 10 × 1000 = 10000 samples per channel.
            Task.SetSampQuantSampPerChan(10ul * (ulong)sampleRate);
        }

        protected override void ConfigureFiniteTimingOperations(long sampleCount)
        {
            // In the default unchecked context, a negative count converts to a huge value, so -1
            // becomes 18446744073709551615.
            Task.SetSampQuantSampPerChan((ulong)sampleCount);
        }
    }
}
