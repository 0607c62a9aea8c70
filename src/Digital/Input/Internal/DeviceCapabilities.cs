/*
 * Reports the digital-input capabilities of one DAQmx device. The reflection device built for
 * DeviceName supplies the physical lines, which serve as the selectable sources. It also supplies
 * whether the device is a bank device, its product name and its bus type. Each query builds a
 * fresh reflection device. UpdateDeviceCapabilities is sealed empty in the digital base class, so
 * the constructor only stores the factory.
 */
using System.Collections.Generic;
using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.DigitalInput;

namespace NationalInstruments.InstrumentFramework.DAQmx.Digital.Input.Internal
{
    internal sealed class DeviceCapabilities : Digital.Internal.DeviceCapabilities
    {
        #region fields

        private readonly IDigitalInputReflectionFactory reflectionFactory;

        #endregion fields

        #region constructors

        public DeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation, IDigitalInputReflectionFactory reflectionFactory, IDAQmxDatasheetFactory datasheetFactory = null)
            : base(deviceManager, deviceCreationInformation, datasheetFactory)
        {
            this.reflectionFactory = reflectionFactory;
        }

        #endregion constructors

        #region properties

        private IDigitalInputReflectionFactory ReflectionFactory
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
            // The device's physical lines are the sources offered for digital input.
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
