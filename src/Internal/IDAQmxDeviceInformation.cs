namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Presence information of a device together with the datasheets that describe it.
    /// </summary>
    internal interface IDAQmxDeviceInformation : IDevicePresenceInformation
    {
        /// <summary>
        /// Gets the factory of the datasheets for the device.
        /// </summary>
        IDAQmxDatasheetFactory DatasheetFactory { get; }

        /// <summary>
        /// Returns a copy in which every given value replaces the current one.
        /// </summary>
        IDAQmxDeviceInformation CreateModifiedClone(bool? isOffline = null, ulong? productIdentifier = null, IDAQmxDatasheetFactory datasheetFactory = null);
    }
}
