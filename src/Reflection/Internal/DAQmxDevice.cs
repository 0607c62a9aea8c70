namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal
{
    using NationalInstruments.DAQmx.Datasheet.Internal;

    /// <summary>
    /// An abstract base class for any device that has a static device class, i.e., an NI-DAQmx device.
    /// </summary>
    /// <typeparam name="TDatasheetType">The type of the datasheet.</typeparam>
    internal abstract class DAQmxDevice<TDatasheetType>
        : Device<TDatasheetType>
        where TDatasheetType : IDatasheet
    {
        /// <summary>
        /// Adds bank-device information, read from the datasheet, to the common device reflection.
        /// </summary>
        public DAQmxDevice(IDeviceManager deviceManager, string physicalChannelName, NationalInstruments.InstrumentFramework.DAQmx.Internal.IDAQmxDeviceInformation deviceInfo)
            : base(deviceManager, physicalChannelName, deviceInfo)
        {
        }

        #region Props
        #region Attributes
        public bool IsBankDevice { get { return this.Datasheet.IsBankDevice; } }
        #endregion
        #endregion
    }
}
