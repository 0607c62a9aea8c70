/*
 * Reports counter input timing options from the counter input datasheet. Timing types are
 * translated from driver sample timing values through a two-entry table, and the minimum rate is
 * returned unchanged. It mirrors the analog output timing reflection but reads a different
 * datasheet.
 */
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;
using NationalInstruments.InstrumentFramework.Timing;
using SampleTimingType = NationalInstruments.DAQmx.Api.Internal.SampleTimingType;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput.Internal
{
    internal sealed class Timing : BaseReflection<ICounterInputDatasheet>
    {
        /// <summary>
        /// Holds the same OnDemand and SampleClock pairs as the analog output table, but it is
        /// private, so it is reached only through SupportedTimingTypes.
        /// </summary>
        private static readonly IDriverValueConverter<TimingType, SampleTimingType> TimingTypeConverter =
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
            // Returned as stored; no unit conversion or range check is applied here.
            get { return Datasheet.MinimumRate; }
        }

        protected override ICounterInputDatasheet CreateDatasheet(HardwareIdentifier identifier)
        {
            return DatasheetFactory.CreateCounterInputDatasheet(identifier);
        }
    }
}
