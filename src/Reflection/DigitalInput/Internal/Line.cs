/*
 * Represents a single digital-input line. It requests the same digital-input datasheet as the
 * digital-input Device, so both read their data through the same factory method.
 */
namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.DigitalInput.Internal
{
    using NationalInstruments.DAQmx.Datasheet.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;
    using System;
    using System.Collections.Generic;

    internal sealed class Line : Channel<IDigitalInputDatasheet>
    {
        public Line(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
           : base(deviceManager, physicalChannelName, deviceInfo)
        { }

        public override IEnumerable<Units> SupportedUnits
        {
            get { throw new NotImplementedException(); }
        }

        public override Units DefaultUnit
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// This runs inside the base constructor, so DeviceName is still unset when it executes.
        /// </summary>
        protected override IDigitalInputDatasheet CreateDatasheet(HardwareIdentifier identifier)
        {
            return this.DatasheetFactory.CreateDigitalInputDatasheet(identifier);
        }
    }
}
