/*
 * Reflects a counter input PFI line as a channel whose capabilities come from a PFI-line datasheet
 * instead of the general counter input datasheet.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput.Internal
{
    internal sealed class PfiLine : NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal.Channel<ICounterInputDatasheet>
    {
        public PfiLine(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
            : base(deviceManager, physicalChannelName, deviceInfo)
        {
        }

        public override IEnumerable<Units> SupportedUnits
        {
            get { throw new NotImplementedException(); }
        }

        public override Units DefaultUnit
        {
            get { throw new NotImplementedException(); }
        }

        protected override ICounterInputDatasheet CreateDatasheet(HardwareIdentifier identifier)
        {
            // This is the only behaviour the class adds: it requests the PFI-line datasheet, while
            // the counter input Channel requests the general one, though both are typed as
            // ICounterInputDatasheet.
            return DatasheetFactory.CreateCounterInputPfiLineDatasheet(identifier);
        }
    }
}
