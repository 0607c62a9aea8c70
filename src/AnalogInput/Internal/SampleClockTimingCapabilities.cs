/*
 * Supplies the analog input parts of sample clock timing capabilities to a shared base class. One
 * part reads the maximum rate without back conversion, and the other decides whether the slow
 * sample clock applies. The rate query switches the task to on-demand timing and reads the
 * driver's maximum sample clock rate, treating a fixed set of driver error codes as no limit. The
 * slow clock applies only when every channel on the task uses a thermocouple measurement.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using static NationalInstruments.InstrumentFramework.DAQmx.Internal.DAQmxUtility;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    internal sealed class SampleClockTimingCapabilities : NationalInstruments.InstrumentFramework.DAQmx.Internal.SampleClockTimingCapabilities
    {
        internal static readonly int BackplaneClock = 80000000;
        /// <summary>
        /// These are the only DaqException codes that QueryMaximumRateWithoutBackConvert absorbs;
        /// any other code propagates.
        /// </summary>
        private static readonly IEnumerable<int> ExpectedErrorsFromSettingOnDemandTiming = new List<int>()
        {
            -201087,
            -201444,
            -200077,
            -200262
        };

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="deviceManager">Manages Devices.</param>
        /// <param name="task">The DAQ task.</param>
        /// <param name="reflectionFactory">AI reflection factory.</param>
        /// <param name="datasheetFactory">DAQmx Datasheet factory.</param>
        public SampleClockTimingCapabilities(IDeviceManager deviceManager, IDaqTask task, IAnalogInputReflectionFactory reflectionFactory = null, IDAQmxDatasheetFactory datasheetFactory = null)
            : base(deviceManager, task, new TaskConstraintsProvider(reflectionFactory, datasheetFactory))
        {
        }

        /// <summary>
        /// QueryMaximumRateWithoutBackConvert.
        /// </summary>
        /// <param name="task">DAQmx task.</param>
        /// <returns>AIMaxSampleRate.</returns>
        protected override double QueryMaximumRateWithoutBackConvert(IDaqTask task)
        {
            double aiMaximumRate;
            try
            {
                // When this call succeeds, the task's timing type stays on-demand after the method
                // returns.
                task.SetSampTimingType(SampleTimingType.OnDemand);
                task.GetSampClkMaxRate(out aiMaximumRate);
            }
            catch (DaqException exception)
            {
                if (!ExpectedErrorsFromSettingOnDemandTiming.Contains(exception.Code))
                {
                    // A bare throw rethrows the same exception with its original stack trace.
                    throw;
                }

                // Returned in place of a rate, so any comparison against it sets no upper bound.
                aiMaximumRate = double.PositiveInfinity;
            }

            return aiMaximumRate;
        }

        /// <summary>
        /// UseSlowSampleClock.
        /// </summary>
        /// <param name="task">DAQmx task.</param>
        /// <returns>The use of slow sample clock value.</returns>
        protected override bool UseSlowSampleClock(IDaqTask task)
        {
            var measurementTypes = new List<AIMeasurementType>();
            foreach (string channel in DAQmxUtility.Channels(task))
            {
                AIMeasurementType measurementType;
                task.GetAIMeasType(channel, out measurementType);
                if (!measurementTypes.Contains(measurementType))
                {
                    measurementTypes.Add(measurementType);
                }
            }

            // All returns true for an empty list, so a task with no channels also selects the slow
            // clock. A single channel of any other type makes the result false.
            return measurementTypes.All(measurementType => measurementType.Equals(AIMeasurementType.Thermocouple));
        }
    }
}
