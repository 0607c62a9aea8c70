/*
 * Describes what a resistance channel supports: resistance units, connection types, current
 * excitation sources and values, and ranges in ohms. The ranges are fixed in the constructor. They
 * come from the datasheet's resistance ranges or, when that list is empty, are derived from the
 * channel's voltage ranges and the sensor's excitation value. Excitation sources and values are
 * forwarded from the base channel's non-IEPE current excitation lists.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Resistance;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using ExcitationSource = NationalInstruments.InstrumentFramework.AnalogInput.ExcitationSource;
using SensorParameters = NationalInstruments.InstrumentFramework.AnalogInput.Resistance.SensorParameters;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    /// <summary>
    /// Implements IExcitationChannel through the excitation source and excitation value properties
    /// below.
    /// </summary>
    internal sealed class ResistanceChannel : Channel, IExcitationChannel
    {
        private readonly IEnumerable<IRange> supportedRanges;

        public ResistanceChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = default(TerminalConfiguration))
            : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
            // Throws InvalidCastException unless resistance sensor parameters are given; the cast
            // is needed to read ExcitationValue below.
            var resistanceSensorParameters = (SensorParameters) sensorParameters;

            IEnumerable<double> ranges = Datasheet.ResistanceRanges;
            // An empty datasheet list selects the fallback. A device that lists resistance ranges
            // never uses the excitation value here.
            if (ranges.Count() == 0)
            {
                // Each voltage range is divided by the excitation value, so a range of 10 with an
                // excitation of 0.001 becomes 10000. The Select is deferred, but ToArray below
                // evaluates it once, during construction.
                ranges = GetVoltageRanges(PhysicalChannelName, TerminalConfiguration)
                  .Select((voltageRange) => voltageRange / resistanceSensorParameters.ExcitationValue);
            }

            // The ranges are always labelled in ohms, whatever unit the sensor parameters request.
            supportedRanges = DAQmxUtility.CreateDoubleRanges(
                ranges.ToArray(),
                UnitsFactory.CreateMetricUnits(Units.Ohms));
        }

        /// <summary>
        /// Gets the supported excitation sources.
        /// </summary>
        public IEnumerable<ExcitationSource> SupportedExcitationSources => SupportedNonIepeCurrentExcitationSources;

        /// <summary>
        /// Gets the default excitation source.
        /// </summary>
        public ExcitationSource DefaultExcitationSource => SupportedExcitationSources.First();

        /// <summary>
        /// Gets the supported ranges for the channel.
        /// </summary>
        public override IEnumerable<IRange> SupportedRanges => supportedRanges;

        /// <summary>
        /// Gets the supported units for the channel.
        /// </summary>
        public override IEnumerable<Units> SupportedUnits =>
            ResistanceUnits1Converter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedResistanceUnits);

        /// <summary>
        /// Gets the default unit for the channel.
        /// </summary>
        public override Units DefaultUnit => ResistanceUnits1Converter.ConvertValueFromDriver(Datasheet.DefaultResistanceUnit);

        /// <summary>
        /// Gets the supported resistance connection types.
        /// </summary>
        public IEnumerable<ResistanceConnectionType> SupportedResistanceConnectionTypes =>
            ResistanceConfigurationConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedResistanceResistanceConfigurationTypes);

        /// <summary>
        /// Gets the supported excitation values.
        /// </summary>
        public IEnumerable<double> SupportedExcitationValues => SupportedInternalCurrentExcitationValues;
    }
}
