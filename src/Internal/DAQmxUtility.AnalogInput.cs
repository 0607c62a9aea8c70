using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    internal static partial class DAQmxUtility
    {
        /// <summary>
        /// When the driver rejects the query with -200106, the filter is reported as enabled. Other
        /// driver errors fall back to whether the device requires the filter.
        /// </summary>
        public static bool IsFilterEnabled(IDriverOperations driverOperations, IChannelParameters channelParameters, IAnalogInputReflectionFactory reflectionFactory)
        {
            // The cast throws unless the operations come from BaseDriverOperations.
            var driverOps = (BaseDriverOperations)driverOperations;
            int isFilterEnabled;
            var channel = FilterHelpers.GetDriverChannelString(channelParameters, driverOperations.DeviceManager, reflectionFactory);
            try
            {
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
            return isFilterEnabled != 0;
        }

        public static FilterResponse1 GetFilterResponseValue(IDriverOperations driverOperations, IChannelParameters channelParameters, IAnalogInputReflectionFactory reflectionFactory)
        {
            FilterResponse1 filterResponse;
            var driverOps = (BaseDriverOperations)driverOperations;
            var channel = FilterHelpers.GetDriverChannelString(channelParameters, driverOperations.DeviceManager, reflectionFactory);
            driverOps.Task.GetAIFilterResponse(channel, out filterResponse);
            return filterResponse;
        }
    }
}
