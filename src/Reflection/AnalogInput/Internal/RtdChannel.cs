/*
 * Describes what an RTD channel supports: temperature units, one auto range, a default range, DC
 * coupling only, resistance connection types, RTD types, and current excitation sources and
 * values. The datasheet's RTD ranges are read as Celsius. The constructor converts the first two
 * values into the sensor's requested unit, or into DefaultUnit when none is given, and keeps a
 * single auto range. DefaultRange repeats that conversion on every read, using the datasheet's
 * default range and always DefaultUnit.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Rtd;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using ExcitationSource = NationalInstruments.InstrumentFramework.AnalogInput.ExcitationSource;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class RtdChannel : Channel, IExcitationChannel
    {
        private readonly IList<IRange> supportedRanges;

        public RtdChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = default(TerminalConfiguration))
            : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
            var units = sensorParameters.Units;
            // Units.Unknown means no unit was chosen, so the range is built in the datasheet's
            // default temperature unit instead.
            if (units == Units.Unknown)
            {
                units = DefaultUnit;
            }

            // Only indexes 0 and 1 are read, as the minimum and maximum. A list with fewer than
            // two values throws ArgumentOutOfRangeException, and any further values are ignored.
            var originalRange = Datasheet.RtdRanges.ToList();
            // Conversion always starts from Units.C because the datasheet values are read as
            // Celsius. A pair of -200 and 850 gives the minimum and maximum in the chosen unit.
            var minimum = UnitConverterUtility.ConvertTemperatureUnits(Units.C, units, originalRange[0]);
            var maximum = UnitConverterUtility.ConvertTemperatureUnits(Units.C, units, originalRange[1]);

            // The list always holds exactly this one auto range.
            supportedRanges = new List<IRange> { RangeFactory.CreateAutoRange(minimum, maximum, UnitsFactory.CreateMetricUnits(units)) };
        }

        /// <summary>
        /// Gets the supported units for the channel.
        /// </summary>
        public override IEnumerable<Units> SupportedUnits =>
            TemperatureUnits1Converter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedTemperatureUnits);

        /// <summary>
        /// Gets the default unit for the channel.
        /// </summary>
        public override Units DefaultUnit => TemperatureUnits1Converter.ConvertValueFromDriver(Datasheet.DefaultTemperatureUnit);

        /// <summary>
        /// Gets the default range for the channel.
        /// </summary>
        public IRange DefaultRange
        {
            get
            {
                // Built anew on each read and not cached. It uses DefaultUnit even when the sensor
                // parameters asked for another unit, so its unit can differ from the unit of
                // SupportedRanges.
                var originalRange = Datasheet.DefaultRtdRange.ToList();
                var minimum = UnitConverterUtility.ConvertTemperatureUnits(Units.C, DefaultUnit, originalRange[0]);
                var maximum = UnitConverterUtility.ConvertTemperatureUnits(Units.C, DefaultUnit, originalRange[1]);

                return RangeFactory.CreateAutoRange(minimum, maximum, UnitsFactory.CreateMetricUnits(DefaultUnit));
            }
        }

        /// <summary>
        /// Gets the supported ranges for the channel.
        /// </summary>
        public override IEnumerable<IRange> SupportedRanges => supportedRanges;

        /// <summary>
        /// Gets the supported couplings for the channel.
        /// </summary>
        public override IEnumerable<Coupling> SupportedCouplings => new List<Coupling>() { Coupling.DC };

        /// <summary>
        /// Gets the supported resistance connection types.
        /// </summary>
        public IEnumerable<ResistanceConnectionType> SupportedResistanceConnectionTypes =>
            ResistanceConfigurationConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedRtdResistanceConfigurationTypes);

        /// <summary>
        /// Gets the supported excitation sources.
        /// </summary>
        public IEnumerable<ExcitationSource> SupportedExcitationSources => SupportedNonIepeCurrentExcitationSources;

        /// <summary>
        /// Gets the supported RTD types.
        /// </summary>
        public IEnumerable<RtdType> SupportedRtdTypes =>
            RtdTypeConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedRtdTypes);

        /// <summary>
        /// Gets the supported excitation values.
        /// </summary>
        public IEnumerable<double> SupportedExcitationValues => SupportedInternalCurrentExcitationValues;
    }
}
