namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Defines the presence information associated with a device.
    /// </summary>
    internal interface IDevicePresenceInformation
    {
        /// <summary>
        /// Gets whether the device associated with this information is offline.
        /// </summary>
        bool IsOffline { get; }

        /// <summary>
        /// Gets the product identifier of the device associated with this information.
        /// </summary>
        ulong ProductIdentifier { get; }
    }
}
