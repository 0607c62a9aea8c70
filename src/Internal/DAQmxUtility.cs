/*
 * Gathers static helpers the DAQmx driver code shares. They parse the comma-separated lists the
 * driver returns, split physical channel names into device and channel parts, and turn flat
 * min/max arrays into unit-aware ranges. They also pull the DAQmx task JSON and its channel array
 * out of an instrument configuration, query bus type, chassis and filter settings, and build
 * datasheets. Several helpers call the DAQmx task or system, and only some catch DaqException; the
 * others let it propagate to the caller.
 */
using Newtonsoft.Json.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    internal static class DAQmxUtility
    {
        public const string UnlocalizedDriverName = "DAQmx";

        /// <summary>
        /// Whitespace around each item is trimmed, and empty items are kept: "Dev1/ai0, Dev1/ai1"
        /// gives ["Dev1/ai0","Dev1/ai1"], while "a,,b" gives ["a","","b"]. Null or empty input
        /// gives an empty list.
        /// </summary>
        public static List<string> StringToList(string commaDelimitedString)
        {
            if (string.IsNullOrEmpty(commaDelimitedString))
            {
                return new List<string>();
            }

            return commaDelimitedString.Split(',').Select(name => name.Trim()).ToList();
        }

        /// <summary>
        /// The array is converted in place and the same array is returned. When toUnits is None it
        /// is replaced by defaultUnit through the ref parameter, so the caller learns which units
        /// the values are now in.
        /// </summary>
        public static double[] ConvertRanges(this double[] ranges, Units defaultUnit, ref Units toUnits, UnitConverterDelegate converter)
        {
            if (toUnits == Units.None)
                toUnits = defaultUnit;
            for (int i = 0; i < ranges.Length; i++)
                ranges[i] = converter(defaultUnit, toUnits, ranges[i]);
            return ranges;
        }

        public static List<IRange> CreateDoubleRanges(this double[] ranges, Units defaultUnit, Units toUnits, UnitConverterDelegate converter)
        {
            // The ConvertRanges call may change toUnits from None to defaultUnit, and the metric
            // units built on the next line use that updated value.
            ranges = ConvertRanges(ranges, defaultUnit, ref toUnits, converter);
            return CreateDoubleRanges(ranges, UnitsFactory.CreateMetricUnits(toUnits));
        }

        /// <summary>
        /// The array must hold min/max pairs in order: {-10, 10, -5, 5} gives the ranges -10..10
        /// and -5..5. With an odd length, the read of the last pair's maximum runs past the end and
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static List<IRange> CreateDoubleRanges(this double[] rangesArray, IUnits units)
        {
            var returnRanges = new List<IRange>();
            int rangesLength = rangesArray.Length;
            for (int i = 0; i < rangesLength; i += 2)
            {
                var minimum = rangesArray[i];
                var maximum = rangesArray[i + 1];
                var newRange = RangeFactory.CreateDoubleRange(minimum, maximum, units);
                returnRanges.Add(newRange);
            }
            return returnRanges;
        }

        /// <summary>
        /// Returns the device name from the physical channel name or task channel name
        /// </summary>
        /// <param name="physicalName">The physical name or task channel name of the channel.</param>
        /// <returns>The device</returns>
        public static string GetDeviceFromPhysicalName(string physicalName)
        {
            if (string.IsNullOrEmpty(physicalName))
            {
                return string.Empty;
            }

            // Empty entries are dropped, so both "Dev1/ai0" and "/Dev1/ai0" give "Dev1". A string
            // made only of '/' characters leaves no entries, and First then throws.
            return physicalName.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).First();
        }

        /// <summary>
        /// Returns the channel name from the physical channel name or task channel name
        /// </summary>
        /// <param name="physicalName">The physical name or task channel name of the channel.</param>
        /// <returns>The channel, without its preceding '/' character</returns>
        public static string GetChannelFromPhysicalName(string physicalName)
        {
            if (string.IsNullOrEmpty(physicalName))
            {
                return string.Empty;
            }

            // The count of 2 keeps everything after the first separator together:
            // "Dev1/port0/line1" gives "port0/line1", not "line1".
            var splitArray = physicalName.Split(new[] { '/' }, 2, StringSplitOptions.RemoveEmptyEntries);

            // A name with no separator, such as "Dev1", names only a device, so there is no
            // channel part to return.
            if (splitArray.Length == 1)
            {
                return string.Empty;
            }

            var channelName = splitArray.Last();

            // PFI aliases need to include a '/' considering modern devices can have a port/line with the same name as the PFI alias.
            if (IsPfiLinePattern.IsMatch(channelName))
            {
                return "/" + channelName;
            }

            return channelName;
        }

        public static bool ContainsChannel(this IDaqTask task, string name)
        {
            // The comparison is an exact, case-sensitive string match against the task's channel
            // list, which the driver is asked for again on every call.
            return task.Channels().Contains(name);
        }

        public static IEnumerable<string> Devices(this IDaqTask task)
        {
            string devices;
            task.GetTaskDevices(out devices);
            return StringToList(devices);
        }

        public static List<string> Channels(this IDaqTask task)
        {
            string channels;
            task.GetTaskChannels(out channels);
            return StringToList(channels);
        }

        public static List<string> ChannelsToRead(this IDaqTask task)
        {
            string channels;
            task.GetReadChannelsToRead(out channels);
            return StringToList(channels);
        }

        /// <summary>
        /// When the channel is not in the task, enabled is false and physicalName is empty, and the
        /// driver is not asked for a physical name.
        /// </summary>
        public static void PhysicalNameForChannel(this IDaqTask task, string name, out bool enabled, out string physicalName)
        {
            enabled = task.ContainsChannel(name);

            if (!enabled)
            {
                physicalName = string.Empty;
                return;
            }

            task.GetPhysicalChanName(name, out physicalName);
        }

        /// <summary>
        /// Maps the plugin's BusType values to the driver's BusType values one to one.
        /// GetBusTypeForDevice uses it to turn the driver's answer back into the plugin type.
        /// </summary>
        public static readonly IDriverValueConverter<BusType, NationalInstruments.DAQmx.Api.Internal.BusType> BusTypeConverter =
            DriverValueConverterFactory.Create(
                new Dictionary<BusType, NationalInstruments.DAQmx.Api.Internal.BusType>()
                {
                    { BusType.Unknown, NationalInstruments.DAQmx.Api.Internal.BusType.Unknown},
                    { BusType.Usb,     NationalInstruments.DAQmx.Api.Internal.BusType.Usb    },
                    { BusType.Pci,     NationalInstruments.DAQmx.Api.Internal.BusType.Pci    },
                    { BusType.Pxi,     NationalInstruments.DAQmx.Api.Internal.BusType.Pxi    },
                    { BusType.Pcie,    NationalInstruments.DAQmx.Api.Internal.BusType.Pcie   },
                    { BusType.Pxie,    NationalInstruments.DAQmx.Api.Internal.BusType.Pxie   },
                    { BusType.cDaq,    NationalInstruments.DAQmx.Api.Internal.BusType.CompactDaq },
                    { BusType.TCPIP,   NationalInstruments.DAQmx.Api.Internal.BusType.Tcpip  },
                    { BusType.SCC,     NationalInstruments.DAQmx.Api.Internal.BusType.Scc    },
                    { BusType.SCXI,    NationalInstruments.DAQmx.Api.Internal.BusType.Scxi   },
                    { BusType.PCCard,  NationalInstruments.DAQmx.Api.Internal.BusType.PCCard }
                });

        /// <summary>
        /// Matches a whole name such as "PFI3" or "aPFI0" in any letter case. It does not match
        /// "PFI" on its own or "PFI3/x", because the pattern is anchored at both ends.
        /// </summary>
        public static readonly Regex IsPfiLinePattern = new Regex("^a?pfi\\d+$", RegexOptions.IgnoreCase);

        /// <summary>
        /// The keys are lower-case English terminal labels. The dictionary uses the default
        /// case-sensitive comparer, so lookups must use the exact same lower-case text.
        /// </summary>
        public static readonly Dictionary<string, string> EnglishToLocalizedNodeTerminalNameMap = new Dictionary<string, string>()
        {
            { "auto start", NationalInstruments.InstrumentFramework.Resources.Strings.MergeScriptAutoStartLabel },
            { "data", NationalInstruments.InstrumentFramework.Resources.Strings.MergeScriptDataLabel },
            { "duration", NationalInstruments.InstrumentFramework.Resources.Strings.MergeScriptDurationLabel },
            { "duty cycle", NationalInstruments.InstrumentFramework.Resources.Strings.MergeScriptDutyCycleLabel },
            { "frequency", NationalInstruments.InstrumentFramework.Resources.Strings.MergeScriptFrequencyLabel },
            { "error in", NationalInstruments.InstrumentFramework.Resources.Strings.MergeScriptErrorInLabel },
            { "error out", NationalInstruments.InstrumentFramework.Resources.Strings.MergeScriptErrorOutLabel },
            { "number of samples per channel", NationalInstruments.InstrumentFramework.Resources.Strings.MergeScriptNumberOfSamplesLabel },
            { "number of samples written per channel", NationalInstruments.InstrumentFramework.Resources.Strings.MergeScriptNumberOfSamplesWrittenPerChannelLabel },
            { "task in", NationalInstruments.InstrumentFramework.Resources.Strings.MergeScriptTaskInLabel },
            { "task out", NationalInstruments.InstrumentFramework.Resources.Strings.MergeScriptTaskOutLabel },
            { "timeout", NationalInstruments.InstrumentFramework.Resources.Strings.MergeScriptTimeoutLabel }
        };

        /// <summary>
        /// This returns the first range in the sequence's own order that contains minimum..maximum,
        /// so it is the smallest one only when the ranges are sorted from narrowest to widest. For
        /// ranges [-10..10, -5..5] and the bounds -1..1, the result is -10..10. When no range fits,
        /// the last range is returned. The sequence must not be empty, because Last would throw.
        /// </summary>
        public static IRange SmallestRangeContainingRange(this IEnumerable<IRange> ranges, double minimum, double maximum)
        {
            var matchingRange = ranges.FirstOrDefault(x => minimum >= x.Minimum && maximum <= x.Maximum);
            if (matchingRange != null) return matchingRange;
            return ranges.Last();
        }
 
        public static TaskStringFormat TaskStringFormatFromString(string configurationFormatString)
        {
            // The comparison ignores case, so "json" and "Json" both give JSON, and any other text
            // gives Unknown. The argument must not be null, because Equals is called on it.
            var isJson = configurationFormatString.Equals("JSON", StringComparison.OrdinalIgnoreCase);
            return isJson ? TaskStringFormat.JSON : TaskStringFormat.Unknown;
        }

        public static JObject GetDriverConfigurationJson(IConfigurationLexicon lexicon, string instrumentConfiguration)
        {
            // The whole instrument configuration is parsed first, and the lexicon then extracts
            // the driver task string and its format string from it.
            var jsonContents = BaseLexicon.ParseJson(instrumentConfiguration);
            string taskString, configurationString;
            lexicon.GetDriverTaskConfiguration(jsonContents, out taskString, out configurationString);

            // A null task string means the lexicon found no DAQmx task configuration, so there is
            // nothing to parse.
            if (taskString == null)
            {
                return null;
            }

            // A non-empty task string is accepted only when its format is JSON. An empty string or
            // BaseLexicon.EmptyJsonString passes whatever its format says.
            if (taskString != string.Empty && taskString != BaseLexicon.EmptyJsonString && TaskStringFormatFromString(configurationString) != TaskStringFormat.JSON)
            {
                return null;
            }

            return BaseLexicon.ParseJson(taskString);
        }

        public static JToken[] GetChannels(JToken driverConfiguration)
        {
            var channelList = new JToken[0];
            if (driverConfiguration == null)
            {
                // driverConfiguration may be null if we are unable to parse out the correct DAQmx configuration from the given string.
                // We'll just return the empty channel list.
                return channelList;
            }

            // The "DAQmxChannel" token must be a JArray. When it is missing or has any other token
            // type, the result is an empty array, not an exception.
            if (!(driverConfiguration.SelectToken("DAQmxChannel") is JArray channels))
            {
                return channelList;
            }

            return channels.ToArray();
        }

        public static bool TryGetChassisForDevice(string deviceName, out string chassisName, ILogger logger)
        {
            chassisName = string.Empty;
            try
            {
                // Only DaqException is turned into false; any other exception from this call
                // reaches the caller.
                DaqSystem.GetDevCompactDAQChassisDevName(deviceName, out chassisName, logger);
                return true;
            }
            catch (DaqException)
            {
                return false;
            }
        }

        public static BusType GetBusTypeForDevice(string device, ILogger logger)
        {
            NationalInstruments.DAQmx.Api.Internal.BusType busType;
            DaqSystem.GetDevBusType(device, out busType, logger);
            // The driver's bus type is converted back to the plugin enum through BusTypeConverter.
            return BusTypeConverter.ConvertValueFromDriver(busType);
        }

        public static bool TryGetProductIdentifierFromDeviceManager(IDeviceManager deviceManager, string physicalChannelName, out uint productIdentifier)
        {
            var deviceName = GetDeviceFromPhysicalName(physicalChannelName);
            IDeviceInformation deviceInfo;
            // The device is found by an exact match of the device part of physicalChannelName
            // against the names the device manager knows.
            var deviceIdInfo = deviceManager
                .DeviceIdentificationInformations
                .FirstOrDefault(idInfo => idInfo.Name == deviceName);

            // Ensure we have a valid device name to search for
            if(deviceIdInfo != null && deviceManager.TryGetDeviceInformation(deviceIdInfo, out deviceInfo))
            {
                // Both conditions must hold to get here: the device name is known, and the device
                // manager returns information for it.
                productIdentifier = (uint)deviceInfo.ProductIdentifier;
                return true;
            }

            // If we couldn't find a device name, or the Device Manager doesn't have the device in its list, use 0 for the product identifier.
            productIdentifier = (uint)DAQmxDeviceInformation.DefaultDAQmxDeviceInfo.ProductIdentifier;
            return false;
        }

        public static string GetChassisNameForDevice(string device, ILogger logger)
        {
            string chassisName;
            DaqSystem.GetDevCompactDAQChassisDevName(device, out chassisName, logger);
            return chassisName;
        }            

        /// <summary>
        /// The physical channel name is split into its device and channel parts before the
        /// datasheet is resolved. As a result, "Dev1/ai0" looks up the chassis "Dev1" and passes
        /// the channel "ai0".
        /// </summary>
        public static TDataSheetInterfaceType GetOfflineDatasheet<TDataSheetInterfaceType>(IDeviceManager deviceManager, string physicalChannelName, Func<HardwareIdentifier, TDataSheetInterfaceType> createDataSheetFunction, uint productIdentifier) where TDataSheetInterfaceType : IDatasheet
        {
            var deviceName = GetDeviceFromPhysicalName(physicalChannelName);
            var channelName = GetChannelFromPhysicalName(physicalChannelName);
            return GetDatasheetCore(deviceManager, productIdentifier, deviceName, channelName, createDataSheetFunction);
        }

        public static bool IsFilterEnabled(IDriverOperations driverOperations, IChannelParameters channelParameters, IAnalogInputReflectionFactory reflectionFactory)
        {
            // The cast requires a BaseDriverOperations instance, because only that type exposes
            // the DAQmx Task; any other implementation throws InvalidCastException.
            var driverOps = (BaseDriverOperations)driverOperations;
            int isFilterEnabled;
            var channel = FilterHelpers.GetDriverChannelString(channelParameters, driverOperations.DeviceManager, reflectionFactory);
            try
            {
                // The catch clauses are checked in order. Error code -200106 gives true; any other
                // DaqException falls back to the device's FilterMustBeEnabled flag; other
                // exceptions propagate.
                driverOps.Task.GetAIFilterEnable(channel, out isFilterEnabled);
            } 
            catch(DaqException ex) when(ex.Code.Equals(-200106))
            {
                return true;
            }
            catch (DaqException)
            {
                var device = reflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source);
                return device.FilterMustBeEnabled;
            }
            // The driver reports the filter state as an int, so any non-zero value counts as
            // enabled.
            return isFilterEnabled != 0;
        }

        public static FilterResponse1 GetFilterResponseValue(IDriverOperations driverOperations, IChannelParameters channelParameters, IAnalogInputReflectionFactory reflectionFactory)
        {
            FilterResponse1 filterResponse;
            var driverOps = (BaseDriverOperations)driverOperations;
            var channel = FilterHelpers.GetDriverChannelString(channelParameters, driverOperations.DeviceManager, reflectionFactory);
            // Unlike IsFilterEnabled, this catches nothing, so a DaqException from the read
            // reaches the caller.
            driverOps.Task.GetAIFilterResponse(channel, out filterResponse);
            return filterResponse;
        }

        /// <summary>
        /// createDataSheetFunction is called once when no matching device is found and twice when
        /// one is. The first datasheet is needed only to learn the slot number used to look the
        /// device up.
        /// </summary>
        private static TDatasheetInterfaceType GetDatasheetCore<TDatasheetInterfaceType>(IDeviceManager deviceManager, uint productIdentifier, string deviceName, string channelName, Func<HardwareIdentifier, TDatasheetInterfaceType> createDataSheetFunction) where TDatasheetInterfaceType : IDatasheet
        {
            // Create the initial datasheet interface using chassis 0 and product ID of the physical device we're making
            var hardwareId = new HardwareIdentifier(productIdentifier, channelName);
            var datasheet = createDataSheetFunction(hardwareId);
            // The slot number comes from the first datasheet and is used to find the device in the
            // lookup below.
            var slotNumber = datasheet.SlotNumber;

            // Check the device info for the simulated device in this chassis and slot that we would make at runtime
            var deviceInfo = deviceManager.GetDeviceInformation((di) => di.ChassisOrParentName.Equals(deviceName) && di.ChassisOrParentSlot == slotNumber, DeviceType.ChassisOccupyingAnyModule);

            // The device hasn't been simulated already, so just return the initial max datasheet
            if (deviceInfo == null)
            {
                return datasheet;
            }

            // Use the product ID from the simulated device
            hardwareId = new HardwareIdentifier(productIdentifier, channelName, (uint)deviceInfo.ProductIdentifier);
            // The second identifier keeps the original product identifier and channel name, and
            // adds the product identifier of the device that was found.
            datasheet = createDataSheetFunction(hardwareId);
            return datasheet;
        }
    }
}
