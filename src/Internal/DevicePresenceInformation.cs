namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Represents an immutable object that defines the presence information associated with
    /// a device.
    /// </summary>
    internal class DevicePresenceInformation : IDevicePresenceInformation
    {
        /// <summary>
        /// Initializes an instance of the <see cref="DevicePresenceInformation"/> class.
        /// </summary>
        /// <param name="isOffline">Specifies whether the device is offline during a reservation.</param>
        /// <param name="productIdentifier">
        /// A number that is uniquely associated with the hardware of a device.
        /// </param>
        public DevicePresenceInformation(bool isOffline, ulong productIdentifier)
        {
            // Both values are fixed here, since the properties are getter-only and the object
            // cannot change after construction.
            IsOffline = isOffline;
            ProductIdentifier = productIdentifier;
        }

        /// <summary>
        /// Gets the default device presence information object.
        /// </summary>
        public static IDevicePresenceInformation DefaultPresenceInfo
        {
            // Each read builds a new object, so callers never share one instance; the default
            // reports the device online with product identifier zero.
            get
            {
                return new DevicePresenceInformation(false, 0);
            }
        }

        /// <summary>
        /// Gets whether the device associated with this presence information is offline.
        /// </summary>
        public bool IsOffline { get; }

        /// <summary>
        /// Gets the product identifier of the device associated with this presence information.
        /// </summary>
        public ulong ProductIdentifier { get; }
    }
}
