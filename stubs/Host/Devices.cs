// Stand-in for the measurement host program's device model (NationalInstruments.InstrumentFramework):
// device, source and creation information, and the host's plain device manager over the simulated devices.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Simulated;
using NationalInstruments.InstrumentFramework.DAQmx.Plugin;

namespace NationalInstruments.InstrumentFramework
{
    public enum DevicePresence
    {
        Present,
        NotPresent
    }

    public enum DeviceType
    {
        Device,
        ChassisOccupyingAnyModule
    }

    public interface IHelpSource
    {
    }

    public class HelpSource : IHelpSource
    {
        public string Identifier { get; private set; }

        public void UpdateIdentifier(string identifier)
        {
            Identifier = identifier;
        }
    }

    public interface IKeyedEnumValueInformation
    {
        string Key { get; }
    }

    /// <summary>
    /// The host's keys of the functions a source offers: the enum member's name.
    /// </summary>
    public static partial class UIInformationProvider
    {
        private sealed class KeyedEnumValueInformation : IKeyedEnumValueInformation
        {
            public KeyedEnumValueInformation(string key)
            {
                Key = key;
            }

            public string Key { get; }
        }
    }

    public sealed class SourceIdentificationInformation
    {
        public SourceIdentificationInformation(string source, ulong productIdentifier)
        {
            Source = source;
            ProductIdentifier = productIdentifier;
        }

        public string Source { get; }

        public ulong ProductIdentifier { get; }
    }

    public interface IDeviceCapabilities
    {
        string DeviceName { get; }

        string SerialNumber { get; }

        string ProductName { get; }

        ulong ProductIdentifier { get; }

        bool IsSimulated { get; }

        BusType BusType { get; }

        IEnumerable<string> Sources { get; }

        string DefaultSource { get; }

        bool IsDeviceSupported { get; }

        ISourceCapabilities CapabilitiesForSource(string source);

        ISourceCapabilities CapabilitiesForSource(SourceIdentificationInformation sourceIdentificationInformation);

        bool IsDeviceCompatible(string otherDevice);

        bool CanExpandAcrossChassis(IDeviceInformation otherDeviceInformation);

        IHelpSource GetPinoutHelpSourceForChannelSource(string source);

        IHelpSource GetPinoutHelpSourceForChannelSource(SourceIdentificationInformation sourceIdentificationInformation);

        void GetModelNamesForSource(string source, out string deviceModelName, out string accessoryModelName);

        void GetModelNamesForSource(SourceIdentificationInformation sourceIdentificationInformation, out string deviceModelName, out string accessoryModelName);

        bool SupportsMultipleChannels(string source);

        bool SupportsMultipleChannels(SourceIdentificationInformation sourceIdentificationInformation);
    }

    public interface ISourceCapabilities
    {
        string Source { get; }

        string DeviceName { get; }

        uint SlotNumber { get; }

        IEnumerable<string> SupportedFunctions { get; }
    }

    public interface IDeviceCreationInformation
    {
        string DeviceName { get; }

        DevicePresence DevicePresence { get; }

        ulong ProductIdentifier { get; }

        string SerialNumber { get; }

        bool IsSimulated { get; }

        string ChassisOrParentName { get; }

        ulong ChassisOrParentSlot { get; }

        ulong ChassisNumber { get; }

        DeviceType DeviceType { get; }

        IHelpSource HelpSource { get; }
    }

    /// <summary>
    /// What the host knows of a device when it asks for its capabilities.
    /// </summary>
    public sealed class DeviceCreationInformation : IDeviceCreationInformation
    {
        public string DeviceName { get; set; }

        public DevicePresence DevicePresence { get; set; }

        public ulong ProductIdentifier { get; set; }

        public string SerialNumber { get; set; }

        public bool IsSimulated { get; set; }

        public string ChassisOrParentName { get; set; }

        public ulong ChassisOrParentSlot { get; set; }

        public ulong ChassisNumber { get; set; }

        public DeviceType DeviceType { get; set; }

        public IHelpSource HelpSource { get; set; } = new HelpSource();
    }

    public interface IDeviceInformation
    {
        string Name { get; }

        ulong ChassisNumber { get; }

        string ChassisOrParentName { get; }

        ulong ChassisOrParentSlot { get; }

        ulong ProductIdentifier { get; }

        IDeviceCapabilities DeviceCapabilities { get; }

        BusType CompatibleBusType { get; }
    }

    public sealed class DeviceInformation : IDeviceInformation
    {
        public string Name { get; set; }

        public ulong ChassisNumber { get; set; }

        public string ChassisOrParentName { get; set; } = string.Empty;

        public ulong ChassisOrParentSlot { get; set; }

        public ulong ProductIdentifier { get; set; }

        public IDeviceCapabilities DeviceCapabilities { get; set; }

        public BusType CompatibleBusType { get; set; }
    }

