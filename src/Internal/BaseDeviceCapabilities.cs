using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DAQmx.Internal;

using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Provides common implementation of the IDeviceCapabilities interface.
    /// </summary>
    [DebuggerDisplay("{DeviceName} ({ProductName})")]
    internal abstract partial class BaseDeviceCapabilities : IDeviceCapabilities
    {
        private readonly IDeviceManager deviceManager;
        private readonly IHelpSource helpSource;
        private readonly UInt32 productCategory;
        private readonly Lazy<BusType> busType;
        private readonly DeviceType deviceType;

        private string deviceName;
        private bool isSimulated;
        private string productName;
        private IEnumerable<string> sources;
        /// <summary>
        /// Devices on these buses are reported as unsupported by IsDeviceSupported.
        /// </summary>
        private readonly IEnumerable<BusType> unsupportedBusTypes = new List<BusType>()
            {                            
                BusType.None,
                BusType.NIDAQmxHwBus_Network
            };
        /// <summary>
        /// Placeholder values kept only when the matching query or creation information does not
        /// replace them, for example a slot on a bus with no chassis.
        /// </summary>
        private string serialNumber = "NATI S/N";
        private UInt32 productIdentifier = 0xFFFFF002;
        private string chassisOrParentName = "NATI Rent";
        private UInt32 chassisNumber = 0xFFFFF000;
        private UInt32 chassisOrParentSlot = 0xFFFFF001;
        #region Protected Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseDeviceCapabilities"/> class.
        /// </summary>
        /// <param name="deviceManager">The device manager owning the device.</param>
        /// <param name="deviceCreationInformation">The information used to create the device.</param>
        /// <param name="datasheetFactory">The factory providing the device datasheets.</param>
        protected BaseDeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation, IDAQmxDatasheetFactory datasheetFactory)
        {
            // Device information is built first; it is marked as not present from the creation
            // information.
            DAQmxDeviceInformation = new DAQmxDeviceInformation(deviceCreationInformation.DevicePresence == DevicePresence.NotPresent, deviceCreationInformation.ProductIdentifier, datasheetFactory);
            
            // Prefer the name as reported by the driver, since names are compared without regard to case
            // and the stored name must keep the driver's casing.
            string nameFromDriver = string.Empty;
            try
            {
                string systemDevicesAsString;
                DaqSystem.GetSysDevNames(out systemDevicesAsString, DaqException.NullLogger);
                // First throws when the driver lists no matching device, which the catch below
                // turns into a fallback for absent devices.
                nameFromDriver =
                    DAQmxUtility.StringToList(systemDevicesAsString).First(
                        x => x.Equals(deviceCreationInformation.DeviceName, StringComparison.OrdinalIgnoreCase));
            }
            catch
            {
                // A device that should be present but cannot be found is an error, so the
                // exception is rethrown.
                if (DevicePresence.NotPresent != deviceCreationInformation.DevicePresence)
                {
                    // Only a device that is not present may be missing from the driver.
                    throw;
                } 
            }
            // When the driver did not give a name, the name from the creation information is kept.
            this.deviceName = nameFromDriver.Equals(String.Empty) ? deviceCreationInformation.DeviceName : nameFromDriver;

            helpSource = deviceCreationInformation.HelpSource;

            deviceType = deviceCreationInformation.DeviceType;
            this.deviceManager = deviceManager;
            
            if (deviceCreationInformation.DevicePresence != DevicePresence.NotPresent)
            {
                UInt32 serialNum;
                DaqSystem.GetDevSerialNum(DeviceName, out serialNum, DaqException.NullLogger);
                // The driver serial number is formatted as 8 uppercase hex digits, for example
                // 0x1A2B3C gives "001A2B3C".
                this.serialNumber = string.Format("{0:X8}", serialNum);
                
                DaqSystem.GetDevProductType(this.DeviceName, out this.productName, DaqException.NullLogger);
                DaqSystem.GetDevProductNum(DeviceName, out productIdentifier, DaqException.NullLogger);
                ProductCategory productCategory;
                DaqSystem.GetDevProductCategory(this.DeviceName, out productCategory, DaqException.NullLogger);
                this.productCategory = (uint)productCategory;
                int isSimulated;
                DaqSystem.GetDevIsSimulated(DeviceName, out isSimulated, DaqException.NullLogger);
                this.isSimulated = isSimulated != 0;

                // The bus type is resolved lazily, but the BusType checks just below evaluate it
                // at once for present devices.
                busType = new Lazy<BusType>(() => DAQmxUtility.GetBusTypeForDevice(DeviceName, DaqException.NullLogger));

                if (BusType == BusType.CompactDAQ)
                {
                    chassisOrParentName = DAQmxUtility.GetChassisNameForDevice(DeviceName, DaqException.NullLogger);
                    DaqSystem.GetDevCompactDAQSlotNum(DeviceName, out chassisOrParentSlot, DaqException.NullLogger);
                }
                else if (BusType == BusType.Pxi || BusType == BusType.Pxie)
                {
                    DaqSystem.GetDevPXIChassisNum(DeviceName, out chassisNumber, DaqException.NullLogger);
                    // The chassis name is built from the chassis number, for example chassis 1
                    // gives "PXI1".
                    chassisOrParentName = String.Format("PXI{0}", chassisNumber);
                    DaqSystem.GetDevPXISlotNum(DeviceName, out chassisOrParentSlot, DaqException.NullLogger);
                }
            }
            else
            {
                // A device that is not present cannot be queried, so every value comes from the
                // saved creation information.
                this.serialNumber = deviceCreationInformation.SerialNumber;
                this.productCategory = (uint)NationalInstruments.DAQmx.Api.Internal.ProductCategory.Unknown;
                this.productIdentifier = (uint)deviceCreationInformation.ProductIdentifier;
                this.isSimulated = deviceCreationInformation.IsSimulated;
                // An absent device gets its bus from the datasheets, resolved on first use.
                busType = new Lazy<BusType>(() => this.GetBusTypeFromDatasheets());
                chassisOrParentName = deviceCreationInformation.ChassisOrParentName;
                chassisOrParentSlot = (uint)deviceCreationInformation.ChassisOrParentSlot;
                chassisNumber = (uint)deviceCreationInformation.ChassisNumber;
            }
        }
        #endregion
        #region IDeviceCapabilities Members

        /// <summary>
        /// Gets the device name.
        /// </summary>
        public string DeviceName
        {
            get { return deviceName; }
        }
        
        /// <summary>
        /// Gets the device serial number i.e. Hardware ID
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }
        }

        /// <summary>
        /// Gets the product name.
        /// </summary>
        public string ProductName
        {
            get
            {
                // If we have found the cached value do not call into the driver again.
                if (this.productName == null)
                {
                    this.productName = GetProductNameFromDatasheets();
                }
                return this.productName;
            }
        }

        /// <summary>
        /// Gets the product identifier for this device.
        /// </summary>
        public UInt64 ProductIdentifier
        {
            get { return productIdentifier; }
        }

        /// <summary>
        /// Gets whether the device is simulated.
        /// </summary>
        public bool IsSimulated
        {
            get { return isSimulated; }
        }

        /// <summary>
        /// Gets the device bus.
        /// </summary>
        public BusType BusType
        {
            get { return busType.Value; }
        }

        /// <summary>
        /// Gets the chassis/parent name.
        /// </summary>
        public string ChassisOrParentName
        {
            get { return chassisOrParentName; }
        }

        /// <summary>
        /// Gets the chassis number.
        /// </summary>
        public UInt64 ChassisNumber
        {
            get { return chassisNumber; }
        }

        /// <summary>
        /// Gets the chassis/parent slot.
        /// </summary>
        public UInt64 ChassisOrParentSlot
        {
            get { return chassisOrParentSlot; }
        }        

        /// <summary>
        /// Gets an enumerable of source names for the device capabilities.
        /// </summary>
        public IEnumerable<String> Sources
        {
            get
            {
                // Sources are built once and cached; UpdateName rebuilds them.
                if (sources == null)
                {
                    sources = GetSources();
                }
               
                return sources;
            }
        }

        /// <summary>
        /// Gets information about the source identification information used by this device.
        /// </summary>
        public IEnumerable<SourceIdentificationInformation> SourceIdentificationInformations
        {
            get
            {
                // A new list is built on every read, pairing each source with the product
                // identifier.
                var sourceInformations = new List<SourceIdentificationInformation>();

                foreach (var source in this.Sources)
                {
                    var information = new SourceIdentificationInformation(source, this.ProductIdentifier);
                    sourceInformations.Add(information);
                }

                return sourceInformations;
            }
        }

        /// <summary>
        /// Gets the product category for this device.
        /// </summary>
        public UInt64 ProductCategory
        {
            get { return productCategory; }
        }

        /// <summary>
        /// Gets the device type.
        /// </summary>
        public DeviceType DeviceType
        {
            get { return deviceType; }
        }

        /// <summary>
        /// Gets a reference to the device manager
        /// </summary>
        public IDeviceManager DeviceManager
        {
            get { return deviceManager; }
        }

        /// <summary>
        /// Gets whether this device is compatible
        /// </summary>
        public bool IsDeviceSupported
        {
            // Reading this resolves the lazy bus type.
            get { return !this.unsupportedBusTypes.Contains(BusType); }
        }

        /// <summary>
        /// Gets whether the device is in use.
        /// </summary>
        public bool IsDeviceInUse
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the default source for the device capabilities.
        /// </summary>
        public string DefaultSource
        {
            // Gives an empty string, not null, when the device has no sources.
            get { return Sources.FirstOrDefault() ?? string.Empty; }
        }
        #endregion

        #region Protected Members

        /// <summary>
        /// Gets the DAQmx device information for this device.
        /// </summary>
        protected IDAQmxDeviceInformation DAQmxDeviceInformation { get; private set; }

        /// <summary>
        /// Gets sources supported by this device.
        /// </summary>
        protected abstract IEnumerable<String> GetSources();

        /// <summary>
        /// Gets a reference to the datasheet factory.
        /// </summary>
        protected IDatasheetFactory DatasheetFactory
        {
            get { return DAQmxDeviceInformation.DatasheetFactory; }
        }

        /// <summary>
        /// Update cached device capabilities info.
        /// </summary>
        protected abstract void UpdateDeviceCapabilities();

        /// <summary>
        /// Determines whether the specified device is a bank device by checking if it supports patterns.
        /// </summary>
        /// <returns>true if the device is a bank device based on its pattern; false otherwise.</returns>
        protected abstract bool IsBankDevice();

        /// <summary>
        /// Gets the product name from datasheet files.
        /// </summary>
        /// <returns>The product name.</returns>
        protected abstract string GetProductNameFromDatasheets();

        /// <summary>
        /// Gets the bus type for this device.
        /// </summary>
        /// <returns>The bus type.</returns>
        protected abstract BusType GetBusTypeFromDatasheets();
        #endregion

        #region IDriverDeviceCapabilities Members

        public bool CanExpandAcrossChassis(IDeviceInformation otherDeviceInformation)
        {
            // Both chassis are looked up by name in the device manager.
            var thisChassis = this.deviceManager.ExpandableChassisInfo(this.ChassisOrParentName);
            var otherChassis = this.deviceManager.ExpandableChassisInfo(otherDeviceInformation.ChassisOrParentName);

            // some kind of expandable chassis between us, continue considering
            if ((thisChassis.Type & otherChassis.Type) != 0)
            {
                // make sure these chassis are actually the same chassis
                return thisChassis.Group.Equals(otherChassis.Group);
            }

            return false;
        }

        public IHelpSource GetPinoutHelpSourceForChannelSource(string source)
        {
            return this.helpSource;
        }

        /// <summary>
        /// Renaming changes the source names, so the sources are rebuilt before the capabilities
        /// are refreshed.
        /// </summary>
        public void UpdateName(string newName)
        {
            this.deviceName = newName;

            this.sources = this.GetSources();
            
            UpdateDeviceCapabilities();
        }

        public void UpdateChassisOrParentName(string newChassisOrParentName)
        {
            this.chassisOrParentName = newChassisOrParentName;
        }

        public void UpdateChassisNumber(UInt64 newNumber)
        {
            // The value is cut to 32 bits, so bits above that are lost.
            chassisNumber = (uint)newNumber;
        }
        #endregion

        #region IDeviceCapabilities Members

        /// <summary>
        /// Compatibility uses the device manager's record of both devices; if either is unknown the
        /// devices are not compatible.
        /// </summary>
        public bool IsDeviceCompatible(string otherDevice)
        {
            IDeviceInformation self;
            if (!this.deviceManager.TryGetDeviceInformation(this.DeviceName, out self))
                return false;
                                    
            IDeviceInformation target;
            if (!this.deviceManager.TryGetDeviceInformation(otherDevice, out target))
                return false;

            BusType dstBus = self.CompatibleBusType;
            BusType srcBus = target.CompatibleBusType;

            // If the device busses are not compatible, no reason to consider further.
            if (dstBus != srcBus)
                return false;

            try
            {
                if (dstBus == BusType.CompactDAQ)
                {
                    // If chassis do not match, check for a compatible expansion chassis.
                    if (false == ChassisOrParentName.Equals(target.ChassisOrParentName))
                    {
                        // Check if the chassis can connect bi-directionally.
                        return CanExpandAcrossChassis(target);
                    }
                    // source chassis matches target chassis.
                    return true;
                }
                // For CompactVision the chassis number must match.
                if (dstBus == BusType.CompactVision)
                {
                    // PXI chassis must match.
                    return ChassisNumber == target.ChassisNumber;
                }
                if (dstBus == BusType.USB)
                {
                    // If the bus is USB, just make sure we are still a USB device.
                    return (srcBus == BusType.USB);
                }
                // Two bank devices on the simulated bus are compatible when the target is also a
                // bank device of this type.
                if ((dstBus == BusType.NIDAQmxHwBus_Simulated) && IsBankDevice())
                {
                    // Assumes bank devices will always be on NIDAQmxHwBus_Simulated bus
                    var baseDeviceCapabilities = target.DeviceCapabilities as BaseDeviceCapabilities;
                    return (baseDeviceCapabilities != null) ? baseDeviceCapabilities.IsBankDevice() : false;
                }
            }
            catch (DaqException ex)
            {
                // Need since the users of this function haven't 
                // been converted to throw
                throw new InstrumentFrameworkException(ex.Message, ex);
            }

            // Same device names are compatible.
            return (DeviceName.Equals(otherDevice));
        }

        /// <inheritdoc />
        public virtual bool SupportsMultipleChannels(string source)
        {
            return true;
        }
        #endregion
        #region IDeviceCapabilities<ISourceCapabilities> Members

        public void GetModelNamesForSource(string source, out string deviceModelName, out string accessoryModelName)
        {
            this.DeviceManager.GetModelNamesForSource(source, out deviceModelName, out accessoryModelName);
        }

        public abstract ISourceCapabilities CapabilitiesForSource(string source);
        #endregion

        #region IDeviceCapabilities Members

        public ISourceCapabilities CapabilitiesForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return this.CapabilitiesForSource(sourceIdentificationInformation.Source);
        }

        public IHelpSource GetPinoutHelpSourceForChannelSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return this.helpSource;
        }

        public void GetModelNamesForSource(SourceIdentificationInformation sourceIdentificationInformation, out string deviceModelName, out string accessoryModelName)
        {
            this.deviceManager.GetModelNamesForSource(sourceIdentificationInformation.Source, out deviceModelName, out accessoryModelName);
        }

        public bool SupportsMultipleChannels(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return true;
        }
        #endregion
    }
}
