// Stand-in for the DAQ driver (native library) and its devices: a simulated driver over the devices in stubs/SimulatedDevices.json.
using System.Collections.Generic;

namespace NationalInstruments.DAQmx.Simulated
{
    /// <summary>
    /// Status codes of the simulated driver: 0 success, negative errors, positive warnings.
    /// </summary>
    public static class DriverStatus
    {
        public const int Success = 0;

        // Fixed codes the callers check.
        public const int InvalidPropertyValue = -200077;
        public const int SamplesNotYetAcquired = -200284;
        public const int UnknownScale = -200409;
        public const int PropertyNotApplicable = -200452;

        // Codes of this simulated driver.
        public const int UnknownDevice = -209800;
        /// <summary>
        /// The DAQmx driver reports these faults under its own codes, such as -200170 for a
        /// physical channel that does not exist on the device. A caller that compares against the
        /// real codes will not match these.
        /// </summary>
        public const int PhysicalChannelNotFound = -209801;
        public const int ChannelNotInTask = -209802;
        public const int DuplicateTaskName = -209803;
        public const int DuplicateChannelName = -209804;
        /// <summary>
        /// The DAQmx driver gives the same message for an invalid task under code -200088, not this
        /// one.
        /// </summary>
        public const int InvalidTaskHandle = -209805;
        public const int NotCompactDaqModule = -209807;
        public const int NoChannelsInTask = -209808;
        public const int InvalidTaskAction = -209809;
        public const int NoChannelsOfKind = -209810;
        public const int BufferTooSmall = -209811;
        public const int InvalidChannelKind = -209812;
        public const int ReadOnlyProperty = -209813;
        public const int InvalidSampleCount = -209814;

        // Warnings.
        public const int UndrivenLineReadLow = 209800;
        public const int ValueCoerced = 209801;

        private static readonly Dictionary<int, string> Messages = new Dictionary<int, string>
        {
            { Success, "No error." },
            { InvalidPropertyValue, "Requested value is not a supported value for this property." },
            { SamplesNotYetAcquired, "Some or all of the samples requested have not yet been acquired." },
            { PropertyNotApplicable, "Specified property is not supported by the device or is not applicable to the task." },
            { UnknownDevice, "Device identifier is invalid: the device does not exist in the system." },
            { PhysicalChannelNotFound, "Physical channel specified does not exist on this device or is not of the requested kind." },
            { ChannelNotInTask, "Specified channel cannot be found in the task." },
            { DuplicateTaskName, "A task with the specified name already exists." },
            { DuplicateChannelName, "A channel with the specified name already exists in the task." },
            { InvalidTaskHandle, "Task specified is invalid or does not exist." },
            { UnknownScale, "The custom scale named for the channel has not been created." },
            { NotCompactDaqModule, "The device is not a CompactDAQ module." },
            { NoChannelsInTask, "The task contains no channels." },
            { InvalidTaskAction, "Requested task action is not supported." },
            { NoChannelsOfKind, "The task contains no channels of the kind required by this read or write." },
            { BufferTooSmall, "The data array is too small for the requested number of samples and channels." },
            { InvalidChannelKind, "Channel kind is not supported." },
            { ReadOnlyProperty, "Specified property is read-only." },
            { InvalidSampleCount, "Number of samples per channel is invalid." },
            { UndrivenLineReadLow, "One or more digital lines are not driven by any output and were read as low." },
            { ValueCoerced, "Requested value was coerced to the nearest value the device supports." },
        };

        /// <summary>English message for a status code (generic text for unknown codes).</summary>
        public static string Message(int code)
        {
            if (Messages.TryGetValue(code, out string message))
            {
                return message;
            }

            return code < 0 ? "Unknown error (" + code + ")." : "Unknown warning (" + code + ").";
        }
    }
}