    public sealed class DeviceIdentificationInformation
    {
        public DeviceIdentificationInformation(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [Flags]
    public enum ExpandableChassisType
    {
        None = 0,
        CompactDaq = 1
    }

    public sealed class ExpandableChassisInfo
    {
        public ExpandableChassisInfo(ExpandableChassisType type, string group)
        {
            Type = type;
            Group = group;
        }

        public ExpandableChassisType Type { get; }

        public string Group { get; }
    }

    public interface IDeviceManager
    {
        IEnumerable<string> Devices { get; }

        IEnumerable<DeviceIdentificationInformation> DeviceIdentificationInformations { get; }

        bool TryGetDeviceInformation(string deviceName, out IDeviceInformation deviceInformation);

        bool TryGetDeviceInformation(DeviceIdentificationInformation identification, out IDeviceInformation deviceInformation);

        IDeviceInformation GetDeviceInformation(Func<IDeviceInformation, bool> predicate, DeviceType deviceType);

        IDeviceCapabilities GetDeviceCapabilitiesForSource(string source);

        void GetModelNamesForSource(string source, out string deviceModelName, out string accessoryModelName);

        ExpandableChassisInfo ExpandableChassisInfo(string chassisName);
    }

    /// <summary>
    /// The host's plain device manager: one entry per device of the simulated driver.
    /// </summary>
    public sealed class DeviceManager : IDeviceManager
    {
        private readonly List<DeviceInformation> devices = new List<DeviceInformation>();

        public DeviceManager()
        {
            SimulatedDriver.GetSystemDevices(out string names);
            foreach (var name in names.Split(',').Select(n => n.Trim()).Where(n => n.Length > 0))
            {
                SimulatedDriver.GetDeviceProperty(name, "ProductNum", out uint productNumber);
                SimulatedDriver.GetDeviceProperty(name, "BusType", out string bus);
                string chassis = string.Empty;
                uint slot = 0;
                if (SimulatedDriver.GetDeviceProperty(name, "CompactDAQChassisDevName", out string chassisName) == 0)
                {
                    chassis = chassisName;
                    SimulatedDriver.GetDeviceProperty(name, "CompactDAQSlotNum", out slot);
                }

                devices.Add(new DeviceInformation
                {
                    Name = name,
                    ProductIdentifier = productNumber,
                    ChassisOrParentName = chassis,
                    ChassisOrParentSlot = slot,
                    CompatibleBusType = Enum.TryParse(bus, true, out BusType busType) ? busType : BusType.Unknown
                });
            }
        }

        public IEnumerable<string> Devices => devices.Select(d => d.Name);

        public IEnumerable<DeviceIdentificationInformation> DeviceIdentificationInformations => devices.Select(d => new DeviceIdentificationInformation(d.Name));

        public bool TryGetDeviceInformation(string deviceName, out IDeviceInformation deviceInformation)
        {
            deviceInformation = devices.FirstOrDefault(d => string.Equals(d.Name, deviceName, StringComparison.OrdinalIgnoreCase));
            return deviceInformation != null;
        }

        public bool TryGetDeviceInformation(DeviceIdentificationInformation identification, out IDeviceInformation deviceInformation)
        {
            return TryGetDeviceInformation(identification.Name, out deviceInformation);
        }

        public IDeviceInformation GetDeviceInformation(Func<IDeviceInformation, bool> predicate, DeviceType deviceType)
        {
            return devices.FirstOrDefault(predicate);
        }

        public IDeviceCapabilities GetDeviceCapabilitiesForSource(string source)
        {
            return TryGetDeviceInformation(source.TrimStart('/').Split('/')[0], out var device) ? device.DeviceCapabilities : null;
        }

        public void GetModelNamesForSource(string source, out string deviceModelName, out string accessoryModelName)
        {
            var device = source.TrimStart('/').Split('/')[0];
            SimulatedDriver.GetDeviceProperty(device, "ProductType", out deviceModelName);
            accessoryModelName = string.Empty;
        }

        public ExpandableChassisInfo ExpandableChassisInfo(string chassisName)
        {
            return new ExpandableChassisInfo(
                string.IsNullOrEmpty(chassisName) ? ExpandableChassisType.None : ExpandableChassisType.CompactDaq,
                chassisName ?? string.Empty);
        }
    }
}

namespace NationalInstruments.InstrumentFramework.DAQmx.Plugin
{
    /// <summary>
    /// The host's bus kinds of a device. Spellings met in the plug-in for one bus share a value.
    /// </summary>
    public enum BusType
    {
        None = 0,
        Unknown = 1,
        Usb = 2,
        USB = Usb,
        Pci = 3,
        Pxi = 4,
        Pcie = 5,
        Pxie = 6,
        cDaq = 7,
        CompactDAQ = cDaq,
        TCPIP = 8,
        SCC = 9,
        SCXI = 10,
        PCCard = 11,
        NIDAQmxHwBus_Network = 12,
        NIDAQmxHwBus_Simulated = 13,
        CompactVision = 14,
        CompactRIO = 15
    }
}
