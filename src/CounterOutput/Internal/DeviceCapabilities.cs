/*
 * Reports the counter-output capabilities of one DAQmx device: frequency ranges, terminals,
 * counters and datasheet facts. Most values come from device or channel objects that the
 * reflection factory builds. Each getter builds a fresh reflection object on every call instead of
 * caching one. The constructor must store the factory before it calls UpdateDeviceCapabilities.
 * Any override that this call reaches reads ReflectionFactory, so it needs the factory already
 * set.
 */
using System.Collections.Generic;
using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterOutput;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterOutput.Internal
{
    internal sealed class DeviceCapabilities : CounterDeviceCapabilities, NationalInstruments.InstrumentFramework.CounterOutput.IDeviceCapabilities, IDeviceCapabilities
    {
        #region fields

        private readonly ICounterOutputReflectionFactory reflectionFactory;

        #endregion fields

        #region constructors

        /// <summary>
        /// datasheetFactory defaults to null and goes straight to the base class, so callers can
        /// leave it out.
        /// </summary>
        public DeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation, ICounterOutputReflectionFactory reflectionFactory, IDAQmxDatasheetFactory datasheetFactory = null)
            : base(deviceManager, deviceCreationInformation, datasheetFactory)
        {
            this.reflectionFactory = reflectionFactory;
            // This comes after the field assignment so that the overrides below find
            // ReflectionFactory set.
            this.UpdateDeviceCapabilities();
        }

        #endregion constructors

        #region properties

        private ICounterOutputReflectionFactory ReflectionFactory
        {
            get { return reflectionFactory; }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Builds a new SourceCapabilities each time, sharing this device's manager and device
        /// information.
        /// </summary>
        public sealed override ISourceCapabilities CapabilitiesForSource(string source)
        {
            return new SourceCapabilities(this.DeviceManager, source, this.DAQmxDeviceInformation);
        }

        /// <summary>
        /// Ignores source and returns one hertz range starting at 0. For a MaximumTimebase of
        /// 100,000,000, the upper bound is 100,000,000 / 4 = 25,000,000 Hz.
        /// </summary>
        public IEnumerable<IRange> RangesForSource(string source)
        {
            const int timebaseDivisor = 4;
            double minimumFrequency = 0;
            double maximumFrequency = MaximumTimebase / timebaseDivisor;

            IUnits unit = UnitsFactory.CreateMetricUnits(Units.Hertz);

            var ranges = new List<IRange>()
            {
                RangeFactory.CreateDoubleRange(minimumFrequency, maximumFrequency, unit, string.Empty)
            };

            return ranges;
        }

        public string DefaultTerminal(string source)
        {
            // Builds a reflection channel for the source and returns the terminal it reports as
            // default. DriverOperations uses the same lookup when the terminal source is
            // Preferred.
            return ReflectionFactory.CreateChannel(this.DeviceManager, source, this.DAQmxDeviceInformation).DefaultTerminal;
        }

        protected override IEnumerable<string> GetCounters()
        {
            // Builds the reflection Device directly rather than through ReflectionFactory, so a
            // substituted factory does not affect this list.
            Reflection.CounterOutput.Internal.Device device = new Reflection.CounterOutput.Internal.Device(DeviceManager, DeviceName, DAQmxDeviceInformation);
            return device.PhysicalChannels;
        }

        /// <summary>
        /// Uses the deviceName argument rather than DeviceName, so callers choose which device is
        /// asked.
        /// </summary>
        protected override uint GetMaximumCounterSizeForDevice(string deviceName)
        {
            return ReflectionFactory.CreateDevice(this.DeviceManager, deviceName, this.DAQmxDeviceInformation).MaximumSize;
        }

        protected override double GetMaximumTimebaseForDevice(string deviceName)
        {
            return ReflectionFactory.CreateDevice(this.DeviceManager, deviceName, this.DAQmxDeviceInformation).MaximumTimebase;
        }

        /// <summary>
        /// The terminals list comes from a reflection channel built for the given source.
        /// </summary>
        protected override IEnumerable<string> GetTerminals(string source)
        {
            return ReflectionFactory.CreateChannel(this.DeviceManager, source, this.DAQmxDeviceInformation).Terminals;
        }

        protected override bool IsBankDevice()
        {
            return ReflectionFactory.CreateDevice(this.DeviceManager, this.DeviceName, this.DAQmxDeviceInformation).IsBankDevice;
        }

        protected override string GetProductNameFromDatasheets()
        {
            return ReflectionFactory.CreateDevice(this.DeviceManager, this.DeviceName, this.DAQmxDeviceInformation).ProductName;
        }

        protected override BusType GetBusTypeFromDatasheets()
        {
            return ReflectionFactory.CreateDevice(this.DeviceManager, this.DeviceName, this.DAQmxDeviceInformation).BusType;
        }

        #endregion methods
    }
}
