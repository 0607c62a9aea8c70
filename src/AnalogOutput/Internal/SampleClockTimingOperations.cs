/*
 * Adapts the shared sample clock timing operations to analog output tasks: continuous generation
 * adds no task settings of its own, while finite generation sets the number of samples each
 * channel writes on the task.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal
{
    internal sealed class SampleClockTimingOperations : NationalInstruments.InstrumentFramework.DAQmx.Internal.SampleClockTimingOperations
    {
        public SampleClockTimingOperations(IDaqTask task, ILogger warningLogger)
            : base(task, warningLogger)
        {
        }

        /// <summary>
        /// Continuous generation applies nothing extra to the task here.
        /// </summary>
        protected override void ConfigureContinuousTimingOperations(double sampleRate)
        {
        }

        /// <summary>
        /// A finite generation writes the given number of samples per channel.
        /// </summary>
        protected override void ConfigureFiniteTimingOperations(long sampleCount)
        {
            Task.SetSampQuantSampPerChan((ulong)sampleCount);
        }
    }
}
