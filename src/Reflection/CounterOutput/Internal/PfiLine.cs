/*
 * Models a PFI line on a counter-output device. It shares the channel base with the counter-output
 * Channel, but it loads a PFI-line datasheet instead of the channel datasheet.
 */
namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterOutput.Internal
{
    using NationalInstruments.DAQmx.Datasheet.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;
    using System;
    using System.Collections.Generic;

    internal sealed class PfiLine 
        : Channel<ICounterOutputDatasheet>
    {
        public PfiLine(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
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

        protected override ICounterOutputDatasheet CreateDatasheet(HardwareIdentifier identifier)
        {
            // This uses a different factory method from the counter-output Channel, so the line's
            // SlotNumber comes from the PFI-line datasheet. It runs inside the base constructor,
            // before DeviceName is assigned.
            return this.DatasheetFactory.CreateCounterOutputPfiLineDatasheet(identifier);
        }
    }
}
