/*
 * Reports what a bridge-based analog input channel supports on a device by reading each capability
 * from the datasheet held by the base channel. Driver enumeration values are turned into framework
 * values by converters. The A and B shunt-calibration queries fall back to the shared (unlettered)
 * lists when the datasheet gives no lettered entries. The per-sensor getters choose the A or B
 * list from the sensor parameters' ShuntCalibrationSelect. The force, pressure and torque channels
 * call GetBridgeRanges from their constructors to turn datasheet bridge ranges into scaled ranges
 * in the sensor's units.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using BridgeConfiguration = NationalInstruments.InstrumentFramework.AnalogInput.Bridge.BridgeConfiguration;
using BridgeShuntCalSource = NationalInstruments.DAQmx.Api.Internal.BridgeShuntCalSource;
using ForceUnits = NationalInstruments.DAQmx.Api.Internal.ForceUnits;
using PressureUnits = NationalInstruments.DAQmx.Api.Internal.PressureUnits;
using SensorParameters = NationalInstruments.InstrumentFramework.AnalogInput.Bridge.SensorParameters;
using ShuntCalSelect = NationalInstruments.DAQmx.Api.Internal.ShuntCalSelect;
using StrainGageBridgeType = NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1;
using StrainUnits = NationalInstruments.DAQmx.Api.Internal.StrainUnits1;
using TorqueUnits = NationalInstruments.DAQmx.Api.Internal.TorqueUnits;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    /// <summary>
    /// Implements IExcitationChannel, but offers only voltage excitation data; the current
    /// excitation members inherited from Channel are not used here.
    /// </summary>
    internal abstract class BridgeChannel : Channel, IExcitationChannel
    {
        protected BridgeChannel(IDeviceManager deviceManager, string physicalChannelName, InstrumentFramework.AnalogInput.TerminalConfiguration terminalConfiguration, IDAQmxDeviceInformation deviceInfo = null) : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
            // Built once per instance, this table maps every full, half and quarter bridge variant
            // to its datasheet range list. It is consulted only when
            // BridgeConfigurationAffectsRange is true. Any configuration missing from this table
            // makes the indexer in GetBridgeRanges throw KeyNotFoundException.
            BridgeConfigurationDatasheetMapping = new ReadOnlyDictionary<BridgeConfiguration, IEnumerable<double>>(
                new Dictionary<BridgeConfiguration, IEnumerable<double>>
                {
                    {BridgeConfiguration.FullBridge, Datasheet.FullBridgeRanges},
                    {BridgeConfiguration.FullBridgeI, Datasheet.FullBridgeRanges},
                    {BridgeConfiguration.FullBridgeII, Datasheet.FullBridgeRanges},
                    {BridgeConfiguration.FullBridgeIII, Datasheet.FullBridgeRanges},
                    {BridgeConfiguration.HalfBridge, Datasheet.HalfBridgeRanges},
                    {BridgeConfiguration.HalfBridgeI, Datasheet.HalfBridgeRanges},
                    {BridgeConfiguration.HalfBridgeII, Datasheet.HalfBridgeRanges},
                    {BridgeConfiguration.QuarterBridge, Datasheet.QuarterBridgeRanges},
                    {BridgeConfiguration.QuarterBridgeI, Datasheet.QuarterBridgeRanges},
                    {BridgeConfiguration.QuarterBridgeII, Datasheet.QuarterBridgeRanges},
                });
        }

        public IEnumerable<InstrumentFramework.AnalogInput.ExcitationSource> SupportedExcitationSources
        {
            get { return SupportedVoltageExcitationSources; }
        }

        public InstrumentFramework.AnalogInput.ExcitationSource DefaultExcitationSource
        {
            // Takes the first source in the order the converter returns them, so datasheet order
            // decides the default. First() throws InvalidOperationException if the converted
            // sequence is empty.
            get { return SupportedExcitationSources.First(); }
        }

        public IEnumerable<double> SupportedExcitationValues
        {
            // Only internal voltage excitation values are listed, matching the voltage-only
            // excitation sources above.
            get { return Datasheet.SupportedInternalVoltageExcitationValues; }
        }

        public bool SupportsShuntCalibration
        {
            get { return Datasheet.SupportsShuntCalibration; }
        }

        public IEnumerable<InstrumentFramework.AnalogInput.ShuntCalibrationSelect> SupportedShuntCalibrationSelectValues
        {
            get
            {
                var values = Datasheet.SupportedShuntCalibrationSelectValues;
                // The datasheet's driver ShuntCalSelect values go through ShuntCalSelectConverter
                // to become framework values.
                return ShuntCalSelectConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }

        public IEnumerable<InstrumentFramework.AnalogInput.ShuntCalibrationSource> SupportedShuntCalibrationSources
        {
            get
            {
                var values = Datasheet.SupportedBridgeShuntCalibrationSources;
                return ShuntCalSourceConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }

        public IEnumerable<InstrumentFramework.AnalogInput.ShuntCalibrationSource> SupportedShuntCalibrationASources
        {
            get
            {
                var values = Datasheet.SupportedBridgeShuntCalibrationASources;
                // With no A-specific sources in the datasheet, the shared list is returned
                // instead; it has already been converted, so both paths yield framework values.
                if (!values.Any())
                    return SupportedShuntCalibrationSources;
                return ShuntCalSourceConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }

        public IEnumerable<InstrumentFramework.AnalogInput.ShuntCalibrationSource> SupportedShuntCalibrationBSources
        {
            get
            {
                var values = Datasheet.SupportedBridgeShuntCalibrationBSources;
                // Same fallback as the A list: an empty B-specific list means the shared sources
                // are returned.
                if (!values.Any())
                    return SupportedShuntCalibrationSources;
                return ShuntCalSourceConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }

        public IEnumerable<double> SupportedShuntCalibrationResistances
        {
            get { return Datasheet.SupportedShuntCalibrationResistances; }
        }

        public IEnumerable<double> SupportedShuntCalibrationAResistances
        {
            get
            {
                var values = Datasheet.SupportedShuntCalibrationAResistances;
                // Resistances are plain doubles, so no converter is involved. An empty A-specific
                // list falls back to the shared resistance list.
                if (values.Any())
                    return values;
                return Datasheet.SupportedShuntCalibrationResistances;
            }
        }

        public IEnumerable<double> SupportedShuntCalibrationBResistances
        {
            get
            {
                var values = Datasheet.SupportedShuntCalibrationBResistances;
                if (values.Any())
                    return values;
                return Datasheet.SupportedShuntCalibrationResistances;
            }
        }

        public IEnumerable<double> GetSupportedShuntCalibrationResistances(InstrumentFramework.AnalogInput.ISensorParameters sensorParameters)
        {
            // The argument must be a Bridge.SensorParameters; any other ISensorParameters
            // implementation throws InvalidCastException. A selects the A list, and every other
            // select value, B included, selects the B list.
            if (((SensorParameters)sensorParameters).ShuntCalibrationSelect == InstrumentFramework.AnalogInput.ShuntCalibrationSelect.A)
                return SupportedShuntCalibrationAResistances;
            else
                return SupportedShuntCalibrationBResistances;
        }

        public IEnumerable<InstrumentFramework.AnalogInput.ShuntElementLocation> SupportedShuntElementLocations
        {
            get
            {
                var values = Datasheet.SupportedShuntElementLocations;
                return ShuntElementLocationConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }

        public IEnumerable<InstrumentFramework.AnalogInput.Bridge.BridgeConfiguration> SupportedBridgeConfigurations
        {
            get
            {
                var values = Datasheet.SupportedBridgeConfigurations;
                return BridgeConfigurationConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }

        public IEnumerable<InstrumentFramework.AnalogInput.ShuntCalibrationSource> GetSupportedShuntCalibrationSources(InstrumentFramework.AnalogInput.ISensorParameters sensorParameters)
        {
            // Same cast rule and A-versus-everything-else choice as
            // GetSupportedShuntCalibrationResistances, applied to shunt sources.
            if (((SensorParameters)sensorParameters).ShuntCalibrationSelect == InstrumentFramework.AnalogInput.ShuntCalibrationSelect.A)
                return SupportedShuntCalibrationASources;
            else
                return SupportedShuntCalibrationBSources;
        }

        public double DefaultBridgeResistance
        {
            get { return Datasheet.DefaultBridgeResistance; }
        }

        private IReadOnlyDictionary<BridgeConfiguration, IEnumerable<double>> BridgeConfigurationDatasheetMapping { get; }

        /// <summary>
        /// Produces ranges in three steps: pick raw bridge ranges, fall back to voltage ranges
        /// divided by excitation voltage when none exist, then multiply every value by
        /// scalingFactor. For example, a voltage range of 0.1 with ExcitationVoltage 2.5 gives
        /// 0.04, and a scalingFactor of 500 turns that into 20.
        /// </summary>
        protected IEnumerable<IRange> GetBridgeRanges(double scalingFactor, InstrumentFramework.AnalogInput.ISensorParameters sensorParameters, IUnits units)
        {
            var bridgeParams = (SensorParameters)sensorParameters;
            double[] result;
            // When the bridge configuration changes the hardware range, the list comes from the
            // per-configuration table; otherwise the datasheet's general BridgeRanges are used.
            if (Datasheet.BridgeConfigurationAffectsRange)
                result = BridgeConfigurationDatasheetMapping[bridgeParams.BridgeConfiguration].ToArray();
            else
                result = Datasheet.BridgeRanges.ToArray();

            // An empty bridge list triggers derivation from voltage ranges. Because this is double
            // division, an ExcitationVoltage of 0 yields infinite or NaN entries rather than an
            // exception.
            if (result.Length == 0)
            {
                var voltageRanges = Datasheet.VoltageRanges.ToArray();
                result = new double[voltageRanges.Length];
                for (int i = 0; i < voltageRanges.Length; i++)
                {
                    result[i] = voltageRanges[i] / bridgeParams.ExcitationVoltage;
                }
            }

            // The scaled values are written to a new array, so the datasheet sequences are left
            // unchanged. CreateDoubleRanges then wraps them with the given units.
            var ranges = new double[result.Length];
            for (int i = 0; i < result.Length; ++i)
            {
                ranges[i] = result[i] * scalingFactor;
            }
            return ranges.CreateDoubleRanges(units);
        }
    }
}
