/*
 * Describes one counter-output channel. The shared base loads a counter-output datasheet during
 * construction through CreateDatasheet. The terminal names read from that datasheet are returned
 * fully qualified with the device name.
 */
namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterOutput.Internal
{
    using NationalInstruments.DAQmx.Datasheet.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Represents a basic counter output channel within a counter output device
    /// </summary>
    internal sealed class Channel 
        : Channel<ICounterOutputDatasheet>
    {
        public Channel(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
            : base(deviceManager, physicalChannelName, deviceInfo)
        { }

        public string DefaultTerminal
        {
            // If DeviceName is "Dev1" and the datasheet default is "PFI12", this returns
            // "/Dev1/PFI12". A null or empty default gives an empty string.
            get { return QuantifiedTerminal(this.Datasheet.PulseFrequencyOutDefaultTerminal); }
        }

        public override IEnumerable<Units> SupportedUnits
        {
            get { throw new NotImplementedException(); }
        }

        public override Units DefaultUnit
        {
            get { throw new NotImplementedException(); }
        }

        public IEnumerable<string> Terminals
        {
            get
            {
                // ToList builds a new list on each get, so callers get a snapshot they can
                // enumerate more than once.
                return Datasheet.Terminals
                    .Select(terminal => QuantifiedTerminal(terminal))
                    .ToList();
            }
        }

        /// <summary>
        /// This runs from the base constructor before this class's constructor body. It relies only
        /// on DatasheetFactory, which the base assigns first.
        /// </summary>
        protected override ICounterOutputDatasheet CreateDatasheet(HardwareIdentifier identifier)
        {
            return this.DatasheetFactory.CreateCounterOutputDatasheet(identifier);
        }
    }
}
