/*
 * Reports the digital-output capabilities of one DAQmx device. The reflection device built for
 * DeviceName supplies the physical lines offered as sources. It also supplies bank-device status,
 * product name and bus type. Each query builds a fresh reflection device. The constructor only
 * stores the factory, because UpdateDeviceCapabilities is sealed empty in the digital base class.
 */
using System.Collections.Generic;
using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.DigitalOutput;

namespace NationalInstruments.InstrumentFramework.DAQmx.Digital.Output.Internal
{
    internal sealed class DeviceCapabilities : Digital.Internal.DeviceCapabilities
    {
        #region fields

        private readonly IDigitalOutputReflectionFactory reflectionFactory;

        #endregion fields

        #region constructors

        public DeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation, IDigitalOutputReflectionFactory reflectionFactory, IDAQmxDatasheetFactory datasheetFactory = null)
            : base(deviceManager, deviceCreationInformation, datasheetFactory)
        {
            this.reflectionFactory = reflectionFactory;
        }

        #endregion constructors

        #region properties

        private IDigitalOutputReflectionFactory ReflectionFactory
        {
            get { return reflectionFactory; }
        }

        #endregion properties

        #region methods

        public sealed override ISourceCapabilities CapabilitiesForSource(string source)
        {
            // Each source gets a new SourceCapabilities that shares this reflection factory and
            // device information.
            return new SourceCapabilities(DeviceManager, source, ReflectionFactory, DAQmxDeviceInformation);
        }

        protected override IEnumerable<string> GetSources()
        {
            // The device's physical lines are the sources offered for digital output.
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).PhysicalLines;
        }

        protected override bool IsBankDevice()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).IsBankDevice;
        }

        protected override string GetProductNameFromDatasheets()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).ProductName;
        }

        protected override BusType GetBusTypeFromDatasheets()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).BusType;
        }

        #endregion methods
    }
}
