/*
 * Describes what a thermocouple channel supports: temperature units, one auto range, a default
 * range, DC coupling only, CJC sources and thermocouple types, all read from the device datasheet.
 * The constructor resolves the requested unit, falling back to the datasheet default when it is
 * Unknown. It then converts the first two Celsius values of the datasheet's thermocouple range
 * into one auto range. Unlike the RTD and thermistor channels, it has no excitation members.
 */
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class ThermocoupleChannel : Channel
    {
        private readonly IEnumerable<IRange> supportedRanges;

        public ThermocoupleChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = default(TerminalConfiguration))
            : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
            // Only the Units value of the sensor parameters is read, so no cast to thermocouple
            // parameters is needed.
            var units = sensorParameters.Units;
            // Unknown falls back to DefaultUnit, which comes from the datasheet.
            if (units == Units.Unknown)
            {
                units = DefaultUnit;
            }

            // Indexes 0 and 1 give the Celsius minimum and maximum. A list shorter than two values
            // throws ArgumentOutOfRangeException, and later entries are ignored.
            var originalRange = Datasheet.ThermocoupleRanges.ToList();
            var minimum = UnitConverterUtility.ConvertTemperatureUnits(Units.C, units, originalRange[0]);
            var maximum = UnitConverterUtility.ConvertTemperatureUnits(Units.C, units, originalRange[1]);

            // Stored once; SupportedRanges returns this single-entry list every time.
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
                // Built anew on every read from DefaultThermocoupleRange. It is always in
                // DefaultUnit, even if the constructor used the sensor's own unit.
                var originalRange = Datasheet.DefaultThermocoupleRange.ToList();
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
        /// Gets the supported CJC sources.
        /// </summary>
        public IEnumerable<CjcSource> SupportedCjcSources =>
            CjcSourceConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedCJCSources);

        /// <summary>
        /// Gets the supported thermocouple types.
        /// </summary>
        public IEnumerable<ThermocoupleType> SupportedThermocoupleTypes =>
            ThermocoupleTypeConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedThermocoupleTypes);
    }
}
