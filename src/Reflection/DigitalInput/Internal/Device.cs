/*
 * Exposes a digital-input device's physical lines. They are read from a digital-input datasheet
 * that the base chain loads while the object is constructed.
 */
namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.DigitalInput.Internal
{
    using NationalInstruments.DAQmx.Datasheet.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;
    using System.Collections.Generic;

    internal sealed class Device
        : DAQmxDevice<IDigitalInputDatasheet>,
          IDigitalInputDevice
    {
        public Device(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
            : base(deviceManager, physicalChannelName, deviceInfo)
        {
        }
        #region Props
        public IEnumerable<string> PhysicalLines
        {
            // Each line is prefixed with the device name, so "port0/line0" on "Dev1" becomes
            // "Dev1/port0/line0". The query is lazy and runs again on each enumeration.
            get { return FormatChannels(this.Datasheet.PhysicalLines); }
        }
        #endregion
        protected override IDigitalInputDatasheet CreateDatasheet(HardwareIdentifier identifier)
        {
            // This runs from the base constructor, before this class's constructor body.
            return this.DatasheetFactory.CreateDigitalInputDatasheet(identifier);
        }
    }
}
