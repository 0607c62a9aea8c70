/*
 * Base for analog output channel reflections: it ties the shared generic channel reflection to the
 * analog output datasheet and leaves each subclass to state its own supported ranges, which the
 * voltage and current subclasses build from different datasheet range lists.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogOutput.Internal
{
    internal abstract class Channel : NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal.Channel<IAnalogOutputDatasheet>
    {
        protected Channel(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
            : base(deviceManager, physicalChannelName, deviceInfo)
        {
        }

        public abstract IEnumerable<IRange> SupportedRanges { get; }
        
        protected override IAnalogOutputDatasheet CreateDatasheet(HardwareIdentifier identifier)
        {
            return DatasheetFactory.CreateAnalogOutputDatasheet(identifier);
        }
    }
}
