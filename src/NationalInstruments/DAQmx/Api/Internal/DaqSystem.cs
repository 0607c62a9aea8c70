/*
 * Reads system-wide and per-device properties and error texts from the simulated driver; none of
 * these calls is tied to a task. Each device query pairs the device name with a fixed property
 * name string and a typed out value, so adding a property means another such wrapper.
 */
using NationalInstruments.DAQmx.Simulated;

namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// Driver calls that concern no task: devices and error texts. Each passes its status to
    /// DaqException.ThrowOnError.
    /// </summary>
    internal static partial class DaqSystem
    {
        /// <summary>
        /// All device names come back in a single string, and splitting it is left to the caller.
        /// </summary>
        public static void GetSysDevNames(out string data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetSystemDevices(out data), logger);

        public static void GetDevSerialNum(string device, out uint data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetDeviceProperty(device, "SerialNum", out data), logger);

        public static void GetDevProductType(string device, out string data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetDeviceProperty(device, "ProductType", out data), logger);

        public static void GetDevProductNum(string device, out uint data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetDeviceProperty(device, "ProductNum", out data), logger);

        /// <summary>
        /// Category and bus type come back as enums; the serial and product numbers come back as
        /// uint.
        /// </summary>
        public static void GetDevProductCategory(string device, out ProductCategory data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetDeviceProperty(device, "ProductCategory", out data), logger);

        /// <summary>
        /// The simulated flag is returned as an int, not a bool.
        /// </summary>
        public static void GetDevIsSimulated(string device, out int data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetDeviceProperty(device, "IsSimulated", out data), logger);

        /// <summary>
        /// The two CompactDAQ and two PXI properties are each a separate driver call with its own
        /// status, so reading a slot and a chassis value takes two calls.
        /// </summary>
        public static void GetDevCompactDAQSlotNum(string device, out uint data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetDeviceProperty(device, "CompactDAQSlotNum", out data), logger);

        public static void GetDevCompactDAQChassisDevName(string device, out string data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetDeviceProperty(device, "CompactDAQChassisDevName", out data), logger);

        public static void GetDevPXIChassisNum(string device, out uint data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetDeviceProperty(device, "PXIChassisNum", out data), logger);

        public static void GetDevPXISlotNum(string device, out uint data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetDeviceProperty(device, "PXISlotNum", out data), logger);

        public static void GetDevBusType(string device, out BusType data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetDeviceProperty(device, "BusType", out data), logger);

        public static void InternalGetLocalizedErrorString(Language language, int errorCode, out string data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetErrorString(errorCode, out data), logger);

        /// <summary>
        /// The only input the driver call takes from the arguments is whether language equals
        /// Language.Raw.
        /// </summary>
        public static void InternalGetLastErrorDescription(ADE ade, Language language, out string data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetExtendedErrorInfo(language == Language.Raw, out data), logger);
    }
}
