using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    internal abstract class BaseSourceCapabilities : ISourceCapabilities
    {
        private string deviceName;
        private string source;

        /// <summary>
        /// Gets the slot number of the source.
        /// </summary>
        public abstract uint SlotNumber { get; }

        public abstract IEnumerable<IKeyedEnumValueInformation> SupportedUIInformation { get; }

        /// <summary>
        /// UpdateSource runs first, so DeviceName is derived before the other members are set.
        /// </summary>
        protected BaseSourceCapabilities(IDeviceManager deviceManager, string source, IDAQmxDeviceInformation deviceInfo)
        {
            UpdateSource(source);
            DeviceManager = deviceManager;
            DAQmxDeviceInformation = deviceInfo;
        }

        /// <summary>
        /// Gets the name of the hardware device that the source resides on.
        /// </summary>
        public string DeviceName => deviceName;

        /// <summary>
        /// Gets the source.
        /// </summary>
        public string Source => source;

        /// <summary>
        /// Gets the list of the supported functions.
        /// </summary>
        public IEnumerable<string> SupportedFunctions => SupportedUIInformation.Select(e => e.Key);

        /// <summary>
        /// Gets a value indicating whether the session is active on the source.
        /// </summary>
        public bool IsSourceInUse => false;

        /// <inheritdoc />
        public IDAQmxDeviceInformation DAQmxDeviceInformation { get; }

        /// <summary>
        /// Gets the device manager to which the session belongs.
        /// </summary>
        protected IDeviceManager DeviceManager { get; }

        /// <summary>
        /// The datasheet factory for the underlying hardware.
        /// </summary>
        protected IDatasheetFactory DatasheetFactory => DAQmxDeviceInformation.DatasheetFactory;

        public void UpdateSource(string source)
        {
            // DeviceName is always recomputed from the physical name, so the two never drift
            // apart.
            deviceName = DAQmxUtility.GetDeviceFromPhysicalName(source);
            this.source = source;
        }
    }
}
