/*
 * Immutable description of a DAQmx device: offline flag, product identifier and datasheet factory.
 * Equality compares the two values and requires the very same factory instance.
 * CreateModifiedClone builds a new instance and keeps each current value whose argument is null.
 */
using System;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Holds DAQmx driver for a given device.
    /// </summary>
    internal class DAQmxDeviceInformation : IDAQmxDeviceInformation, IEquatable<IDAQmxDeviceInformation>
    {
        public DAQmxDeviceInformation(bool isOffline, ulong productIdentifier, IDAQmxDatasheetFactory datasheetFactory)
        {
            IsOffline = isOffline;
            ProductIdentifier = productIdentifier;
            DatasheetFactory = datasheetFactory;
        }

        public bool IsOffline { get; }

        public ulong ProductIdentifier { get; }

        public IDAQmxDatasheetFactory DatasheetFactory { get; }

        public bool Equals(IDAQmxDeviceInformation other)
        {
            return IsOffline == other.IsOffline
                && ProductIdentifier == other.ProductIdentifier
                && ReferenceEquals(DatasheetFactory, other.DatasheetFactory);
        }

        /// <summary>
        /// Because null means keep, a clone cannot clear the datasheet factory to null.
        /// </summary>
        public IDAQmxDeviceInformation CreateModifiedClone(bool? isOffline = null, ulong? productIdentifier = null, IDAQmxDatasheetFactory datasheetFactory = null)
        {
            return new DAQmxDeviceInformation(isOffline ?? IsOffline, productIdentifier ?? ProductIdentifier, datasheetFactory ?? DatasheetFactory);
        }

        /// <summary>
        /// Shared default: online, product identifier zero and no datasheet factory.
        /// </summary>
        public static IDAQmxDeviceInformation DefaultDAQmxDeviceInfo { get; } = new DAQmxDeviceInformation(false, 0UL, null);
    }
}
