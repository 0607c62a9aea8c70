/*
 * Reports an analog input device's capabilities from an IAnalogInputDatasheet supplied through
 * CreateDatasheet. Most properties return the datasheet value unchanged. A few map driver
 * enumerations to framework types through converters, format physical channel names, prefix
 * terminal names with the device name, or derive a flag from a list. Nothing is cached here, so
 * each read goes back to the Datasheet property.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class Device : DAQmxDevice<IAnalogInputDatasheet>, IAnalogInputDevice
    {
        internal Device(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
            : base(deviceManager, physicalChannelName, deviceInfo)
        {
        }

        public bool AnalogTriggersSupported => Datasheet.AnalogTriggersSupported;

        public bool DigitalTriggersSupported => Datasheet.DigitalTriggersSupported;

        /// <summary>
        /// Built from the same datasheet list as SupportedMeasurementTypes, but each driver
        /// measurement type is mapped through SensorTypeConverter; SupportedMeasurementTypes
        /// returns the raw driver values.
        /// </summary>
        public IEnumerable<SensorType> SupportedSensorTypes =>
            SensorTypeConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedMeasurementTypes);

        public IEnumerable<AIMeasurementType> SupportedMeasurementTypes => Datasheet.SupportedMeasurementTypes;

        public IEnumerable<string> PhysicalChannels
        {
            // Channel names pass through FormatChannels rather than being returned as the
            // datasheet stores them.
            get { return FormatChannels(Datasheet.PhysicalChannels); }
        }

        /// <summary>
        /// Mapped from the datasheet default measurement type with the same converter as
        /// SupportedSensorTypes, so the two stay consistent.
        /// </summary>
        public SensorType DefaultSensorType =>
            SensorTypeConverter.ConvertValueFromDriver(Datasheet.DefaultMeasurementType);

        public bool SupportsChopEnable => Datasheet.SupportsChopEnable;

        public IEnumerable<ADCTimingMode> SupportedADCTimingModes => Datasheet.SupportedADCTimingModes;

        public ADCTimingMode DefaultADCTimingMode => Datasheet.DefaultADCTimingMode;

        public IEnumerable<uint> ADCCustomTimingModeRange => Datasheet.ADCCustomTimingModeRange;

        public bool SupportsFilterEnable => Datasheet.SupportsFilterEnable;

        public bool DefaultFilterEnableValue => Datasheet.DefaultFilterEnableValue;

        public bool FilterMustBeEnabled => Datasheet.FilterMustBeEnabled;

        public bool SupportsFilterFrequency => Datasheet.SupportsFilterFrequency;

        public bool SupportsFilterOrder => Datasheet.SupportsFilterOrder;

        public IEnumerable<uint> BrickwallFilterOrders => Datasheet.BrickwallFilterOrders;

        public IEnumerable<uint> CombFilterOrders => Datasheet.CombFilterOrders;

        public IEnumerable<double> CombFilterSampleRateDivisors => Datasheet.CombFilterSampleRateDivisors;

        public IEnumerable<uint> ButterworthFilterOrders => Datasheet.ButterworthFilterOrders;

        public IEnumerable<double> ButterworthSampleClockTimebaseMultipliers =>
            Datasheet.ButterworthSampleClockTimebaseMultipliers;

        public bool SupportsFilterResponse => Datasheet.SupportsFilterResponse;

        public IEnumerable<FilterResponse1> SupportedFilterResponses => Datasheet.SupportedFilterResponses;

        public FilterResponse1 DefaultFilterResponse => Datasheet.DefaultFilterResponse;

        public IEnumerable<double> SupportedDiscreteFilterFrequencies =>
            Datasheet.SupportedDiscreteFilterFrequencies;

        public bool SupportsPerChannelFilterSettings => Datasheet.SupportsPerChannelFilterSettings;

        public bool SupportsShuntCalibration => Datasheet.SupportsShuntCalibration;

        public bool SupportsShuntCalibrationSourceConfiguration => Datasheet.SupportsShuntCalibrationSourceConfiguration;

        public bool SupportsShuntCalibrationResistanceConfiguration
            => Datasheet.SupportsShuntCalibrationResistanceConfiguration;

        public IEnumerable<double> SupportedShuntCalibrationResistances =>
            Datasheet.SupportedShuntCalibrationResistances;

        public bool CanConfigureBridgeResistance => Datasheet.CanConfigureBridgeResistance;

        public double DefaultBridgeResistance => Datasheet.DefaultBridgeResistance;

        public IEnumerable<double> BridgeRanges => Datasheet.BridgeRanges;

        public bool CanConfigureCoupling => Datasheet.CanConfigureCoupling;

        /// <summary>
        /// These terminal lists are returned as stored, unlike Terminals below, which adds the
        /// device prefix.
        /// </summary>
        public IEnumerable<string> SupportedAnalogTerminals => Datasheet.SupportedAnalogTerminals;

        public IEnumerable<string> SupportedDigitalReferenceTerminals => Datasheet.SupportedDigitalReferenceTerminals;

        public IEnumerable<string> SupportedDigitalStartTerminals => Datasheet.SupportedDigitalStartTerminals;

        public IEnumerable<double> SupportedLowpassFilterCutoffs => Datasheet.SupportedLowpassFilterCutoffs;

        /// <summary>
        /// True exactly when the datasheet lists at least one lowpass cutoff, so an empty cutoff
        /// list reports false.
        /// </summary>
        public bool CanConfigureLowpassFilterCutoff => Datasheet.SupportedLowpassFilterCutoffs.Any();

        public bool TimeTriggersSupported => Datasheet.TimeTriggersSupported;

        public IEnumerable<string> Terminals =>
            from terminal in Datasheet.Terminals select $"/{this.DeviceName}{terminal}";

        public IEnumerable<double> SupportedInternalCurrentExcitationValues
            => Datasheet.SupportedInternalCurrentExcitationValues;

        /// <summary>
        /// Reads the datasheet's internal IEPE current excitation values.
        /// </summary>
        public IEnumerable<double> SupportedIepeCurrentExcitationValues
            => Datasheet.SupportedInternalIepeCurrentExcitationValues;

        /// <summary>
        /// The driver coupling value is mapped to the framework Coupling type.
        /// </summary>
        public Coupling CouplingApiDisabledCoupling
            => CouplingConverter.ConvertValueFromDriver(Datasheet.CouplingApiDisabledCoupling);

        /// <summary>
        /// Driver terminal configurations are mapped through TerminalConfigurationConverter before
        /// they are returned.
        /// </summary>
        public IEnumerable<TerminalConfiguration> SupportedTerminalConfigurations
            => TerminalConfigurationConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedTerminalConfigurations);

        public bool RequiresSetMinRateBeforeGetMaxRate => Datasheet.RequiresSetMinRateBeforeGetMaxRate;

        public bool SupportsPowerFaultDetection => Datasheet.SupportsPowerFaultDetection;

        public bool SupportsCurrentThresholdDetection => Datasheet.SupportsCurrentThresholdDetection;

        /// <summary>
        /// Supplies the datasheet that every property above reads, created by the factory for the
        /// given hardware identifier.
        /// </summary>
        protected override IAnalogInputDatasheet CreateDatasheet(HardwareIdentifier identifier)
        {
            return DatasheetFactory.CreateAnalogInputDatasheet(identifier);
        }
    }
}
