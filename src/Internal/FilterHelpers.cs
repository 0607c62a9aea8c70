using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using AnalogInputDriverOperations = NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using InstrumentsFilterResponse = NationalInstruments.DAQmx.Internal.FilterResponse;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// This class gathers helper methods used by analog input filter attributes.
    /// </summary>
    internal static class FilterHelpers
    {
        /// <summary>
        /// Returns filter frequency that will be rounded to.
        /// </summary>
        public static double GetFirstValidFilterFrequency(
            InstrumentsFilterResponse filterResponse,
            double sampleRate,
            double timebaseRate,
            IAnalogInputDevice deviceReflection)
        {
            // For brickwall and comb filters the frequency is the sample rate divided by the first
            // divisor. For example, 1000 S/s with divisor 2 gives 500 Hz.
            if (filterResponse == InstrumentsFilterResponse.Brickwall || filterResponse == InstrumentsFilterResponse.Comb)
            {
                var divisor = GetFilterFrequencySampleClockDivisors(
                        filterResponse, deviceReflection).FirstOrDefault();
                // A divisor of 0 also means the device listed no divisor; dividing by it is
                // avoided and 0 is returned.
                if (divisor != 0)
                {
                    return sampleRate / divisor;
                }
            }
            else if (filterResponse == InstrumentsFilterResponse.Butterworth)
            {
                // The drivers do not expose helper methods that tell the frequency of the previous
                // order. We will instead assume that coercing to any frequency will first attempt to
                // coerce to the first timebase multiplier. This should be the most reliable way of
                // communicating that coercion will be performed, even if some read-back might proove
                // it wrong.
                if (deviceReflection.ButterworthSampleClockTimebaseMultipliers.Any())
                {
                    // For example, a 10 MHz timebase with a first multiplier of 0.001 gives 10
                    // kHz.
                    return timebaseRate * deviceReflection.ButterworthSampleClockTimebaseMultipliers.First();
                }
            }

            // 0 means no frequency could be derived, the same value used elsewhere for a disabled
            // filter.
            return 0;
        }

        /// <summary>
        /// An analog input channel samples at a fixed clock rate specific to a device platform, described by the driver interface.
        /// With anti-aliasing filter enabled, channel can also filter out any analog input signal with frequencies above specified cut-off frequency.
        /// A different way of viewing this is that filter cut-off frequency is an integer multiple (divisor) of a device sample clock.
        /// This multiple is device specific, and it depends on hardware implementation of the anti-aliasing filter: brick-wall, comb or Butterworth.
        /// This method exposes all valid multiplies (divisors) for given filter response type for a specific DAQ device.
        /// </summary>
        /// <param name="response">An enumeration that identifies enumeration type of a filter.</param>
        /// <param name="deviceReflection">A reference to a particular device data.</param>
        /// <returns>Filter frequency sample clock dividers.</returns>
        public static IEnumerable<double> GetFilterFrequencySampleClockDivisors(
            InstrumentsFilterResponse response, 
            IAnalogInputDevice deviceReflection)
        {
            if (response == InstrumentsFilterResponse.Comb)
            {
                // The list is materialised, so later changes to the reflection data do not affect
                // the result.
                return deviceReflection.CombFilterSampleRateDivisors.ToList();
            }
            
            if (response == InstrumentsFilterResponse.Brickwall)
            {
                // A brickwall filter always uses divisor 2, so its cut-off is half the sample
                // rate.
                return new[] { 2.0 };
            }
            
            // Butterworth and other responses have no sample-clock divisors; their frequencies
            // come from timebase multipliers.
            return Enumerable.Empty<double>();
        }

        /// <summary>
        /// An analog input channel samples at a fixed clock rate specific to a device platform, described by the driver interface.
        /// With anti-aliasing filter enabled, channel can also filter out any analog input signal with frequencies above specified cut-off frequency.
        /// A different way of viewing this is that filter cut-off frequency is an integer multiple (divisor) of a device sample clock.
        /// This multiple is device specific, and it depends on hardware implementation of the anti-aliasing filter: brick-wall, comb or Butterworth.
        /// This method exposes all valid multiplies (divisors) for given filter response type for a specific DAQ device.
        /// </summary>
        /// <param name="response">An enumeration that identifies enumeration type of the API equivalent of a filter.</param>
        /// <param name="deviceReflection">A reference to a particular device data.</param>
        /// <returns>Filter frequency sample clock dividers.</returns>
        public static IEnumerable<double> GetFilterFrequencySampleClockDivisors(FilterResponse1 response, IAnalogInputDevice deviceReflection)
        {
            return GetFilterFrequencySampleClockDivisors(ConvertToFilterResponse(response), deviceReflection);
        }

        /// <summary>
        /// This method returns device and channel specific channel string on multiplexed boards.
        /// Otherwise, it returns empty string.
        /// </summary>
        /// <param name="channelParameters">The channel parameters applicable to anti-aliasing filter.</param>
        /// <param name="deviceManager">A reference to device manager instance.</param>
        /// <param name="reflectionFactory">A reference to analog input reflection factory.</param>
        /// <returns>Converted channel name.</returns>
        public static string GetDriverChannelString(IChannelParameters channelParameters, 
            IDeviceManager deviceManager,
            IAnalogInputReflectionFactory reflectionFactory)
        {
            var data = reflectionFactory.CreateDevice(deviceManager, channelParameters.Source);
            // An empty string is the task-wide channel string, used when filter settings cannot
            // differ per channel.
            return data.SupportsPerChannelFilterSettings ? channelParameters.Name : string.Empty;
        }

        /// <summary>
        /// This method checks if filter order is supported by given channel and the passed filter response. It also
        /// takes a range of filter orders from device specific reflection data and parses it to the form of a array of uints.
        /// </summary>
        /// <param name="response">A filter response.</param>
        /// <param name="reflectionData">A reference to device reflection data.</param>
        /// <param name="orderValues">A out parameter for array of uint values.</param>
        /// <returns>Returns false if given filter response doesn't support filter order.</returns>
        public static bool TryGetValidOrderValues(FilterResponse1 response, IAnalogInputDevice reflectionData, out List<uint> orderValues)
        {
            if (response == FilterResponse1.Brickwall)
            {
                orderValues = reflectionData.BrickwallFilterOrders.ToList();
            }
            else if (response == FilterResponse1.Comb)
            {
                orderValues = reflectionData.CombFilterOrders.ToList();
            }
            else if (response == FilterResponse1.Butterworth)
            {
                orderValues = reflectionData.ButterworthFilterOrders.ToList();
            }
            else
            {
                // Other responses have no valid orders.
                orderValues = new List<uint>();
            }

            // An empty order list, including the case of a response with no orders, reports the
            // filter order as unsupported.
            return orderValues.Any();
        }

        /// <summary>
        /// This method checks if filter order is supported by given channel and the passed filter response. It also
        /// takes a range of filter orders from device specific reflection data and parses it to the form of a array of uints.
        /// </summary>
        /// <param name="response">A filter response.</param>
        /// <param name="reflectionData">A reference to device reflection data.</param>
        /// <param name="orderValues">A out parameter for array of uint values.</param>
        /// <returns>Returns false if given filter response doesn't support filter order.</returns>
        public static bool TryGetValidOrderValues(InstrumentsFilterResponse response, IAnalogInputDevice reflectionData, out List<uint> orderValues)
        {
            // Converts the response type and reuses the overload above, so both overloads return
            // the same orders.
            return TryGetValidOrderValues(ConvertToDriverFilterResponse(response), reflectionData, out orderValues);
        }

        /// <summary>
        /// Returns array of possible filter frequencies.
        /// </summary>
        /// <param name="driverOperations">A reference to driver operations.</param>
        /// <param name="channelParameters">A reference to parameters of analog input channel.</param>
        /// <param name="reflectionFactory">A reference to device reflection factory.</param>
        /// <returns>array of possible filter frequencies.</returns>
        public static List<double> GetFilterFrequencyOptions(IDriverOperations driverOperations, IChannelParameters channelParameters, IAnalogInputReflectionFactory reflectionFactory)
        {
            var data = reflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source);
            // The response is read from the current channel state; the sample clock is read only
            // for the types that need it.
            var response = DAQmxUtility.GetFilterResponseValue(driverOperations, channelParameters, reflectionFactory);
            var driver = (BaseDriverOperations)driverOperations;
            if (response == FilterResponse1.Comb || response == FilterResponse1.Brickwall)
            {
                double sampleRate;
                driver.Task.GetSampClkRate(out sampleRate);
                // For example, a 1000 S/s clock with comb divisors 4 and 8 gives 250 Hz and 125
                // Hz.
                return GetFilterFrequencySampleClockDivisors(response, data).Select(divisor => sampleRate / divisor).ToList();
            }

            if (response == FilterResponse1.Butterworth)
            {
                double timebaseRate;
                driver.Task.GetSampClkTimebaseRate(out timebaseRate);
                return data.ButterworthSampleClockTimebaseMultipliers.Select(mult => timebaseRate * mult).ToList();
            }

            // Any other response gives no options, so the frequency list becomes empty.
            return new List<double>();
        }

        /// <summary>
        /// Converts explicit DriverOperations' FilterResponse value to the DriverClient value.
        /// </summary>
        /// <param name="filterResponse">A reference to driver's enumeration type.</param>
        /// <returns>
        /// A <see cref="FilterResponse1"/>.
        /// </returns>
        public static FilterResponse1 ConvertToDriverFilterResponse(InstrumentsFilterResponse filterResponse)
        {
            // Both conversions use the same converter, so the two enum types map to each other in
            // both directions.
            return AnalogInputDriverOperations.FilterResponse1Converter.ConvertValueToDriver(filterResponse);
        }

        /// <summary>
        /// Converts explicit DriverOperations' FilterResponse value from the DriverClient value.
        /// </summary>
        /// <param name="driverFilterResponse">A reference to driver's client enumeration type.</param>
        /// <returns>
        /// A <see cref="InstrumentsFilterResponse"/>.
        /// </returns>
        public static InstrumentsFilterResponse ConvertToFilterResponse(FilterResponse1 driverFilterResponse)
        {
            return AnalogInputDriverOperations.FilterResponse1Converter.ConvertValueFromDriver(driverFilterResponse);
        }
    }
}
