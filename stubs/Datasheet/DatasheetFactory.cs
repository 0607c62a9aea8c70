// Stand-in for the device datasheet library (NationalInstruments.DAQmx.Datasheet.Internal): serves the
// datasheets of a product, property by property, from DAQmxDeviceCaps.json. Compiled into the product
// assembly, since its datasheets hand back the wrapper's own bus type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    internal interface IDatasheetFactory
    {
    }

    internal interface IDatasheet
    {
        uint SlotNumber { get; }

        bool IsBankDevice { get; }

        string DeviceName { get; }

        BusType BusType { get; }
    }

    internal interface IAnalogInputDatasheet : IDatasheet
    {
        IEnumerable<uint> ADCCustomTimingModeRange { get; }

        bool AnalogTriggersSupported { get; }

        IEnumerable<uint> BrickwallFilterOrders { get; }

        bool BridgeConfigurationAffectsRange { get; }

        IEnumerable<double> BridgeRanges { get; }

        IEnumerable<uint> ButterworthFilterOrders { get; }

        IEnumerable<double> ButterworthSampleClockTimebaseMultipliers { get; }

        bool CanConfigureBridgeResistance { get; }

        bool CanConfigureCoupling { get; }

        IEnumerable<double> ChargeRanges { get; }

        IEnumerable<uint> CombFilterOrders { get; }

        IEnumerable<double> CombFilterSampleRateDivisors { get; }

        Coupling1 CouplingApiDisabledCoupling { get; }

        IEnumerable<double> CurrentRanges { get; }

        ADCTimingMode DefaultADCTimingMode { get; }

        AccelSensitivityUnits1 DefaultAccelerometerSensitivityUnit { get; }

        AccelUnits2 DefaultAccelerometerUnit { get; }

        ForceUnits DefaultBridgeForceUnit { get; }

        PressureUnits DefaultBridgePressureUnit { get; }

        double DefaultBridgeResistance { get; }

        StrainUnits1 DefaultBridgeStrainUnit { get; }

        TorqueUnits DefaultBridgeTorqueUnit { get; }

        ChargeUnits DefaultChargeUnit { get; }

        CurrentUnits1 DefaultCurrentUnit { get; }

        ForceIEPESensorSensitivityUnits DefaultDynamicForceSensitivityUnit { get; }

        ForceUnits1 DefaultDynamicForceUnit { get; }

        bool DefaultFilterEnableValue { get; }

        FilterResponse1 DefaultFilterResponse { get; }

        LengthUnits2 DefaultLvdtUnit { get; }

        AIMeasurementType DefaultMeasurementType { get; }

        EddyCurrentProxProbeSensitivityUnits DefaultProximityProbeSensitivityUnit { get; }

        LengthUnits2 DefaultProximityProbeUnit { get; }

        ResistanceUnits1 DefaultResistanceUnit { get; }

        IEnumerable<double> DefaultRtdRange { get; }

        AngleUnits1 DefaultRvdtUnit { get; }

        double DefaultShuntValue { get; }

        SoundPressureUnits1 DefaultSoundPressureSensitivityUnit { get; }

        SoundPressureUnits1 DefaultSoundPressureUnit { get; }

        TemperatureUnits1 DefaultTemperatureUnit { get; }

        InputTermCfg DefaultTerminalConfiguration { get; }

        IEnumerable<double> DefaultThermistorRange { get; }

        IEnumerable<double> DefaultThermocoupleRange { get; }

        VelocityIEPESensorSensitivityUnits DefaultVelocitySensitivityUnit { get; }

        VelocityUnits DefaultVelocityUnit { get; }

        Coupling1 DefaultVoltageCoupling { get; }

        VoltageUnits1 DefaultVoltageUnit { get; }

        bool DigitalTriggersSupported { get; }

        IEnumerable<double> DisplacementRange { get; }

        bool FilterMustBeEnabled { get; }

        IEnumerable<double> FullBridgeRanges { get; }

        IEnumerable<double> HalfBridgeRanges { get; }

        IEnumerable<double> IepeVoltageRanges { get; }

        bool IsSlowModule { get; }

        double MaximumRate { get; }

        double MinimumRate { get; }

        IEnumerable<string> PhysicalChannels { get; }

        double PollInterval { get; }

        IEnumerable<double> QuarterBridgeRanges { get; }

        IEnumerable<double> RangesByTerminalConfigurationDifferential { get; }

        IEnumerable<double> RangesByTerminalConfigurationRSE { get; }

        bool RequiresSetMinRateBeforeGetMaxRate { get; }

        IEnumerable<double> ResistanceRanges { get; }

        IEnumerable<double> RtdRanges { get; }

        double SlowSamplePeriod { get; }

        IEnumerable<ACExcitWireMode> SupportedACExcitationWireModes { get; }

        IEnumerable<ADCTimingMode> SupportedADCTimingModes { get; }

        IEnumerable<AccelSensitivityUnits1> SupportedAccelerometerSensitivityUnits { get; }

        IEnumerable<AccelUnits2> SupportedAccelerometerUnits { get; }

        IEnumerable<string> SupportedAnalogTerminals { get; }

        IEnumerable<BridgeConfiguration1> SupportedBridgeConfigurations { get; }

        IEnumerable<ForceUnits> SupportedBridgeForceUnits { get; }

        IEnumerable<PressureUnits> SupportedBridgePressureUnits { get; }

        IEnumerable<BridgeShuntCalSource> SupportedBridgeShuntCalibrationASources { get; }

        IEnumerable<BridgeShuntCalSource> SupportedBridgeShuntCalibrationBSources { get; }

        IEnumerable<BridgeShuntCalSource> SupportedBridgeShuntCalibrationSources { get; }

        IEnumerable<StrainUnits1> SupportedBridgeStrainUnits { get; }

        IEnumerable<TorqueUnits> SupportedBridgeTorqueUnits { get; }

        IEnumerable<CJCSource1> SupportedCJCSources { get; }

        IEnumerable<Coupling1> SupportedChargeCouplings { get; }

        IEnumerable<ChargeUnits> SupportedChargeUnits { get; }

        IEnumerable<Coupling1> SupportedCouplings { get; }

        IEnumerable<CurrentUnits1> SupportedCurrentUnits { get; }

        IEnumerable<string> SupportedDigitalReferenceTerminals { get; }

        IEnumerable<string> SupportedDigitalStartTerminals { get; }

        IEnumerable<double> SupportedDiscreteFilterFrequencies { get; }

        IEnumerable<ForceIEPESensorSensitivityUnits> SupportedDynamicForceSensitivityUnits { get; }

        IEnumerable<ForceUnits1> SupportedDynamicForceUnits { get; }

        IEnumerable<FilterResponse1> SupportedFilterResponses { get; }

        IEnumerable<ExcitationSource> SupportedIepeCurrentExcitationSources { get; }

        IEnumerable<double> SupportedInternalCurrentExcitationValues { get; }

        IEnumerable<double> SupportedInternalIepeCurrentExcitationValues { get; }

        IEnumerable<double> SupportedInternalVoltageExcitationValues { get; }

        IEnumerable<double> SupportedLowpassFilterCutoffs { get; }

        IEnumerable<LengthUnits2> SupportedLvdtUnits { get; }

        IEnumerable<AIMeasurementType> SupportedMeasurementTypes { get; }

        IEnumerable<ExcitationSource> SupportedNonIepeCurrentExcitationSources { get; }

        IEnumerable<EddyCurrentProxProbeSensitivityUnits> SupportedProximityProbeSensitvityUnits { get; }

        IEnumerable<LengthUnits2> SupportedProximityProbeUnits { get; }

        IEnumerable<ResistanceConfiguration> SupportedResistanceResistanceConfigurationTypes { get; }

        IEnumerable<ResistanceUnits1> SupportedResistanceUnits { get; }

        IEnumerable<ResistanceConfiguration> SupportedRtdResistanceConfigurationTypes { get; }

        IEnumerable<RTDType1> SupportedRtdTypes { get; }

        IEnumerable<AngleUnits1> SupportedRvdtUnits { get; }

        IEnumerable<double> SupportedShuntCalibrationAResistances { get; }

        IEnumerable<double> SupportedShuntCalibrationBResistances { get; }

        IEnumerable<double> SupportedShuntCalibrationResistances { get; }

        IEnumerable<ShuntCalSelect> SupportedShuntCalibrationSelectValues { get; }

        IEnumerable<ShuntElementLocation> SupportedShuntElementLocations { get; }

        IEnumerable<CurrentShuntResistorLocation1> SupportedShuntResistorLocations { get; }

        IEnumerable<SoundPressureUnits1> SupportedSoundPressureSensitivityUnits { get; }

        IEnumerable<SoundPressureUnits1> SupportedSoundPressureUnits { get; }

        IEnumerable<StrainGageBridgeType1> SupportedStrainBridgeConfigurations { get; }

        IEnumerable<TemperatureUnits1> SupportedTemperatureUnits { get; }

        IEnumerable<InputTermCfg> SupportedTerminalConfigurations { get; }

        IEnumerable<ResistanceConfiguration> SupportedThermistorResistanceConfigurations { get; }

        IEnumerable<ThermocoupleType1> SupportedThermocoupleTypes { get; }

        IEnumerable<SampleTimingType> SupportedTimingTypes { get; }

        IEnumerable<VelocityIEPESensorSensitivityUnits> SupportedVelocitySensitivityUnits { get; }

        IEnumerable<VelocityUnits> SupportedVelocityUnits { get; }

        IEnumerable<ExcitationSource> SupportedVoltageExcitationSources { get; }

        IEnumerable<VoltageUnits1> SupportedVoltageUnits { get; }

        bool SupportsChopEnable { get; }

        bool SupportsCurrentThresholdDetection { get; }

        bool SupportsFilterEnable { get; }

        bool SupportsFilterFrequency { get; }

        bool SupportsFilterOrder { get; }

        bool SupportsFilterResponse { get; }

        bool SupportsPerChannelFilterSettings { get; }

        bool SupportsPowerFaultDetection { get; }

        bool SupportsShuntCalibration { get; }

        bool SupportsShuntCalibrationResistanceConfiguration { get; }

        bool SupportsShuntCalibrationSourceConfiguration { get; }

        bool TerminalConfigurationAffectsRange { get; }

        IEnumerable<string> Terminals { get; }

        IEnumerable<double> ThermistorRanges { get; }

        IEnumerable<double> ThermocoupleRanges { get; }

        bool TimeTriggersSupported { get; }

        IEnumerable<double> VoltageRanges { get; }

        IEnumerable<double> VoltageRangesForCurrentRanges { get; }
    }

    internal interface IAnalogOutputDatasheet : IDatasheet
    {
        IEnumerable<string> PhysicalChannels { get; }

        IEnumerable<AOOutputChannelType> SupportedOutputTypes { get; }

        IEnumerable<SampleTimingType> SupportedTimingTypes { get; }

        double MinimumRate { get; }

        IEnumerable<double> VoltageRanges { get; }

        IEnumerable<VoltageUnits2> SupportedVoltageUnits { get; }

        VoltageUnits2 DefaultVoltageUnit { get; }

        IEnumerable<double> CurrentRanges { get; }

        IEnumerable<CurrentUnits1> SupportedCurrentUnits { get; }

        CurrentUnits1 DefaultCurrentUnit { get; }
    }

    internal interface IDigitalInputDatasheet : IDatasheet
    {
        IEnumerable<string> PhysicalLines { get; }
    }

    internal interface IDigitalOutputDatasheet : IDatasheet
    {
        IEnumerable<string> PhysicalLines { get; }
    }

    internal interface ICounterOutputDatasheet : IDatasheet
    {
        IEnumerable<string> PhysicalChannels { get; }

        uint MaximumSize { get; }

        int MaximumTimebase { get; }

        string PulseFrequencyOutDefaultTerminal { get; }

        IEnumerable<string> Terminals { get; }
    }

    internal interface ICounterInputDatasheet : IDatasheet
    {
        IEnumerable<string> PhysicalChannels { get; }

        uint MaximumSize { get; }

        int MaximumTimebase { get; }

        IEnumerable<string> Terminals { get; }

        IEnumerable<CIMeasurementType> SupportedMeasurementTypes { get; }

        bool SupportsMultipleCounters { get; }

        CounterFrequencyMethod FrequencyMeasurementMethod { get; }

        IEnumerable<double> FrequencyRange { get; }

        double AngularDefaultPulseRatio { get; }

        double LinearDefaultPulseRatio { get; }

        EncoderType2 EncoderDefaultDecodingType { get; }

        double AngularPositionDefaultMaximumValue { get; }

        double LinearPositionDefaultMaximumValue { get; }

        double AngularVelocityDefaultMaximumValue { get; }

        double LinearVelocityDefaultMaximumValue { get; }

        double AngularPositionDefaultMinimumValue { get; }

        double LinearPositionDefaultMinimumValue { get; }

        double AngularVelocityDefaultMinimumValue { get; }

        double LinearVelocityDefaultMinimumValue { get; }

        string DutyCycleDefaultTerminal { get; }

        string EventCounterDefaultTerminal { get; }

        string FrequencyCounterDefaultTerminal { get; }

        string PulseWidthCounterDefaultTerminal { get; }

        string PositionDefaultTerminalA { get; }

        string PositionDefaultTerminalB { get; }

        string PositionDefaultTerminalZ { get; }

        string VelocityDefaultTerminalA { get; }

        string VelocityDefaultTerminalB { get; }

        IEnumerable<Edge1> SupportedActiveEdges { get; }

        IEnumerable<CountDirection1> SupportedCountDirections { get; }

        IEnumerable<SourceSelection> SupportedCountDirectionControlTypes { get; }

        IEnumerable<SourceSelection> SupportedResetControlTypes { get; }

        IEnumerable<SampleTimingType> SupportedTimingTypes { get; }

        double MinimumRate { get; }
    }

    /// <summary>
    /// Names a product and one of its channels; a simulated module's product identifier, when
    /// given, picks the datasheet of that module.
    /// </summary>
    internal sealed class HardwareIdentifier
    {
        public HardwareIdentifier(uint productIdentifier, string channelName)
            : this(productIdentifier, channelName, 0)
        {
        }

        public HardwareIdentifier(uint productIdentifier, string channelName, uint simulatedProductIdentifier)
        {
            ProductIdentifier = productIdentifier;
            ChannelName = channelName;
            SimulatedProductIdentifier = simulatedProductIdentifier;
        }

        public uint ProductIdentifier { get; }

        public string ChannelName { get; }

        public uint SimulatedProductIdentifier { get; }
    }

    /// <summary>
    /// Reads {"products": [{"productNumber": n, "name": ..., "busType": ..., "slotNumber": n,
    /// "isBankDevice": b, "analogInput": {...}, "digitalInput": {...}, "digitalOutput": {...}, ...}]}. A
    /// section may hold "channels": {"ctr0": {...}}, whose properties win over the section's for that channel.
    /// </summary>
    internal class DatasheetFactory : IDatasheetFactory
    {
        private readonly Dictionary<uint, JObject> products;

        public DatasheetFactory(string jsonPath)
        {
            products = JObject.Parse(File.ReadAllText(jsonPath))["products"]
                .Cast<JObject>()
                .ToDictionary(product => (uint)product["productNumber"]);
        }

        public IAnalogInputDatasheet CreateAnalogInputDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "analogInput", identifier.ChannelName);
        }

        public IAnalogOutputDatasheet CreateAnalogOutputDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "analogOutput", identifier.ChannelName);
        }

        public IDigitalInputDatasheet CreateDigitalInputDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "digitalInput", identifier.ChannelName);
        }

        public IDigitalOutputDatasheet CreateDigitalOutputDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "digitalOutput", identifier.ChannelName);
        }

        public ICounterOutputDatasheet CreateCounterOutputDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "counterOutput", identifier.ChannelName);
        }

        public ICounterOutputDatasheet CreateCounterOutputPfiLineDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "counterOutputPfiLine", identifier.ChannelName);
        }

        public ICounterInputDatasheet CreateCounterInputDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "counterInput", identifier.ChannelName);
        }

        public ICounterInputDatasheet CreateCounterInputPfiLineDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "counterInputPfiLine", identifier.ChannelName);
        }

        private JObject Product(HardwareIdentifier identifier)
        {
            var productIdentifier = identifier.SimulatedProductIdentifier != 0 ? identifier.SimulatedProductIdentifier : identifier.ProductIdentifier;
            if (!products.TryGetValue(productIdentifier, out var product))
            {
                throw new ArgumentException($"No datasheet for product 0x{productIdentifier:X}");
            }

            return product;
        }

        /// <summary>
        /// One datasheet of a product: the product's properties, then those of one of its sections.
        /// </summary>
        private sealed class Datasheet : IAnalogInputDatasheet, IAnalogOutputDatasheet, IDigitalInputDatasheet, IDigitalOutputDatasheet, ICounterOutputDatasheet, ICounterInputDatasheet
        {
            private readonly JObject product;
            private readonly JObject section;

            public Datasheet(JObject product, string section, string channelName)
            {
                this.product = product;
                this.section = product[section] as JObject ?? new JObject();
                ChannelName = channelName;
                if (!string.IsNullOrEmpty(channelName) && (this.section["physicalChannels"] ?? this.section["physicalLines"]) is JArray channels && !channels.Any(c => (string)c == channelName))
                {
                    var code = NationalInstruments.DAQmx.Simulated.DriverStatus.PhysicalChannelNotFound;
                    throw new DaqException(code, NationalInstruments.DAQmx.Simulated.DriverStatus.Message(code), "{}");
                }
            }

            public string ChannelName { get; }

            public uint SlotNumber => (uint?)product["slotNumber"] ?? 0;

            public bool IsBankDevice => (bool?)product["isBankDevice"] ?? false;

            public string DeviceName => (string)product["name"];

            public BusType BusType => Enum.Parse<BusType>((string)product["busType"], true);

            public IEnumerable<string> PhysicalLines => Get<string[]>("physicalLines");

            public IEnumerable<string> PhysicalChannels => Get<string[]>("physicalChannels");

            public uint MaximumSize => Get<uint>("maximumSize");

            public int MaximumTimebase => Get<int>("maximumTimebase");

            public string PulseFrequencyOutDefaultTerminal => Get<string>("pulseFrequencyOutDefaultTerminal");

            public IEnumerable<string> Terminals => Get<string[]>("terminals");

            IEnumerable<CIMeasurementType> ICounterInputDatasheet.SupportedMeasurementTypes => Get<CIMeasurementType[]>("supportedMeasurementTypes");

            public IEnumerable<AIMeasurementType> SupportedMeasurementTypes => Get<List<AIMeasurementType>>("supportedMeasurementTypes");

            public bool SupportsMultipleCounters => Get<bool>("supportsMultipleCounters");

            public CounterFrequencyMethod FrequencyMeasurementMethod => Get<CounterFrequencyMethod>("frequencyMeasurementMethod");

            public IEnumerable<double> FrequencyRange => Get<double[]>("frequencyRange");

            public double AngularDefaultPulseRatio => Get<double>("angularDefaultPulseRatio");

            public double LinearDefaultPulseRatio => Get<double>("linearDefaultPulseRatio");

            public EncoderType2 EncoderDefaultDecodingType => Get<EncoderType2>("encoderDefaultDecodingType");

            public double AngularPositionDefaultMaximumValue => Get<double>("angularPositionDefaultMaximumValue");

            public double LinearPositionDefaultMaximumValue => Get<double>("linearPositionDefaultMaximumValue");

            public double AngularVelocityDefaultMaximumValue => Get<double>("angularVelocityDefaultMaximumValue");

            public double LinearVelocityDefaultMaximumValue => Get<double>("linearVelocityDefaultMaximumValue");

            public double AngularPositionDefaultMinimumValue => Get<double>("angularPositionDefaultMinimumValue");

            public double LinearPositionDefaultMinimumValue => Get<double>("linearPositionDefaultMinimumValue");

            public double AngularVelocityDefaultMinimumValue => Get<double>("angularVelocityDefaultMinimumValue");

            public double LinearVelocityDefaultMinimumValue => Get<double>("linearVelocityDefaultMinimumValue");

            public string DutyCycleDefaultTerminal => Get<string>("dutyCycleDefaultTerminal");

            public string EventCounterDefaultTerminal => Get<string>("eventCounterDefaultTerminal");

            public string FrequencyCounterDefaultTerminal => Get<string>("frequencyCounterDefaultTerminal");

            public string PulseWidthCounterDefaultTerminal => Get<string>("pulseWidthCounterDefaultTerminal");

            public string PositionDefaultTerminalA => Get<string>("positionDefaultTerminalA");

            public string PositionDefaultTerminalB => Get<string>("positionDefaultTerminalB");

            public string PositionDefaultTerminalZ => Get<string>("positionDefaultTerminalZ");

            public string VelocityDefaultTerminalA => Get<string>("velocityDefaultTerminalA");

            public string VelocityDefaultTerminalB => Get<string>("velocityDefaultTerminalB");

            public IEnumerable<Edge1> SupportedActiveEdges => Get<Edge1[]>("supportedActiveEdges");

            public IEnumerable<CountDirection1> SupportedCountDirections => Get<CountDirection1[]>("supportedCountDirections");

            public IEnumerable<SourceSelection> SupportedCountDirectionControlTypes => Get<SourceSelection[]>("supportedCountDirectionControlTypes");

            public IEnumerable<SourceSelection> SupportedResetControlTypes => Get<SourceSelection[]>("supportedResetControlTypes");

            public IEnumerable<SampleTimingType> SupportedTimingTypes => Get<SampleTimingType[]>("supportedTimingTypes");

            public double MinimumRate => Get<double>("minimumRate");

            public IEnumerable<uint> ADCCustomTimingModeRange => Get<List<uint>>("adcCustomTimingModeRange");

            public bool AnalogTriggersSupported => Get<bool>("analogTriggersSupported");

            public IEnumerable<uint> BrickwallFilterOrders => Get<List<uint>>("brickwallFilterOrders");

            public bool BridgeConfigurationAffectsRange => Get<bool>("bridgeConfigurationAffectsRange");

            public IEnumerable<double> BridgeRanges => Get<List<double>>("bridgeRanges");

            public IEnumerable<uint> ButterworthFilterOrders => Get<List<uint>>("butterworthFilterOrders");

            public IEnumerable<double> ButterworthSampleClockTimebaseMultipliers => Get<List<double>>("butterworthSampleClockTimebaseMultipliers");

            public bool CanConfigureBridgeResistance => Get<bool>("canConfigureBridgeResistance");

            public bool CanConfigureCoupling => Get<bool>("canConfigureCoupling");

            public IEnumerable<double> ChargeRanges => Get<List<double>>("chargeRanges");

            public IEnumerable<uint> CombFilterOrders => Get<List<uint>>("combFilterOrders");

            public IEnumerable<double> CombFilterSampleRateDivisors => Get<List<double>>("combFilterSampleRateDivisors");

            public Coupling1 CouplingApiDisabledCoupling => Get<Coupling1>("couplingApiDisabledCoupling");

            public IEnumerable<double> CurrentRanges => Get<List<double>>("currentRanges");

            public ADCTimingMode DefaultADCTimingMode => Get<ADCTimingMode>("defaultADCTimingMode");

            public AccelSensitivityUnits1 DefaultAccelerometerSensitivityUnit => Get<AccelSensitivityUnits1>("defaultAccelerometerSensitivityUnit");

            public AccelUnits2 DefaultAccelerometerUnit => Get<AccelUnits2>("defaultAccelerometerUnit");

            public ForceUnits DefaultBridgeForceUnit => Get<ForceUnits>("defaultBridgeForceUnit");

            public PressureUnits DefaultBridgePressureUnit => Get<PressureUnits>("defaultBridgePressureUnit");

            public double DefaultBridgeResistance => Get<double>("defaultBridgeResistance");

            public StrainUnits1 DefaultBridgeStrainUnit => Get<StrainUnits1>("defaultBridgeStrainUnit");

            public TorqueUnits DefaultBridgeTorqueUnit => Get<TorqueUnits>("defaultBridgeTorqueUnit");

            public ChargeUnits DefaultChargeUnit => Get<ChargeUnits>("defaultChargeUnit");

            public CurrentUnits1 DefaultCurrentUnit => Get<CurrentUnits1>("defaultCurrentUnit");

            public ForceIEPESensorSensitivityUnits DefaultDynamicForceSensitivityUnit => Get<ForceIEPESensorSensitivityUnits>("defaultDynamicForceSensitivityUnit");

            public ForceUnits1 DefaultDynamicForceUnit => Get<ForceUnits1>("defaultDynamicForceUnit");

            public bool DefaultFilterEnableValue => Get<bool>("defaultFilterEnableValue");

            public FilterResponse1 DefaultFilterResponse => Get<FilterResponse1>("defaultFilterResponse");

            public LengthUnits2 DefaultLvdtUnit => Get<LengthUnits2>("defaultLvdtUnit");

            public AIMeasurementType DefaultMeasurementType => Get<AIMeasurementType>("defaultMeasurementType");

            public EddyCurrentProxProbeSensitivityUnits DefaultProximityProbeSensitivityUnit => Get<EddyCurrentProxProbeSensitivityUnits>("defaultProximityProbeSensitivityUnit");

            public LengthUnits2 DefaultProximityProbeUnit => Get<LengthUnits2>("defaultProximityProbeUnit");

            public ResistanceUnits1 DefaultResistanceUnit => Get<ResistanceUnits1>("defaultResistanceUnit");

            public IEnumerable<double> DefaultRtdRange => Get<List<double>>("defaultRtdRange");

            public AngleUnits1 DefaultRvdtUnit => Get<AngleUnits1>("defaultRvdtUnit");

            public double DefaultShuntValue => Get<double>("defaultShuntValue");

            public SoundPressureUnits1 DefaultSoundPressureSensitivityUnit => Get<SoundPressureUnits1>("defaultSoundPressureSensitivityUnit");

            public SoundPressureUnits1 DefaultSoundPressureUnit => Get<SoundPressureUnits1>("defaultSoundPressureUnit");

            public TemperatureUnits1 DefaultTemperatureUnit => Get<TemperatureUnits1>("defaultTemperatureUnit");

            public InputTermCfg DefaultTerminalConfiguration => Get<InputTermCfg>("defaultTerminalConfiguration");

            public IEnumerable<double> DefaultThermistorRange => Get<List<double>>("defaultThermistorRange");

            public IEnumerable<double> DefaultThermocoupleRange => Get<List<double>>("defaultThermocoupleRange");

            public VelocityIEPESensorSensitivityUnits DefaultVelocitySensitivityUnit => Get<VelocityIEPESensorSensitivityUnits>("defaultVelocitySensitivityUnit");

            public VelocityUnits DefaultVelocityUnit => Get<VelocityUnits>("defaultVelocityUnit");

            public Coupling1 DefaultVoltageCoupling => Get<Coupling1>("defaultVoltageCoupling");

            public VoltageUnits1 DefaultVoltageUnit => Get<VoltageUnits1>("defaultVoltageUnit");

            public bool DigitalTriggersSupported => Get<bool>("digitalTriggersSupported");

            public IEnumerable<double> DisplacementRange => Get<List<double>>("displacementRange");

            public bool FilterMustBeEnabled => Get<bool>("filterMustBeEnabled");

            public IEnumerable<double> FullBridgeRanges => Get<List<double>>("fullBridgeRanges");

            public IEnumerable<double> HalfBridgeRanges => Get<List<double>>("halfBridgeRanges");

            public IEnumerable<double> IepeVoltageRanges => Get<List<double>>("iepeVoltageRanges");

            public bool IsSlowModule => Get<bool>("isSlowModule");

            public double MaximumRate => Get<double>("maximumRate");

            public double PollInterval => Get<double>("pollInterval");

            public IEnumerable<double> QuarterBridgeRanges => Get<List<double>>("quarterBridgeRanges");

            public IEnumerable<double> RangesByTerminalConfigurationDifferential => Get<List<double>>("rangesByTerminalConfigurationDifferential");

            public IEnumerable<double> RangesByTerminalConfigurationRSE => Get<List<double>>("rangesByTerminalConfigurationRSE");

            public bool RequiresSetMinRateBeforeGetMaxRate => Get<bool>("requiresSetMinRateBeforeGetMaxRate");

            public IEnumerable<double> ResistanceRanges => Get<List<double>>("resistanceRanges");

            public IEnumerable<double> RtdRanges => Get<List<double>>("rtdRanges");

            public double SlowSamplePeriod => Get<double>("slowSamplePeriod");

            public IEnumerable<ACExcitWireMode> SupportedACExcitationWireModes => Get<List<ACExcitWireMode>>("supportedACExcitationWireModes");

            public IEnumerable<ADCTimingMode> SupportedADCTimingModes => Get<List<ADCTimingMode>>("supportedADCTimingModes");

            public IEnumerable<AccelSensitivityUnits1> SupportedAccelerometerSensitivityUnits => Get<List<AccelSensitivityUnits1>>("supportedAccelerometerSensitivityUnits");

            public IEnumerable<AccelUnits2> SupportedAccelerometerUnits => Get<List<AccelUnits2>>("supportedAccelerometerUnits");

            public IEnumerable<string> SupportedAnalogTerminals => Get<List<string>>("supportedAnalogTerminals");

            public IEnumerable<BridgeConfiguration1> SupportedBridgeConfigurations => Get<List<BridgeConfiguration1>>("supportedBridgeConfigurations");

            public IEnumerable<ForceUnits> SupportedBridgeForceUnits => Get<List<ForceUnits>>("supportedBridgeForceUnits");

            public IEnumerable<PressureUnits> SupportedBridgePressureUnits => Get<List<PressureUnits>>("supportedBridgePressureUnits");

            public IEnumerable<BridgeShuntCalSource> SupportedBridgeShuntCalibrationASources => Get<List<BridgeShuntCalSource>>("supportedBridgeShuntCalibrationASources");

            public IEnumerable<BridgeShuntCalSource> SupportedBridgeShuntCalibrationBSources => Get<List<BridgeShuntCalSource>>("supportedBridgeShuntCalibrationBSources");

            public IEnumerable<BridgeShuntCalSource> SupportedBridgeShuntCalibrationSources => Get<List<BridgeShuntCalSource>>("supportedBridgeShuntCalibrationSources");

            public IEnumerable<StrainUnits1> SupportedBridgeStrainUnits => Get<List<StrainUnits1>>("supportedBridgeStrainUnits");

            public IEnumerable<TorqueUnits> SupportedBridgeTorqueUnits => Get<List<TorqueUnits>>("supportedBridgeTorqueUnits");

            public IEnumerable<CJCSource1> SupportedCJCSources => Get<List<CJCSource1>>("supportedCJCSources");

            public IEnumerable<Coupling1> SupportedChargeCouplings => Get<List<Coupling1>>("supportedChargeCouplings");

            public IEnumerable<ChargeUnits> SupportedChargeUnits => Get<List<ChargeUnits>>("supportedChargeUnits");

            public IEnumerable<Coupling1> SupportedCouplings => Get<List<Coupling1>>("supportedCouplings");

            public IEnumerable<CurrentUnits1> SupportedCurrentUnits => Get<List<CurrentUnits1>>("supportedCurrentUnits");

            public IEnumerable<string> SupportedDigitalReferenceTerminals => Get<List<string>>("supportedDigitalReferenceTerminals");

            public IEnumerable<string> SupportedDigitalStartTerminals => Get<List<string>>("supportedDigitalStartTerminals");

            public IEnumerable<double> SupportedDiscreteFilterFrequencies => Get<List<double>>("supportedDiscreteFilterFrequencies");

            public IEnumerable<ForceIEPESensorSensitivityUnits> SupportedDynamicForceSensitivityUnits => Get<List<ForceIEPESensorSensitivityUnits>>("supportedDynamicForceSensitivityUnits");

            public IEnumerable<ForceUnits1> SupportedDynamicForceUnits => Get<List<ForceUnits1>>("supportedDynamicForceUnits");

            public IEnumerable<FilterResponse1> SupportedFilterResponses => Get<List<FilterResponse1>>("supportedFilterResponses");

            public IEnumerable<ExcitationSource> SupportedIepeCurrentExcitationSources => Get<List<ExcitationSource>>("supportedIepeCurrentExcitationSources");

            public IEnumerable<double> SupportedInternalCurrentExcitationValues => Get<List<double>>("supportedInternalCurrentExcitationValues");

            public IEnumerable<double> SupportedInternalIepeCurrentExcitationValues => Get<List<double>>("supportedInternalIepeCurrentExcitationValues");

            public IEnumerable<double> SupportedInternalVoltageExcitationValues => Get<List<double>>("supportedInternalVoltageExcitationValues");

            public IEnumerable<double> SupportedLowpassFilterCutoffs => Get<List<double>>("supportedLowpassFilterCutoffs");

            public IEnumerable<LengthUnits2> SupportedLvdtUnits => Get<List<LengthUnits2>>("supportedLvdtUnits");

            public IEnumerable<ExcitationSource> SupportedNonIepeCurrentExcitationSources => Get<List<ExcitationSource>>("supportedNonIepeCurrentExcitationSources");

            public IEnumerable<EddyCurrentProxProbeSensitivityUnits> SupportedProximityProbeSensitvityUnits => Get<List<EddyCurrentProxProbeSensitivityUnits>>("supportedProximityProbeSensitvityUnits");

            public IEnumerable<LengthUnits2> SupportedProximityProbeUnits => Get<List<LengthUnits2>>("supportedProximityProbeUnits");

            public IEnumerable<ResistanceConfiguration> SupportedResistanceResistanceConfigurationTypes => Get<List<ResistanceConfiguration>>("supportedResistanceResistanceConfigurationTypes");

            public IEnumerable<ResistanceUnits1> SupportedResistanceUnits => Get<List<ResistanceUnits1>>("supportedResistanceUnits");

            public IEnumerable<ResistanceConfiguration> SupportedRtdResistanceConfigurationTypes => Get<List<ResistanceConfiguration>>("supportedRtdResistanceConfigurationTypes");

            public IEnumerable<RTDType1> SupportedRtdTypes => Get<List<RTDType1>>("supportedRtdTypes");

            public IEnumerable<AngleUnits1> SupportedRvdtUnits => Get<List<AngleUnits1>>("supportedRvdtUnits");

            public IEnumerable<double> SupportedShuntCalibrationAResistances => Get<List<double>>("supportedShuntCalibrationAResistances");

            public IEnumerable<double> SupportedShuntCalibrationBResistances => Get<List<double>>("supportedShuntCalibrationBResistances");

            public IEnumerable<double> SupportedShuntCalibrationResistances => Get<List<double>>("supportedShuntCalibrationResistances");

            public IEnumerable<ShuntCalSelect> SupportedShuntCalibrationSelectValues => Get<List<ShuntCalSelect>>("supportedShuntCalibrationSelectValues");

            public IEnumerable<ShuntElementLocation> SupportedShuntElementLocations => Get<List<ShuntElementLocation>>("supportedShuntElementLocations");

            public IEnumerable<CurrentShuntResistorLocation1> SupportedShuntResistorLocations => Get<List<CurrentShuntResistorLocation1>>("supportedShuntResistorLocations");

            public IEnumerable<SoundPressureUnits1> SupportedSoundPressureSensitivityUnits => Get<List<SoundPressureUnits1>>("supportedSoundPressureSensitivityUnits");

            public IEnumerable<SoundPressureUnits1> SupportedSoundPressureUnits => Get<List<SoundPressureUnits1>>("supportedSoundPressureUnits");

            public IEnumerable<StrainGageBridgeType1> SupportedStrainBridgeConfigurations => Get<List<StrainGageBridgeType1>>("supportedStrainBridgeConfigurations");

            public IEnumerable<TemperatureUnits1> SupportedTemperatureUnits => Get<List<TemperatureUnits1>>("supportedTemperatureUnits");

            public IEnumerable<InputTermCfg> SupportedTerminalConfigurations => Get<List<InputTermCfg>>("supportedTerminalConfigurations");

            public IEnumerable<ResistanceConfiguration> SupportedThermistorResistanceConfigurations => Get<List<ResistanceConfiguration>>("supportedThermistorResistanceConfigurations");

            public IEnumerable<ThermocoupleType1> SupportedThermocoupleTypes => Get<List<ThermocoupleType1>>("supportedThermocoupleTypes");

            public IEnumerable<VelocityIEPESensorSensitivityUnits> SupportedVelocitySensitivityUnits => Get<List<VelocityIEPESensorSensitivityUnits>>("supportedVelocitySensitivityUnits");

            public IEnumerable<VelocityUnits> SupportedVelocityUnits => Get<List<VelocityUnits>>("supportedVelocityUnits");

            public IEnumerable<ExcitationSource> SupportedVoltageExcitationSources => Get<List<ExcitationSource>>("supportedVoltageExcitationSources");

            public IEnumerable<VoltageUnits1> SupportedVoltageUnits => Get<List<VoltageUnits1>>("supportedVoltageUnits");

            public bool SupportsChopEnable => Get<bool>("supportsChopEnable");

            public bool SupportsCurrentThresholdDetection => Get<bool>("supportsCurrentThresholdDetection");

            public bool SupportsFilterEnable => Get<bool>("supportsFilterEnable");

            public bool SupportsFilterFrequency => Get<bool>("supportsFilterFrequency");

            public bool SupportsFilterOrder => Get<bool>("supportsFilterOrder");

            public bool SupportsFilterResponse => Get<bool>("supportsFilterResponse");

            public bool SupportsPerChannelFilterSettings => Get<bool>("supportsPerChannelFilterSettings");

            public bool SupportsPowerFaultDetection => Get<bool>("supportsPowerFaultDetection");

            public bool SupportsShuntCalibration => Get<bool>("supportsShuntCalibration");

            public bool SupportsShuntCalibrationResistanceConfiguration => Get<bool>("supportsShuntCalibrationResistanceConfiguration");

            public bool SupportsShuntCalibrationSourceConfiguration => Get<bool>("supportsShuntCalibrationSourceConfiguration");

            public bool TerminalConfigurationAffectsRange => Get<bool>("terminalConfigurationAffectsRange");

            public IEnumerable<double> ThermistorRanges => Get<List<double>>("thermistorRanges");

            public IEnumerable<double> ThermocoupleRanges => Get<List<double>>("thermocoupleRanges");

            public bool TimeTriggersSupported => Get<bool>("timeTriggersSupported");

            public IEnumerable<double> VoltageRanges => Get<List<double>>("voltageRanges");

            public IEnumerable<double> VoltageRangesForCurrentRanges => Get<List<double>>("voltageRangesForCurrentRanges");

            public IEnumerable<AOOutputChannelType> SupportedOutputTypes => Get<AOOutputChannelType[]>("supportedOutputTypes");

            IEnumerable<VoltageUnits2> IAnalogOutputDatasheet.SupportedVoltageUnits => Get<VoltageUnits2[]>("supportedVoltageUnits");

            VoltageUnits2 IAnalogOutputDatasheet.DefaultVoltageUnit => Get<VoltageUnits2>("defaultVoltageUnit");

            private T Get<T>(string name)
            {
                var token = section["channels"]?[ChannelName ?? string.Empty]?[name] ?? section[name] ?? product[name];
                if (token != null)
                {
                    return token.ToObject<T>();
                }

                if (section.HasValues)
                {
                    throw new KeyNotFoundException($"The datasheet of {DeviceName} has no {name}");
                }

                // A product without a section of this kind has nothing of it: empty lists, default values.
                return typeof(T).IsArray || typeof(T).IsGenericType ? new JArray().ToObject<T>() : default(T);
            }
        }
    }
}
