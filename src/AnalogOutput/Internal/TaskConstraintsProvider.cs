using System;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal
{
    /// <summary>
    /// Provides the sample rate constraints of an analog output task.
    /// </summary>
    internal class TaskConstraintsProvider : BaseTaskConstraintsProvider
    {
        public TaskConstraintsProvider(IDAQmxDatasheetFactory datasheetFactory)
            : base(datasheetFactory)
        {
        }

        /// <summary>
        /// Gets the largest of the minimum sample rates of the devices in the task.
        /// </summary>
        public override double QueryMinimumSampleRate(IDeviceManager deviceManager, IDaqTask task)
        {
            // Device information is a clone of the default that carries this provider's datasheet
            // factory.
            IDAQmxDeviceInformation deviceInformation = DAQmxDeviceInformation.DefaultDAQmxDeviceInfo.CreateModifiedClone(null, null, DatasheetFactory);
            // Starts at zero, so a task with no devices reports 0.
            double minimumRate = 0.0;
            foreach(var device in GetDeviceManagerDevicesFromTask(deviceManager, task))
            {
                var timing = new NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogOutput.Internal.Timing(deviceManager, device, deviceInformation);
                // The strictest device sets the task minimum. Example: devices with minimums of 1
                // and 10 give 10.
                minimumRate = Math.Max(minimumRate, timing.MinimumRate);
            }

            return minimumRate;
        }
    }
}
