/*
 * Describes what a thermistor channel supports: temperature units, one auto range converted from
 * the Celsius datasheet range, a default range, DC coupling only, resistance connection types, and
 * excitation sources and values. The sensor's excitation type is captured once in the constructor.
 * On each read it decides whether the current or the voltage excitation lists are reported. Range
 * handling follows the RTD and thermocouple channels, using the thermistor entries of the
 * datasheet.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Thermistor;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using System.Collections.Generic;
using System.Linq;
using ExcitationSource = NationalInstruments.InstrumentFramework.AnalogInput.ExcitationSource;
using SensorParameters = NationalInstruments.InstrumentFramework.AnalogInput.Thermistor.SensorParameters;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    /// <summary>
    /// Implements IExcitationChannel with sources and values that depend on the stored excitation
    /// type.
    /// </summary>
    internal sealed class ThermistorChannel : Channel, IExcitationChannel
    {
        private readonly IList<IRange> supportedRanges;
        /// <summary>
        /// Read once from the sensor parameters in the constructor. SupportedExcitationSources and
        /// SupportedExcitationValues both branch on it.
        /// </summary>
        private readonly ThermistorExcitationType thermistorExcitationType;

        /// <summary>
        /// Expects thermistor sensor parameters. It reads the excitation type before resolving the
        /// unit and building the range.
        /// </summary>
        public ThermistorChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = default(TerminalConfiguration))
            : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
            // Throws InvalidCastException for parameters that are not thermistor sensor
            // parameters.
            var thermistorSensorParameters = (SensorParameters) sensorParameters;
            // Iex selects the non-IEPE current sources and the internal current values. Any other
            // type selects the voltage excitation sources and the datasheet's internal voltage
            // excitation values.
            thermistorExcitationType = thermistorSensorParameters.ThermistorExcitationType;

            var units = sensorParameters.Units;
            // With no unit chosen, the range is built in the datasheet's default temperature unit.
            if (units == Units.Unknown)
            {
                units = DefaultUnit;
            }

            // The first two datasheet values are read as the Celsius minimum and maximum. A list
            // with fewer than two values throws ArgumentOutOfRangeException.
            var originalRange = Datasheet.ThermistorRanges.ToList();
            var minimum = UnitConverterUtility.ConvertTemperatureUnits(Units.C, units, originalRange[0]);
            var maximum = UnitConverterUtility.ConvertTemperatureUnits(Units.C, units, originalRange[1]);

            // The list always holds exactly this one auto range, in the resolved unit.
            supportedRanges = new List<IRange> { RangeFactory.CreateAutoRange(minimum, maximum, UnitsFactory.CreateMetricUnits(units)) };
        }

        /// <summary>
        /// Gets the supported units for the channel.
        /// </summary>
        public override IEnumerable<Units> SupportedUnits
            => TemperatureUnits1Converter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedTemperatureUnits);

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
                // Recomputed on each read from DefaultThermistorRange. It is always expressed in
                // DefaultUnit, not in the unit the sensor parameters chose.
                var originalRange = Datasheet.DefaultThermistorRange.ToList();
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
            ResistanceConfigurationConverter.ConvertAndFilterValuesFromDriver(
                Datasheet.SupportedThermistorResistanceConfigurations);

        /// <summary>
        /// Gets the supported excitation sources.
        /// </summary>
        public IEnumerable<ExcitationSource> SupportedExcitationSources =>
            (thermistorExcitationType == ThermistorExcitationType.Iex)
                ? SupportedIexExcitationSources
                : SupportedVexExcitationSources;

        /// <summary>
        /// Gets the supported current excitation sources.
        /// </summary>
        public IEnumerable<ExcitationSource> SupportedIexExcitationSources => SupportedNonIepeCurrentExcitationSources;

        /// <summary>
        /// Gets the supported voltage excitation sources.
        /// </summary>
        public IEnumerable<ExcitationSource> SupportedVexExcitationSources => SupportedVoltageExcitationSources;

        /// <summary>
        /// Gets the supported excitation values.
        /// </summary>
        public IEnumerable<double> SupportedExcitationValues =>
            (thermistorExcitationType == ThermistorExcitationType.Iex)
                ? SupportedInternalCurrentExcitationValues
                : Datasheet.SupportedInternalVoltageExcitationValues;
    }
}
