using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.Timing;
using System;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    internal class SoftwareTimingOperations : BaseTimingOperations
    {
        protected const long SoftwareTimingSampleCount = 1;
        
        public SoftwareTimingOperations(IDaqTask task, double pollInterval, ILogger warningLogger) : base(task, warningLogger)
        {
            // pollInterval is in milliseconds, so 100 ms gives 10 samples per second. A zero
            // interval gives infinity.
            SampleRate = 1000.0 / pollInterval;
        }

        public override uint AvailableSamplesPerChannel
        {
            get { return 1; }
        }

        public override double SampleRate { get; protected set; }

        /// <summary>
        /// The rate and sample count arguments are ignored for software timing.
        /// </summary>
        public override void Configure(TimingMode timingMode, double sampleRate, long sampleCount)
        {
            // Don't let the task try to use the sample clock if it was on in
            // the past
            try
            {
                Task.ResetSampClkRate();
            }
            catch (DaqException ex) when (ex.Code.Equals(-200452 /* DAQmxErrors.TriedToResetAPropertyThatTheDeviceDoesNotSupport */))
            {
                // Ignore this error; if the device does not support sample clocks
                // there's no point in resetting the sample clock rate property
            }

            // On-demand timing means each read takes one sample when it is asked for.
            Task.SetSampTimingType(SampleTimingType.OnDemand);
        }

        public override void Query(out TimingType timingType, out double sampleRate, out long sampleCount)
        {
            timingType = TimingType.Software;
            sampleRate = SampleRate;
            sampleCount = SoftwareTimingSampleCount;
        }
    }
}
