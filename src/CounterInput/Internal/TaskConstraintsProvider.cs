/*
 * Supplies the counter-input minimum sample rate for a task from datasheet-backed timing data.
 */
using System;

using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal
{
    internal class TaskConstraintsProvider : BaseTaskConstraintsProvider
    {
        public TaskConstraintsProvider(IDAQmxDatasheetFactory datasheetFactory)
            : base(datasheetFactory)
        {
        }

        public override double QueryMinimumSampleRate(IDeviceManager deviceManager, IDaqTask task)
        { 
            // A clone of the default device information, carrying this provider's datasheet
            // factory, is used for every device.
            var deviceInformation = DAQmxDeviceInformation.DefaultDAQmxDeviceInfo.CreateModifiedClone(null, null, DatasheetFactory);
            double minimumRate = 0;
            foreach (string currentDevice in DAQmxUtility.Devices(task))
            {
                var timing = new Reflection.CounterInput.Internal.Timing(deviceManager, currentDevice, deviceInformation);
                // The highest per-device minimum wins, so the rate suits all devices: minimums of
                // 0.5 and 2 give 2. A task with no devices gives 0.
                minimumRate = Math.Max(minimumRate, timing.MinimumRate);
            }

            return minimumRate;
        }
    }
}
