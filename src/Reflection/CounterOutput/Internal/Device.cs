/*
 * Exposes counter-output device capabilities. They are read from a counter-output datasheet that
 * the base chain loads once, during construction, through CreateDatasheet.
 */
namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterOutput.Internal
{
    using NationalInstruments.DAQmx.Datasheet.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;
    using System.Collections.Generic;

    internal sealed class Device
        : DAQmxDevice<ICounterOutputDatasheet>,
          ICounterOutputDevice
    {
        public Device(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
            : base(deviceManager, physicalChannelName, deviceInfo)
        {
        }
        #region Props
        public IEnumerable<string> PhysicalChannels
        {
            // Channel names get the device name as a prefix without a leading slash, so "ctr0" on
            // "Dev1" becomes "Dev1/ctr0". The result is a lazy query that is rebuilt on each
            // enumeration.
            get { return FormatChannels(this.Datasheet.PhysicalChannels); }
        }

        public uint MaximumSize { get { return this.Datasheet.MaximumSize; } }

        public int MaximumTimebase { get { return this.Datasheet.MaximumTimebase; } }

        #endregion
        /// <summary>
        /// This is called during base construction, so it must not depend on state that derived
        /// constructors set.
        /// </summary>
        protected override ICounterOutputDatasheet CreateDatasheet(HardwareIdentifier identifier)
        {
            return this.DatasheetFactory.CreateCounterOutputDatasheet(identifier);
        }
    }
}
