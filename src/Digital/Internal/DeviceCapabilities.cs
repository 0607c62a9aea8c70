/*
 * Base class for digital-input and digital-output device capabilities. Its only change to
 * BaseDeviceCapabilities is a sealed, empty UpdateDeviceCapabilities, so neither subclass
 * refreshes anything at that step.
 */
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Digital.Internal
{
    internal abstract class DeviceCapabilities :
        BaseDeviceCapabilities,
        NationalInstruments.InstrumentFramework.Digital.IDeviceCapabilities,
        IDeviceCapabilities
    {
        #region constructors

        protected DeviceCapabilities(
            IDeviceManager deviceManager,
            IDeviceCreationInformation deviceCreationInformation,
            IDAQmxDatasheetFactory datasheetFactory)
            : base(deviceManager, deviceCreationInformation, datasheetFactory)
        { }

        #endregion constructors

        #region methods

        protected sealed override void UpdateDeviceCapabilities()
        {
        }

        #endregion methods
    }
}
