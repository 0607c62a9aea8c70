/*
 * Base for timing operations that act on a DAQmx task given at construction, together with the
 * warning logger. Subclasses configure timing on that task, report its settings back, and expose
 * the sample rate and the unread samples per channel.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    internal abstract class BaseTimingOperations : ITimingOperations
    {
        protected BaseTimingOperations(IDaqTask task, ILogger warningLogger)
        {
            Task = task;
            WarningLogger = warningLogger;
        }

        protected IDaqTask Task { get; private set; }
        protected ILogger WarningLogger { get; private set; }

        public abstract uint AvailableSamplesPerChannel { get; }
        public abstract double SampleRate { get; protected set; }

        public abstract void Configure(TimingMode timingMode, double sampleRate, long sampleCount);

        public abstract void Query(out TimingType timingType, out double sampleRate, out long sampleCount);
    }
}
