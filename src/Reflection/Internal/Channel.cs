/*
 * Base for reflection channels. It adds the device name, taken from the physical channel name, and
 * builds fully qualified terminal names from it.
 */
namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal
{
    using NationalInstruments.DAQmx.Datasheet.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Internal;
    using System.Collections.Generic;

    internal abstract class Channel<TDatasheetType>
        : BaseReflection<TDatasheetType>
        where TDatasheetType : IDatasheet
    {
        private const string TerminalFormatString = "/{0}{1}";

        protected Channel(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo)
            : base(deviceManager, physicalChannelName, deviceInfo)
        {
            // This is assigned after the base constructor, so it is still null while
            // CreateDatasheet runs.
            this.DeviceName = DAQmxUtility.GetDeviceFromPhysicalName(physicalChannelName);
        }

        public uint SlotNumber { get { return this.Datasheet.SlotNumber; } }

        public abstract IEnumerable<Units> SupportedUnits { get; }

        public abstract Units DefaultUnit { get; }

        protected string DeviceName { get; private set; }

        protected string QuantifiedTerminal(string terminal)
        {
            // Null or empty terminals give an empty string rather than a bare device path.
            if (string.IsNullOrEmpty(terminal))
            {
                return string.Empty;
            }

            // Adding the slash only when it is missing avoids a doubled slash. For example, "PFI0"
            // and "/PFI0" on device "Dev1" both give "/Dev1/PFI0".
            terminal = terminal.StartsWith("/") ? terminal : "/" + terminal;
            return string.Format(TerminalFormatString, this.DeviceName, terminal);
        }
    }
}
