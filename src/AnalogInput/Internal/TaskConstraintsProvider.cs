/*
 * Works out sample-rate limits and device properties for a whole task by visiting each
 * device-manager device the task uses. Each query first clones the default device information with
 * this provider's datasheet factory, then builds a reflected device, a Timing object or both for
 * every device. The answers for single devices are combined: minimum rates by taking the largest,
 * maximum rates by taking the smallest, and yes/no checks by requiring every device to agree.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal;
using System;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    internal class TaskConstraintsProvider : BaseTaskConstraintsProvider
    {
        private readonly IAnalogInputReflectionFactory reflectionFactory;

        public TaskConstraintsProvider(IAnalogInputReflectionFactory reflectionFactory, IDAQmxDatasheetFactory datasheetFactory) : base(datasheetFactory)
        {
            // A null factory falls back to a new ReflectionFactory, so reflectionFactory is never
            // null after construction.
            this.reflectionFactory = reflectionFactory ?? new ReflectionFactory();
        }


        /// <summary>
        /// Returns true only when every device requires it; the first device that does not returns
        /// false, and a task with no devices returns true.
        /// </summary>
        public override bool TaskRequiresSetMinRateBeforeGetMaxRate(IDeviceManager deviceManager, IDaqTask task)
        {
            var modelCalibrationInfo = DAQmxDeviceInformation.DefaultDAQmxDeviceInfo.CreateModifiedClone(datasheetFactory: DatasheetFactory);
            foreach (string deviceManagerDeviceName in GetDeviceManagerDevicesFromTask(deviceManager, task))
            {
                var device = reflectionFactory.CreateDevice(deviceManager, deviceManagerDeviceName, modelCalibrationInfo);
                if (!device.RequiresSetMinRateBeforeGetMaxRate)
                    return false;
            }

            return true;
        }

        public override bool TaskContainsAllSlowModules(IDeviceManager deviceManager, IDaqTask task)
        {
            var modelCalibrationInfo = DAQmxDeviceInformation.DefaultDAQmxDeviceInfo.CreateModifiedClone(datasheetFactory: DatasheetFactory);
            foreach (string deviceManagerDeviceName in GetDeviceManagerDevicesFromTask(deviceManager, task))
            {
                var timing = new Reflection.AnalogInput.Internal.Timing(deviceManager, deviceManagerDeviceName, modelCalibrationInfo);
                var device = reflectionFactory.CreateDevice(deviceManager, deviceManagerDeviceName, modelCalibrationInfo);
                // Devices without physical channels are skipped, so only devices that have
                // channels must be slow modules; if there is no such device, the result is true.
                if (device.PhysicalChannels.Any() && !timing.IsSlowModule)
                    return false;
            }

            return true;
        }

        public override double QueryMinimumSampleRate(IDeviceManager deviceManager, IDaqTask task)
        {
            var modelCalibrationInfo = DAQmxDeviceInformation.DefaultDAQmxDeviceInfo.CreateModifiedClone(datasheetFactory: DatasheetFactory);
            double taskMinimumRate = 0;
            foreach (string deviceManagerDeviceName in GetDeviceManagerDevicesFromTask(deviceManager, task))
            {
                var timing = new Reflection.AnalogInput.Internal.Timing(deviceManager, deviceManagerDeviceName, modelCalibrationInfo);
                double deviceMinimumRate = timing.MinimumRate;
                // The task cannot run slower than its most limiting device: device minimums of 1
                // and 10 give 10, and a task with no devices gives 0.
                taskMinimumRate = Math.Max(taskMinimumRate, deviceMinimumRate);
            }

            return taskMinimumRate;
        }

        public override double QueryMaximumRateWithBackConvert(IDeviceManager deviceManager, IDaqTask task)
        {
            double maximumRate = Double.PositiveInfinity;
            var modelCalibrationInfo = DAQmxDeviceInformation.DefaultDAQmxDeviceInfo.CreateModifiedClone(datasheetFactory: DatasheetFactory);
            foreach (string deviceManagerDeviceName in GetDeviceManagerDevicesFromTask(deviceManager, task))
            {
                var timing = new Reflection.AnalogInput.Internal.Timing(deviceManager, deviceManagerDeviceName, modelCalibrationInfo);
                // Only slow modules limit this rate, and the largest SlowSamplePeriod gives the
                // smallest BackplaneClock quotient; with no slow modules the result stays positive
                // infinity.
                if (timing.IsSlowModule)
                    maximumRate = Math.Min(maximumRate, SampleClockTimingCapabilities.BackplaneClock / timing.SlowSamplePeriod);
            }

            return maximumRate;
        }

        public override double QueryMaximumRateExplicit(IDeviceManager deviceManager, IDaqTask task)
        {
            var modelCalibrationInfo = DAQmxDeviceInformation.DefaultDAQmxDeviceInfo.CreateModifiedClone(datasheetFactory: DatasheetFactory);
            double taskMaximumRate = double.PositiveInfinity;
            foreach (string deviceManagerDeviceName in GetDeviceManagerDevicesFromTask(deviceManager, task))
            {
                var timing = new Reflection.AnalogInput.Internal.Timing(deviceManager, deviceManagerDeviceName, modelCalibrationInfo);
                double deviceMaximumRate = timing.MaximumRate;
                // The smallest device maximum wins, so 50000 and 20000 give 20000; a task with no
                // devices returns positive infinity.
                taskMaximumRate = Math.Min(taskMaximumRate, deviceMaximumRate);
            }

            return taskMaximumRate;
        }
    }
}
