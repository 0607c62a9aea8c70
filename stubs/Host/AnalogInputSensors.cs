// Stand-in for the measurement host program's analog-input sensor kinds (the sub-namespaces of
// NationalInstruments.InstrumentFramework.AnalogInput): each kind's parameters and capabilities.
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.AnalogInput.Voltage
{
    public class SensorParameters : AnalogInput.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units, double excitationValue)
            : base(SensorType.Voltage, minimum, maximum, units)
        {
            ExcitationValue = excitationValue;
        }

        public double ExcitationValue { get; }
    }

    public class SensorCapabilities : AnalogInput.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, bool supportsExcitation, IEnumerable<ExcitationSource> excitationSources, IEnumerable<double> excitationValues)
            : base(sources, units)
        {
            SupportsExcitation = supportsExcitation;
            ExcitationSources = excitationSources;
            ExcitationValues = excitationValues;
        }

        public bool SupportsExcitation { get; }

        public IEnumerable<ExcitationSource> ExcitationSources { get; }

        public IEnumerable<double> ExcitationValues { get; }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(-10.0, 10.0, Units.Volts, 0.0);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Charge
{
    public class SensorParameters : AnalogInput.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units)
            : base(SensorType.Charge, minimum, maximum, units)
        {
        }
    }

    public class SensorCapabilities : AnalogInput.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units)
            : base(sources, units)
        {
        }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(-1e-9, 1e-9, Units.Coulombs);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Current
{
    public class SensorParameters : AnalogInput.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units, ShuntLocation shuntLocation, double shuntResistance)
            : base(SensorType.Current, minimum, maximum, units)
        {
            ShuntLocation = shuntLocation;
            ShuntValue = shuntResistance;
        }

        public ShuntLocation ShuntLocation { get; }

        public double ShuntValue { get; }
    }

    public class SensorCapabilities : AnalogInput.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units)
            : base(sources, units)
        {
        }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(-0.02, 0.02, Units.Amps, ShuntLocation.InternalDevice, 249.0);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Resistance
{
    public class SensorParameters : AnalogInput.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units, ResistanceConnectionType resistanceConnection, double excitationValue)
            : base(SensorType.Resistance, minimum, maximum, units)
        {
            ResistanceConnection = resistanceConnection;
            ExcitationValue = excitationValue;
        }

        public ResistanceConnectionType ResistanceConnection { get; }

        public double ExcitationValue { get; }
    }

    public class SensorCapabilities : AnalogInput.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, IEnumerable<ResistanceConnectionType> connectionTypes, IEnumerable<ExcitationSource> excitationSources, IEnumerable<double> excitationValues)
            : base(sources, units)
        {
            ConnectionTypes = connectionTypes;
            ExcitationSources = excitationSources;
            ExcitationValues = excitationValues;
        }

        public IEnumerable<ResistanceConnectionType> ConnectionTypes { get; }

        public IEnumerable<ExcitationSource> ExcitationSources { get; }

        public IEnumerable<double> ExcitationValues { get; }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(100.0, 1000.0, Units.Ohms, ResistanceConnectionType.TwoWire, 0.001);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Rtd
{
    public class SensorParameters : AnalogInput.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units, ResistanceConnectionType resistanceConnection, double excitationValue, RtdType rtdType, double r0, double a, double b, double c)
            : base(SensorType.Rtd, minimum, maximum, units)
        {
            ResistanceConnection = resistanceConnection;
            ExcitationValue = excitationValue;
            RtdType = rtdType;
            R0 = r0;
            A = a;
            B = b;
            C = c;
        }

        public ResistanceConnectionType ResistanceConnection { get; }

        public double ExcitationValue { get; }

        public RtdType RtdType { get; }

        public double R0 { get; }

        public double A { get; }

        public double B { get; }

        public double C { get; }
    }

    public class SensorCapabilities : AnalogInput.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, IEnumerable<ResistanceConnectionType> connectionTypes, IEnumerable<ExcitationSource> excitationSources, IEnumerable<RtdType> rtdTypes, IEnumerable<double> excitationValues, IRange defaultRange)
            : base(sources, units)
        {
            ConnectionTypes = connectionTypes;
            ExcitationSources = excitationSources;
            RtdTypes = rtdTypes;
            ExcitationValues = excitationValues;
            DefaultRange = defaultRange;
        }

        public IEnumerable<ResistanceConnectionType> ConnectionTypes { get; }

        public IEnumerable<ExcitationSource> ExcitationSources { get; }

        public IEnumerable<RtdType> RtdTypes { get; }

        public IEnumerable<double> ExcitationValues { get; }

        public IRange DefaultRange { get; }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(0.0, 100.0, Units.DegreesC, ResistanceConnectionType.ThreeWire, 0.001, RtdType.Pt3851, 100.0, 3.9083e-3, -5.775e-7, -4.183e-12);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Thermistor
{
    public class SensorParameters : AnalogInput.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units, ResistanceConnectionType resistanceConnection, ThermistorExcitationType thermistorExcitationType, double excitationValue, double r1, double a, double b, double c)
            : base(SensorType.Thermistor, minimum, maximum, units)
        {
            ResistanceConnection = resistanceConnection;
            ThermistorExcitationType = thermistorExcitationType;
            ExcitationValue = excitationValue;
            R1 = r1;
            A = a;
            B = b;
            C = c;
        }

        public ResistanceConnectionType ResistanceConnection { get; }

        public ThermistorExcitationType ThermistorExcitationType { get; }

        public double ExcitationValue { get; }

        public double R1 { get; }

        public double A { get; }

        public double B { get; }

        public double C { get; }
    }

    public class SensorCapabilities : AnalogInput.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, IEnumerable<ResistanceConnectionType> connectionTypes, IEnumerable<ExcitationSource> currentExcitationSources, IEnumerable<ExcitationSource> voltageExcitationSources, IRange defaultRange)
            : base(sources, units)
        {
            ConnectionTypes = connectionTypes;
            CurrentExcitationSources = currentExcitationSources;
            VoltageExcitationSources = voltageExcitationSources;
            DefaultRange = defaultRange;
        }

        public IEnumerable<ResistanceConnectionType> ConnectionTypes { get; }

        public IEnumerable<ExcitationSource> CurrentExcitationSources { get; }

        public IEnumerable<ExcitationSource> VoltageExcitationSources { get; }

        public IRange DefaultRange { get; }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(0.0, 100.0, Units.DegreesC, ResistanceConnectionType.FourWire, ThermistorExcitationType.Voltage, 2.5, 5000.0, 1.295361e-3, 2.343159e-4, 1.018703e-7);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple
{
    public enum ThermocoupleType
    {
        J,
        K,
        N,
        R,
        S,
        T,
        B,
        E
    }

    public class SensorParameters : AnalogInput.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units, ThermocoupleType thermocoupleType, CjcSource cjcSource, double cjcConstantTemperature, string cjcSensorSource)
            : base(SensorType.Thermocouple, minimum, maximum, units)
        {
            ThermocoupleType = thermocoupleType;
            CjcSource = cjcSource;
            CjcConstantTemperature = cjcConstantTemperature;
            CjcSensorSource = cjcSensorSource;
        }

        public ThermocoupleType ThermocoupleType { get; }

        public CjcSource CjcSource { get; }

        public double CjcConstantTemperature { get; }

        public string CjcSensorSource { get; }
    }

    public class SensorCapabilities : AnalogInput.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, IEnumerable<ThermocoupleType> thermocoupleTypes, IEnumerable<CjcSource> cjcSources, IRange defaultRange)
            : base(sources, units)
        {
            ThermocoupleTypes = thermocoupleTypes;
            CjcSources = cjcSources;
            DefaultRange = defaultRange;
        }

        public IEnumerable<ThermocoupleType> ThermocoupleTypes { get; }

        public IEnumerable<CjcSource> CjcSources { get; }

        public IRange DefaultRange { get; }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(0.0, 100.0, Units.DegreesC, ThermocoupleType.J, CjcSource.BuiltIn, 25.0, string.Empty);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.AccelerationCharge
{
    public class SensorParameters : AnalogInput.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units, double sensitivity, Units sensitivityUnits)
            : base(SensorType.AccelerationCharge, minimum, maximum, units)
        {
            Sensitivity = sensitivity;
            SensitivityUnits = sensitivityUnits;
        }

        public double Sensitivity { get; }

        public Units SensitivityUnits { get; }
    }

    public class SensorCapabilities : AnalogInput.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units)
            : base(sources, units)
        {
        }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(-100.0, 100.0, Units.G, 10.0, Units.G);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.AccelerationFourWire
{
    public class SensorParameters : AnalogInput.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units, double sensitivity, Units sensitivityUnits, double excitationVoltage, bool useExcitationForScaling)
            : base(SensorType.AccelerationFourWire, minimum, maximum, units)
        {
            Sensitivity = sensitivity;
            SensitivityUnits = sensitivityUnits;
            ExcitationVoltage = excitationVoltage;
            UseExcitationForScaling = useExcitationForScaling;
        }

        public double Sensitivity { get; }

        public Units SensitivityUnits { get; }

        public double ExcitationVoltage { get; }

        public bool UseExcitationForScaling { get; }
    }

    public class SensorCapabilities : AnalogInput.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, IEnumerable<ExcitationSource> excitationSources, IEnumerable<double> excitationValues, IEnumerable<Units> sensitivityUnits)
            : base(sources, units)
        {
            ExcitationSources = excitationSources;
            ExcitationValues = excitationValues;
            SensitivityUnits = sensitivityUnits;
        }

        public IEnumerable<ExcitationSource> ExcitationSources { get; }

        public IEnumerable<double> ExcitationValues { get; }

        public IEnumerable<Units> SensitivityUnits { get; }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(-5.0, 5.0, Units.G, 1000.0, Units.G, 5.0, false);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Displacement
{
    public class SensorParameters : AnalogInput.SensorParameters
    {
        public SensorParameters(SensorType sensorType, double minimum, double maximum, Units units, double excitationVoltage, double excitationFrequency, ExcitationWireMode excitationWireMode, double ratiometricSensitivity)
            : base(sensorType, minimum, maximum, units)
        {
            ExcitationVoltage = excitationVoltage;
            ExcitationFrequency = excitationFrequency;
            ExcitationWireMode = excitationWireMode;
            RatiometricSensitivity = ratiometricSensitivity;
        }

        public double ExcitationVoltage { get; }

        public double ExcitationFrequency { get; }

        public ExcitationWireMode ExcitationWireMode { get; }

        public double RatiometricSensitivity { get; }
    }

    public class SensorCapabilities : AnalogInput.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, IEnumerable<ExcitationSource> excitationSources, IEnumerable<double> excitationValues, IEnumerable<ExcitationWireMode> excitationWireModes)
            : base(sources, units)
        {
            ExcitationSources = excitationSources;
            ExcitationValues = excitationValues;
            ExcitationWireModes = excitationWireModes;
        }

        public IEnumerable<ExcitationSource> ExcitationSources { get; }

        public IEnumerable<double> ExcitationValues { get; }

        public IEnumerable<ExcitationWireMode> ExcitationWireModes { get; }

        public static ISensorParameters GetDefaultSensorParameters(SensorType sensorType)
        {
            return sensorType == SensorType.Rvdt
                ? new SensorParameters(sensorType, -70.0, 70.0, Units.Degrees, 1.0, 2500.0, ExcitationWireMode.FourWire, 50.0)
                : new SensorParameters(sensorType, -0.1, 0.1, Units.Meters, 1.0, 2500.0, ExcitationWireMode.FourWire, 50.0);
        }
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.EddyCurrentProximityProbe
{
    public class SensorParameters : AnalogInput.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units, double sensitivity, Units sensitivityUnits)
            : base(SensorType.EddyCurrentProximityProbe, minimum, maximum, units)
        {
            Sensitivity = sensitivity;
            SensitivityUnits = sensitivityUnits;
        }

        public double Sensitivity { get; }

        public Units SensitivityUnits { get; }
    }

    public class SensorCapabilities : AnalogInput.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units)
            : base(sources, units)
        {
        }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(0.0, 0.00254, Units.Meters, 200.0, Units.MillivoltsPerMil);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Bridge
{
    public enum BridgeConfiguration
    {
        FullBridge,
        HalfBridge,
        QuarterBridge,
        NoBridge,
        FullBridgeI,
        FullBridgeII,
        FullBridgeIII,
        HalfBridgeI,
        HalfBridgeII,
        QuarterBridgeI,
        QuarterBridgeII
    }

    /// <summary>
    /// What every bridge sensor has: configuration, excitation, null offset and shunt calibration.
    /// </summary>
    public abstract class SensorParameters : AnalogInput.SensorParameters
    {
        protected SensorParameters(SensorType sensorType, double minimum, double maximum, Units units, BridgeConfiguration bridgeConfiguration, double excitationVoltage, bool enableNullOffset, double initialVoltage, bool enableShuntCalibration, double gainAdjustment, ShuntCalibrationSelect shuntCalibrationSelect, ShuntCalibrationSource shuntCalibrationSource, double shuntCalibrationResistance)
            : base(sensorType, minimum, maximum, units)
        {
            BridgeConfiguration = bridgeConfiguration;
            ExcitationVoltage = excitationVoltage;
            EnableNullOffset = enableNullOffset;
            InitialVoltage = initialVoltage;
            EnableShuntCalibration = enableShuntCalibration;
            GainAdjustment = gainAdjustment;
            ShuntCalibrationSelect = shuntCalibrationSelect;
            ShuntCalibrationSource = shuntCalibrationSource;
            ShuntCalibrationResistance = shuntCalibrationResistance;
        }

        public BridgeConfiguration BridgeConfiguration { get; }

        public double ExcitationVoltage { get; }

        public bool EnableNullOffset { get; }

        public double InitialVoltage { get; }

        public bool EnableShuntCalibration { get; }

        public double GainAdjustment { get; }

        public ShuntCalibrationSelect ShuntCalibrationSelect { get; }

        public ShuntCalibrationSource ShuntCalibrationSource { get; }

        public double ShuntCalibrationResistance { get; }
    }

    /// <summary>
    /// What every bridge sensor offers: configurations, excitation and shunt calibration.
    /// </summary>
    public abstract class SensorCapabilities : AnalogInput.SensorCapabilities
    {
        protected SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, IEnumerable<BridgeConfiguration> bridgeConfigurations, IEnumerable<ExcitationSource> excitationSources, IEnumerable<double> excitationValues, bool supportsShuntCalibration, IEnumerable<ShuntCalibrationSelect> shuntCalibrationSelectValues, IEnumerable<ShuntElementLocation> shuntElementLocations, double defaultBridgeResistance)
            : base(sources, units)
        {
            BridgeConfigurations = bridgeConfigurations;
            ExcitationSources = excitationSources;
            ExcitationValues = excitationValues;
            SupportsShuntCalibration = supportsShuntCalibration;
            ShuntCalibrationSelectValues = shuntCalibrationSelectValues;
            ShuntElementLocations = shuntElementLocations;
            DefaultBridgeResistance = defaultBridgeResistance;
        }

        public IEnumerable<BridgeConfiguration> BridgeConfigurations { get; }

        public IEnumerable<ExcitationSource> ExcitationSources { get; }

        public IEnumerable<double> ExcitationValues { get; }

        public bool SupportsShuntCalibration { get; }

        public IEnumerable<ShuntCalibrationSelect> ShuntCalibrationSelectValues { get; }

        public IEnumerable<ShuntElementLocation> ShuntElementLocations { get; }

        public double DefaultBridgeResistance { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Bridge.LoadCell
{
    public class SensorParameters : Bridge.SensorParameters
    {
        public SensorParameters(SensorType sensorType, double minimum, double maximum, Units units, BridgeConfiguration bridgeConfiguration, double excitationVoltage, bool enableNullOffset, double initialVoltage, bool enableShuntCalibration, double gainAdjustment, ShuntCalibrationSelect shuntCalibrationSelect, ShuntCalibrationSource shuntCalibrationSource, double shuntCalibrationResistance, double ratiometricSensitivity, double nominalBridgeResistance)
            : base(sensorType, minimum, maximum, units, bridgeConfiguration, excitationVoltage, enableNullOffset, initialVoltage, enableShuntCalibration, gainAdjustment, shuntCalibrationSelect, shuntCalibrationSource, shuntCalibrationResistance)
        {
            RatiometricSensitivity = ratiometricSensitivity;
            NominalBridgeResistance = nominalBridgeResistance;
        }

        public double RatiometricSensitivity { get; }

        public double NominalBridgeResistance { get; }
    }

    public class SensorCapabilities : Bridge.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, IEnumerable<BridgeConfiguration> bridgeConfigurations, IEnumerable<ExcitationSource> excitationSources, IEnumerable<double> excitationValues, bool supportsShuntCalibration, IEnumerable<ShuntCalibrationSelect> shuntCalibrationSelectValues, IEnumerable<ShuntElementLocation> shuntElementLocations, double defaultBridgeResistance)
            : base(sources, units, bridgeConfigurations, excitationSources, excitationValues, supportsShuntCalibration, shuntCalibrationSelectValues, shuntElementLocations, defaultBridgeResistance)
        {
        }

        public static ISensorParameters GetDefaultSensorParameters(SensorType sensorType)
        {
            Units units = sensorType == SensorType.BridgeTorque ? Units.NewtonMeters : sensorType == SensorType.BridgePressure ? Units.Pascals : Units.Newtons;
            return new SensorParameters(sensorType, -100.0, 100.0, units, Bridge.BridgeConfiguration.FullBridge, 2.5, false, 0.0, false, 1.0, ShuntCalibrationSelect.A, ShuntCalibrationSource.BuiltIn, 100000.0, 2.0, 350.0);
        }
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Bridge.Strain
{
    public class SensorParameters : Bridge.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units, BridgeConfiguration bridgeConfiguration, double excitationVoltage, double leadResistance, bool enableNullOffset, double initialVoltage, bool enableShuntCalibration, double gainAdjustment, ShuntCalibrationSelect shuntCalibrationSelect, ShuntCalibrationSource shuntCalibrationSource, double shuntCalibrationResistance, double gageFactor, double gageResistance, double poissonRatio)
            : base(SensorType.BridgeStrain, minimum, maximum, units, bridgeConfiguration, excitationVoltage, enableNullOffset, initialVoltage, enableShuntCalibration, gainAdjustment, shuntCalibrationSelect, shuntCalibrationSource, shuntCalibrationResistance)
        {
            LeadResistance = leadResistance;
            GageFactor = gageFactor;
            GageResistance = gageResistance;
            PoissonRatio = poissonRatio;
        }

        public double LeadResistance { get; }

        public double GageFactor { get; }

        public double GageResistance { get; }

        public double PoissonRatio { get; }
    }

    public class SensorCapabilities : Bridge.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, IEnumerable<BridgeConfiguration> bridgeConfigurations, IEnumerable<ExcitationSource> excitationSources, IEnumerable<double> excitationValues, bool supportsShuntCalibration, IEnumerable<ShuntCalibrationSelect> shuntCalibrationSelectValues, IEnumerable<ShuntElementLocation> shuntElementLocations, double defaultBridgeResistance)
            : base(sources, units, bridgeConfigurations, excitationSources, excitationValues, supportsShuntCalibration, shuntCalibrationSelectValues, shuntElementLocations, defaultBridgeResistance)
        {
        }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(-0.001, 0.001, Units.MicroStrain, Bridge.BridgeConfiguration.QuarterBridgeI, 2.5, 0.0, false, 0.0, false, 1.0, ShuntCalibrationSelect.A, ShuntCalibrationSource.BuiltIn, 100000.0, 2.0, 350.0, 0.3);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Bridge.Custom
{
    public class SensorParameters : Bridge.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units, BridgeConfiguration bridgeConfiguration, double excitationVoltage, bool useExcitationForScaling, bool enableNullOffset, double initialVoltage, bool enableShuntCalibration, double gainAdjustment, ShuntCalibrationSelect shuntCalibrationSelect, ShuntCalibrationSource shuntCalibrationSource, double shuntCalibrationResistance)
            : base(SensorType.CustomVoltageWithExcitation, minimum, maximum, units, bridgeConfiguration, excitationVoltage, enableNullOffset, initialVoltage, enableShuntCalibration, gainAdjustment, shuntCalibrationSelect, shuntCalibrationSource, shuntCalibrationResistance)
        {
            UseExcitationForScaling = useExcitationForScaling;
        }

        public bool UseExcitationForScaling { get; }
    }

    public class SensorCapabilities : Bridge.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, IEnumerable<BridgeConfiguration> bridgeConfigurations, IEnumerable<ExcitationSource> excitationSources, IEnumerable<double> excitationValues, bool supportsShuntCalibration, IEnumerable<ShuntCalibrationSelect> shuntCalibrationSelectValues, IEnumerable<ShuntElementLocation> shuntElementLocations)
            : base(sources, units, bridgeConfigurations, excitationSources, excitationValues, supportsShuntCalibration, shuntCalibrationSelectValues, shuntElementLocations, 0.0)
        {
        }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(-0.025, 0.025, Units.Volts, Bridge.BridgeConfiguration.FullBridge, 2.5, false, false, 0.0, false, 1.0, ShuntCalibrationSelect.A, ShuntCalibrationSource.BuiltIn, 100000.0);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Iepe
{
    public class ChannelParameters : ChannelParametersWithExcitation
    {
        public ChannelParameters(string name, bool enabled, string source, TerminalConfiguration terminalConfiguration, Coupling coupling, ExcitationSource excitationSource, double excitationValue)
            : base(name, enabled, source, terminalConfiguration, coupling, excitationSource)
        {
            ExcitationValue = excitationValue;
        }

        public double ExcitationValue { get; }
    }

    /// <summary>
    /// What every IEPE sensor has: a sensitivity and its units.
    /// </summary>
    public abstract class SensorParameters : AnalogInput.SensorParameters
    {
        protected SensorParameters(SensorType sensorType, double minimum, double maximum, Units units, double sensitivity, Units sensitivityUnits)
            : base(sensorType, minimum, maximum, units)
        {
            Sensitivity = sensitivity;
            SensitivityUnits = sensitivityUnits;
        }

        public double Sensitivity { get; }

        public Units SensitivityUnits { get; }
    }

    /// <summary>
    /// What every IEPE sensor offers: its excitation sources and values.
    /// </summary>
    public abstract class SensorCapabilities : AnalogInput.SensorCapabilities
    {
        protected SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, IEnumerable<ExcitationSource> excitationSources, IEnumerable<double> excitationValues)
            : base(sources, units)
        {
            ExcitationSources = excitationSources;
            ExcitationValues = excitationValues;
        }

        public IEnumerable<ExcitationSource> ExcitationSources { get; }

        public IEnumerable<double> ExcitationValues { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Iepe.Accelerometer
{
    public class SensorParameters : Iepe.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units, double sensitivity, Units sensitivityUnits)
            : base(SensorType.Accelerometer, minimum, maximum, units, sensitivity, sensitivityUnits)
        {
        }
    }

    public class SensorCapabilities : Iepe.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, IEnumerable<ExcitationSource> excitationSources, IEnumerable<double> excitationValues)
            : base(sources, units, excitationSources, excitationValues)
        {
        }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(-5.0, 5.0, Units.G, 100.0, Units.G);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Iepe.Velocimeter
{
    public class SensorParameters : Iepe.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units, double sensitivity, Units sensitivityUnits)
            : base(SensorType.Velocimeter, minimum, maximum, units, sensitivity, sensitivityUnits)
        {
        }
    }

    public class SensorCapabilities : Iepe.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, IEnumerable<ExcitationSource> excitationSources, IEnumerable<double> excitationValues)
            : base(sources, units, excitationSources, excitationValues)
        {
        }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(-0.05, 0.05, Units.MetersPerSecond, 100.0, Units.MillimetersPerSecond);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Iepe.Microphone
{
    public class SensorParameters : Iepe.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units, double sensitivity, Units sensitivityUnits)
            : base(SensorType.Microphone, minimum, maximum, units, sensitivity, sensitivityUnits)
        {
        }
    }

    public class SensorCapabilities : Iepe.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, IEnumerable<ExcitationSource> excitationSources, IEnumerable<double> excitationValues)
            : base(sources, units, excitationSources, excitationValues)
        {
        }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(0.0, 100.0, Units.Pascals, 50.0, Units.MillivoltsPerPascal);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Iepe.DynamicForce
{
    public class SensorParameters : Iepe.SensorParameters
    {
        public SensorParameters(double minimum, double maximum, Units units, double sensitivity, Units sensitivityUnits)
            : base(SensorType.DynamicForce, minimum, maximum, units, sensitivity, sensitivityUnits)
        {
        }
    }

    public class SensorCapabilities : Iepe.SensorCapabilities
    {
        public SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units, IEnumerable<ExcitationSource> excitationSources, IEnumerable<double> excitationValues)
            : base(sources, units, excitationSources, excitationValues)
        {
        }

        public static ISensorParameters DefaultSensorParameters { get; } = new SensorParameters(-100.0, 100.0, Units.Newtons, 2.25, Units.Newtons);
    }
}
