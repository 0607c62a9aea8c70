/*
 * Configures and reads sample clock timing on a DAQmx task, for either continuous or finite
 * acquisition. Configure writes the timing type, the rate and the sample mode to the task in that
 * order, then hands the mode-specific step to an abstract method that a subclass implements.
 * SampleRate is always read back from the task. The sample count is kept locally from the last
 * Configure call, and Query reports it.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.Timing;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    internal abstract class SampleClockTimingOperations : BaseTimingOperations
    {
        /// <summary>
        /// Only Continuous and Finite have entries, so Configure can dispatch only those two modes.
        /// The continuous step receives the rate and the finite step receives the count.
        /// </summary>
        readonly IDictionary<TimingMode, ConfigureTimingDelegate> configureTimingDelegatesForTimingMode;
        /// <summary>
        /// Holds 0 until Configure runs, and after that the clamped count from the most recent
        /// call.
        /// </summary>
        long sampleCount;

        public SampleClockTimingOperations(IDaqTask task, ILogger warningLogger) : base(task, warningLogger)
        {
            configureTimingDelegatesForTimingMode = new Dictionary<TimingMode, ConfigureTimingDelegate>
            {
                { TimingMode.Continuous, (sampleRate, sampleCount) => ConfigureContinuousTimingOperations(sampleRate) },
                { TimingMode.Finite,  (sampleRate, sampleCount) => ConfigureFiniteTimingOperations(sampleCount) }
            };
        }

        public override uint AvailableSamplesPerChannel
        {
            get
            {
                uint numberOfSamples;
                Task.GetReadAvailSampPerChan(out numberOfSamples);
                return numberOfSamples;
            }
        }

        /// <summary>
        /// The getter asks the task every time, so it reports the rate the driver actually holds.
        /// The setter discards any value assigned to it.
        /// </summary>
        public override double SampleRate
        {
            get
            {
                double sampleRate;
                Task.GetSampClkRate(out sampleRate);
                return sampleRate;
            }

            protected set
            {
            }
        }

        public override void Configure(TimingMode timingMode, double sampleRate, long sampleCount)
        {
            Task.SetSampTimingType(SampleTimingType.SampleClock);
            Task.SetSampClkRate(sampleRate);
            Task.SetSampQuantSampMode(SampleTimingTypeConverter.ConvertValueToDriver(timingMode));

            // A count of 0 or less is stored as 1. For example, Configure(Finite, 1000, 0) passes
            // 1 to ConfigureFiniteTimingOperations.
            this.sampleCount = System.Math.Max(sampleCount, 1);

            configureTimingDelegatesForTimingMode[timingMode](sampleRate, this.sampleCount);
        }

        /// <summary>
        /// The rate comes live from the task through SampleRate, while the count is the stored
        /// value and not read from the task.
        /// </summary>
        public override void Query(out TimingType timingType, out double sampleRate, out long sampleCount)
        {
            timingType = TimingType.SampleClock;
            sampleRate = SampleRate;
            sampleCount = this.sampleCount;
        }

        private delegate void ConfigureTimingDelegate(double sampleRate, long sampleCount);

        protected abstract void ConfigureContinuousTimingOperations(double sampleRate);

        protected abstract void ConfigureFiniteTimingOperations(long sampleCount);

        // Options for the driver - not exposed via the framework
        private static readonly IDriverValueConverter<TimingMode, AcquisitionType> SampleTimingTypeConverter =
            DriverValueConverterFactory.Create(
                new Dictionary<TimingMode, AcquisitionType>()
                {
                    { TimingMode.Continuous, AcquisitionType.ContinuousSamples },
                    { TimingMode.Finite, AcquisitionType.FiniteSamples }
                });
    }
}
