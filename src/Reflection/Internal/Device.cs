namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal
{
    using NationalInstruments.DAQmx.Datasheet.Internal;
    using System.Collections.Generic;
    using System.Linq;
    using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;

    /// <summary>
    /// Base for reflection devices. It exposes datasheet values and maps the driver's bus type to
    /// the plugin BusType. It also prefixes channel names with the device name taken from the
    /// physical channel name.
    /// </summary>
    internal abstract class Device<TDatasheetType>
        : BaseReflection<TDatasheetType>
        where TDatasheetType : IDatasheet
    {
        protected Device(IDeviceManager deviceManager, string physicalChannelName, NationalInstruments.InstrumentFramework.DAQmx.Internal.IDAQmxDeviceInformation deviceInfo)
            : base(deviceManager, physicalChannelName, deviceInfo)
        {
            // This is assigned after the base constructor, so it is still null while
            // CreateDatasheet runs.
            this.DeviceName = InstrumentFramework.DAQmx.Internal.DAQmxUtility.GetDeviceFromPhysicalName(physicalChannelName);
        }

        #region Props

        public uint SlotNumber { get { return this.Datasheet.SlotNumber; } }

        /// <summary>
        /// This is the product name from the datasheet, not the protected DeviceName property
        /// below.
        /// </summary>
        public string ProductName { get { return this.Datasheet.DeviceName; } }

        public BusType BusType
        {
            get
            {
                var busType = this.Datasheet.BusType;
                // A bus type the converter does not know maps to default(BusType) instead of
                // throwing.
                return InstrumentFramework.DAQmx.Internal.DAQmxUtility.BusTypeConverter.ContainsDriverValue(busType)
                    ? InstrumentFramework.DAQmx.Internal.DAQmxUtility.BusTypeConverter.ConvertValueFromDriver(busType)
                    : default(BusType);
            }
        }

        protected string DeviceName { get; private set; }

        protected IEnumerable<string> FormatChannels(IEnumerable<string> channels)
        {
            // The query is lazy, so the format runs, and DeviceName is read, each time the result
            // is enumerated.
            return channels.Select(value => string.Format("{0}/{1}", this.DeviceName, value));
        }
        #endregion
    }
}
