/*
 * Reports the timing options of an analog output device from its analog output datasheet.
 * Supported timing types are translated from the driver's sample timing values through a two-entry
 * lookup table, and the minimum rate is returned unchanged.
 */
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogOutput.Internal
{
    internal sealed class Timing : BaseReflection<IAnalogOutputDatasheet>
    {
        /// <summary>
        /// Pairs OnDemand and SampleClock with their driver counterparts; being public and static,
        /// the one table is shared by every instance and is reachable from other code.
        /// </summary>
        public static readonly IDriverValueConverter<TimingType, SampleTimingType> TimingTypeConverter =
            DriverValueConverterFactory.Create<TimingType, SampleTimingType>(new Dictionary<TimingType, SampleTimingType>()
            {
                {TimingType.OnDemand, SampleTimingType.OnDemand},
                {TimingType.SampleClock,SampleTimingType.SampleClock},
            });

        public Timing(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
            : base(deviceManager, physicalChannelName, deviceInfo)
        {
        }

        public IEnumerable<TimingType> SupportedTimingTypes
        {
            get
            {
                return TimingTypeConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedTimingTypes);
            }
        }

        public double MinimumRate
        {
            get { return Datasheet.MinimumRate; }
        }

        protected override IAnalogOutputDatasheet CreateDatasheet(HardwareIdentifier identifier)
        {
            // Uses the same datasheet factory call as the analog output channel and device
            // reflections.
            return DatasheetFactory.CreateAnalogOutputDatasheet(identifier);
        }
    }
}
