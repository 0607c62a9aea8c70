/*
 * Connects the DAQmx analog input driver to the instrument framework by building its driver
 * operations, device capabilities and driver attributes. One reflection factory instance is
 * created per factory and handed to both the driver operations and the device capabilities, so
 * both see the same reflection objects. The factory is also its own attribute factory and returns
 * two separate attribute lists: channel attributes and a delayed set.
 */
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using System.Collections.Generic;

using SharedInternals = NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput
{
    [ExportDriverFactory("NationalInstruments.InstrumentFramework.AnalogInput", "DAQmx", true)]
    public sealed class DriverFactory : BaseDriverFactory, IDriverAttributeFactory
    {
        /// <summary>
        /// Created once per factory and passed to every DriverOperations and DeviceCapabilities
        /// this factory builds, so those objects share one reflection factory instead of each
        /// making its own.
        /// </summary>
        private readonly IAnalogInputReflectionFactory reflectionFactory = new Reflection.AnalogInput.ReflectionFactory();
        
        /// <summary>
        /// The base class receives a composite diagram merge script; nothing else is set up here.
        /// </summary>
        public DriverFactory() : base(new Internal.CompositeDiagramMergeScript())
        {
        }

        public override IDriverOperations CreateDriverOperations(IDeviceManager deviceManager, IInstrumentNotificationCollection notificationCollection)
        {
            return new Internal.DriverOperations(deviceManager, notificationCollection, reflectionFactory);
        }

        public override IDriverAttributeFactory CreateDriverAttributeFactory()
        {
            // Returning this works because the class implements IDriverAttributeFactory itself, so
            // the attribute-list methods below are what callers reach.
            return this;
        }

        public IEnumerable<IDriverAttribute> CreateDriverChannelAttributes()
        {
            // Each call builds a new list of new attribute objects, so callers never share
            // attribute instances across calls.
            return new List<IDriverAttribute>
            {
                new SharedInternals.ADCTimingModeDriverAttribute(),
                new SharedInternals.ADCCustomTimingModeDriverAttribute(),
                new SharedInternals.ChopEnableAttribute()
            };
        }

        public IEnumerable<IDriverAttribute> CreateDelayedDriverChannelAttributes()
        {
            // These attributes are kept apart from the channel attributes above; the list is also
            // rebuilt on each call.
            return new List<IDriverAttribute>
            {
                new SharedInternals.FilterScopeInstructions(),
                new SharedInternals.FilterEnableAttribute(),
                new SharedInternals.FilterResponseAttribute(),
                new SharedInternals.FilterOrderAttribute(),
                new SharedInternals.FilterFrequencyAttribute(),
                new SharedInternals.LowpassFilterCutoffFrequencyAttribute(),
                new SharedInternals.PowerFaultDetectionEnable(),
                new SharedInternals.CurrentThresholdDetectionEnable(),
                new SharedInternals.CurrentThresholdMin(),
                new SharedInternals.CurrentThresholdMax(),
            };
        }
 
        protected override IDeviceCapabilities CreateDeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation)
        {
            return new Internal.DeviceCapabilities(deviceManager, deviceCreationInformation, reflectionFactory);
        }
    }
}
