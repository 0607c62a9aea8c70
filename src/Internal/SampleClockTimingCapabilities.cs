/*
 * Works out sample clock timing limits and defaults by querying and configuring a live DAQmx task
 * while it is being constructed. The constructor sets the minimum and maximum rates, a default
 * sample rate and a sample count from the driver and from a task constraints provider. Subclasses
 * supply the maximum rate without back conversion and decide whether the slow-clock default
 * applies. Building an instance changes the task: its timing type becomes the sample clock, and
 * its clock rate may be set to the minimum.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.Timing;
using System;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    // Timing
    internal abstract class SampleClockTimingCapabilities : BaseTimingCapabilities
    {
        /// <summary>
        /// Caps only the default SampleRate. MaximumSampleRate can still be higher than this value.
        /// </summary>
        const double MaxSampleRate = 1e6;

        readonly IProvideTaskConstraints taskConstraintsProvider;

        public SampleClockTimingCapabilities(IDeviceManager deviceManager, IDaqTask task, IProvideTaskConstraints taskConstraintsProvider)
            : base(TimingType.SampleClock, 100L, 1000.0)
        {
            this.taskConstraintsProvider = taskConstraintsProvider;
            // This runs from the base constructor, so the abstract overrides it calls run before
            // the derived constructor body. They must not depend on state that the body sets.
            SetupSampleClockTiming(deviceManager, task);
        }

        private void SetupSampleClockTiming(IDeviceManager deviceManager, IDaqTask task)
        {
            var minSampleRate = taskConstraintsProvider.QueryMinimumSampleRate(deviceManager, task);
            // This is queried before the timing type is switched to the sample clock on the next
            // line.
            var targetMaximumSampleRateWithoutBackConvert = QueryMaximumRateWithoutBackConvert(task);

            task.SetSampTimingType(SampleTimingType.SampleClock);

            var requiresSetMinRateBeforeGetMaxRate = taskConstraintsProvider.TaskRequiresSetMinRateBeforeGetMaxRate(deviceManager, task);
            var maxSampleClockRate = GetMaxSampleClockRate(task, minSampleRate, requiresSetMinRateBeforeGetMaxRate);

            var maximumSampleRateWithBackConvert = taskConstraintsProvider.QueryMaximumRateWithBackConvert(deviceManager, task);
            var maximumSampleRateWithBackConvertExplicit = taskConstraintsProvider.QueryMaximumRateExplicit(deviceManager, task);
            // A finite explicit maximum replaces the queried clock maximum. An infinite value
            // means none was given, and the queried maximum is kept.
            maxSampleClockRate = double.IsInfinity(maximumSampleRateWithBackConvertExplicit) ? maxSampleClockRate : maximumSampleRateWithBackConvertExplicit;
            MinimumSampleRate = minSampleRate;
            MaximumSampleRate = Math.Min(maxSampleClockRate, maximumSampleRateWithBackConvert);
            // The maximum without back conversion is used as the target only when every module is
            // slow; otherwise the target is the clock maximum.
            targetMaximumSampleRateWithoutBackConvert = taskConstraintsProvider.TaskContainsAllSlowModules(deviceManager, task) ? targetMaximumSampleRateWithoutBackConvert : maxSampleClockRate;
            var targetMaximumSampleRate = Math.Min(targetMaximumSampleRateWithoutBackConvert, maximumSampleRateWithBackConvert);

            double defaultSampleRate;
            if (UseSlowSampleClock(task))
            {
                // For example, with a target of 2000 the default here is 10. With a target of 4,
                // the default is 4.
                defaultSampleRate = Math.Min(10.0, targetMaximumSampleRate);
            }
            else
            {
                defaultSampleRate = 0.5 * targetMaximumSampleRate;
            }

            defaultSampleRate = Math.Min(MaxSampleRate, defaultSampleRate);

            // For example, with a minimum of 1 and a target of 2000 on the fast path, the default
            // is 1000 and the sample count is floor(100) = 100. With a rate of 5, floor(0.5) is 0,
            // which is raised to a count of 1.
            SampleRate = Math.Max(defaultSampleRate, minSampleRate);
            SampleCount = (long)Math.Max(Math.Floor(SampleRate / 10.0), 1.0);
        }

        private double GetMaxSampleClockRate(IDaqTask task, double minSampleRate, bool requiresSetMinRateBeforeGetMaxRate)
        {
            double maxSampleClockRate;
            // When the provider says the order is required, the minimum rate is written first and
            // the maximum is read once. Otherwise the maximum is read directly, and after any
            // exception the minimum is set and the read is tried once more; a second failure
            // propagates.
            if (requiresSetMinRateBeforeGetMaxRate)
            {
                task.SetSampClkRate(minSampleRate);
                task.GetSampClkMaxRate(out maxSampleClockRate);
            }
            else
            {
                try
                {
                    task.GetSampClkMaxRate(out maxSampleClockRate);
                }
                catch
                {
                    // Some channels, for instance on a DSA card, need the min rate set before the max rate can be read.
                    task.SetSampClkRate(minSampleRate);
                    task.GetSampClkMaxRate(out maxSampleClockRate);
                }
            }

            return maxSampleClockRate;
        }

        /// <summary>
        /// Queries the maximum rate for the task without back converting the value.
        /// </summary>
        protected abstract double QueryMaximumRateWithoutBackConvert(IDaqTask task);

        /// <summary>
        /// Returns true if the default sample rate should be the slow sample clock rate
        /// instead of half of the target maximum sample rate.
        /// </summary>
        protected abstract bool UseSlowSampleClock(IDaqTask task);
    }
}
