// Stand-in for the measurement host program's analog-input model (NationalInstruments.InstrumentFramework.AnalogInput,
// .Scale and .Triggers): sensor kinds, channel parameters, scales and triggers.
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.AnalogInput.Scale;
using NationalInstruments.InstrumentFramework.AnalogInput.Triggers;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.AnalogInput
{
    /// <summary>
    /// The sensor kinds; spellings met in the plug-in for one kind share a value.
    /// </summary>
    public enum SensorType
    {
        Voltage,
        Charge,
        Current,
        Resistance,
        MeasurementResistance = Resistance,
        CustomVoltageWithExcitation,
        CustomVoltageExcitation = CustomVoltageWithExcitation,
        VoltageCustomWithExcitation = CustomVoltageWithExcitation,
        BridgeForce,
        ForceBridge = BridgeForce,
        ForceBridgeTwoPointLinear = BridgeForce,
        BridgePressure,
        PressureBridge = BridgePressure,
        BridgeStrain,
        Strain = BridgeStrain,
        StrainGage = BridgeStrain,
        BridgeStrainGage = BridgeStrain,
        BridgeTorque,
        TorqueBridge = BridgeTorque,
        TorqueBridgeTwoPointLinear = BridgeTorque,
        EddyCurrentProximityProbe,
        EDDYCurrentProximityProbe = EddyCurrentProximityProbe,
        Lvdt,
        LVDT = Lvdt,
        Rvdt,
        RVDT = Rvdt,
        AccelerationCharge,
        AccelerationFourWire,
        AccelerationFourWireDCVoltage = AccelerationFourWire,
        Accelerometer,
        DynamicForce,
        ForceIepeSensor = DynamicForce,
        Microphone,
        Velocimeter,
        VelocityIEPESensor = Velocimeter,
        Thermistor,
        Thermocouple,
        Rtd,
        RTD = Rtd,
        ResistanceTemperatureDetector = Rtd
    }

    /// <summary>
    /// Default and Undefined both leave the choice to the driver; Rse and RSE are one configuration.
    /// </summary>
    public enum TerminalConfiguration
    {
        Default,
        Undefined = Default,
        Differential,
        Rse,
        RSE = Rse,
        Nrse,
        NonReferenced
    }

    public enum Coupling
    {
        DC,
        AC
    }

    public enum ExcitationSource
    {
        Internal,
        External,
        None
    }

    public enum ExcitationWireMode
    {
        FourWire,
        FiveWire,
        SixWire
    }

    public enum CjcSource
    {
        BuiltIn,
        ConstantValue,
        Channel
    }

    public enum RtdType
    {
        Pt3750,
        Pt3851,
        Pt3911,
        Pt3916,
        Pt3920,
        Pt3928,
        Custom
    }

    public enum ResistanceConnectionType
    {
        TwoWire,
        ThreeWire,
        FourWire
    }

    public enum ShuntCalibrationSelect
    {
        A,
        B
    }

    public enum ShuntCalibrationSource
    {
        BuiltIn,
        UserProvided
    }

    public enum ShuntElementLocation
    {
        None,
        R1,
        R2,
        R3,
        R4
    }

    /// <summary>
    /// Internal and InternalDevice are one location.
    /// </summary>
    public enum ShuntLocation
    {
        InternalDevice,
        Internal = InternalDevice,
        BackplaneOrCaliberator
    }

    /// <summary>
    /// Iex (current excitation) and Current are one type.
    /// </summary>
    public enum ThermistorExcitationType
    {
        Current,
        Iex = Current,
        Voltage
    }

    public enum TriggerEdge
    {
        Rising,
        Falling
    }

    public interface IChannelParameters : InstrumentFramework.IChannelParameters
    {
        TerminalConfiguration TerminalConfiguration { get; }

        Coupling Coupling { get; }
    }

    public class ChannelParameters : BaseChannelParameters, IChannelParameters
    {
        public ChannelParameters(string name, bool enabled, string source, TerminalConfiguration terminalConfiguration, Coupling coupling)
            : base(name, enabled, source)
        {
            TerminalConfiguration = terminalConfiguration;
            Coupling = coupling;
        }

        public TerminalConfiguration TerminalConfiguration { get; }

        public Coupling Coupling { get; }
    }

    public class ChannelParametersWithExcitation : ChannelParameters
    {
        public ChannelParametersWithExcitation(string name, bool enabled, string source, TerminalConfiguration terminalConfiguration, Coupling coupling, ExcitationSource excitationSource)
            : base(name, enabled, source, terminalConfiguration, coupling)
        {
            ExcitationSource = excitationSource;
        }

        public ExcitationSource ExcitationSource { get; }
    }

    public interface ISensorParameters
    {
        SensorType SensorType { get; }

        Units Units { get; }
    }

    /// <summary>
    /// The range and units every sensor has; each sensor's parameters derive from it.
    /// </summary>
    public abstract class SensorParameters : ISensorParameters
    {
        protected SensorParameters(SensorType sensorType, double minimum, double maximum, Units units)
        {
            SensorType = sensorType;
            Minimum = minimum;
            Maximum = maximum;
            Units = units;
        }

        public SensorType SensorType { get; }

        public double Minimum { get; }

        public double Maximum { get; }

        public Units Units { get; }
    }

    public interface ISensorCapabilities
    {
    }

    /// <summary>
    /// The capabilities of a sensor kind that a source does not describe.
    /// </summary>
    public class DefaultSensorCapabilities : ISensorCapabilities
    {
    }

    /// <summary>
    /// What every sensor's capabilities hold: the sources that can measure it and its units.
    /// </summary>
    public abstract class SensorCapabilities : ISensorCapabilities
    {
        protected SensorCapabilities(IEnumerable<string> sources, IEnumerable<Units> units)
        {
            Sources = sources;
            SupportedUnits = units;
        }

        public IEnumerable<string> Sources { get; }

        public IEnumerable<Units> SupportedUnits { get; }
    }

    public interface IDriverOperations : InstrumentFramework.IDriverOperations
    {
        IEnumerable<string> AvailableSensors { get; }

        ITriggerOperations ReferenceTriggerOperations { get; }

        ITriggerOperations StartTriggerOperations { get; }

        void QuerySensor(string sensor, out bool enabled, out SensorType sensorType);

        void QuerySensor(string sensorName, SensorType sensorType, out IChannelParameters channelParameters, out ISensorParameters sensorParameters);

        void QuerySensor(string sensorName, SensorType sensorType, out IChannelParameters channelParameters, out ISensorParameters sensorParameters, out IScaleParameters scaleParameters);

        void ConfigureSensor(IChannelParameters channelParameters, ISensorParameters sensorParameters, IUpdateInformation updateInformation);

        void ConfigureSensor(IChannelParameters channelParameters, ISensorParameters sensorParameters, IScaleParameters scaleParameters, IUpdateInformation updateInformation);

        void ConfigureSensorRange(IChannelParameters channelParameters, double minimum, double maximum);

        void PerformNullOffsetCalibration(string sensor, out double initialVoltage);

        void PerformShuntCalibration(string sensor, SensorType sensorType, double shuntCalibrationResistance, ShuntElementLocation shuntElementLocation, out double gainAdjustment);

        void Read(ITimingOperations timingOperations, long sampleCount, out string[] sensors, out DateTime[] startTimes, out double[] sampleIntervalsInSeconds, out double[][] samples);
    }

    public interface IDeviceCapabilities : InstrumentFramework.IDeviceCapabilities
    {
        IEnumerable<SensorType> SupportedSensorTypes { get; }

        SensorType DefaultSensorType { get; }

        IEnumerable<string> Terminals { get; }

        ISensorCapabilities CapabilitiesForSensorType(SensorType sensorType, string source);

        IEnumerable<string> GetSupportedSourcesForSensorType(SensorType sensorType);

        IEnumerable<string> GetSupportedDigitalReferenceTerminals(IEnumerable<string> sources);

        IEnumerable<string> GetSupportedDigitalStartTerminals(IEnumerable<string> sources);

        IEnumerable<string> GetSupportedAnalogTerminals(IEnumerable<string> sources);

        bool SupportsTimeTriggers(IEnumerable<string> sources);

        bool SupportsAnalogTriggers(IEnumerable<string> sources);

        bool SupportsTriggering(IEnumerable<string> sources);
    }

    public interface ISourceCapabilities : InstrumentFramework.ISourceCapabilities
    {
        IEnumerable<TerminalConfiguration> SupportedTerminalConfigurations { get; }

        IEnumerable<IRange> RangesForSensor(IChannelParameters channelParameters, ISensorParameters sensorParameters);

        Coupling DefaultCouplingForSensor(IChannelParameters channelParameters, ISensorParameters sensorParameters);

        IEnumerable<Coupling> SupportedCouplingsForSensor(IChannelParameters channelParameters, ISensorParameters sensorParameters);

        IEnumerable<double> GetDiscreteExcitationValuesForSensor(ISensorParameters sensorParameters);

        double GetDefaultShuntValue(ISensorParameters sensorParameters);

        IEnumerable<ShuntLocation> GetSupportedShuntLocations(ISensorParameters sensorParameters);

        IEnumerable<double> GetShuntCalibrationResistancesForSensor(ISensorParameters sensorParameters);

        IEnumerable<ShuntCalibrationSource> GetShuntCalibrationSourcesForSensor(ISensorParameters sensorParameters);

        IEnumerable<ExcitationSource> GetSupportedCurrentExcitationSourcesForSensor(ISensorParameters sensorParameters);
    }

    /// <summary>
    /// Marks a class that the host's package references keep.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class InstrumentFrameworkPackageReferenceAttribute : Attribute
    {
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Scale
{
    public enum ScaleType
    {
        None,
        Linear
    }

    public interface IScaleParameters
    {
        bool Enabled { get; }

        ScaleType ScaleType { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Scale.Linear
{
    /// <summary>
    /// A linear scale: scaled = Slope * prescaled + YIntercept.
    /// </summary>
    public class ScaleParameters : IScaleParameters
    {
        public ScaleParameters(double slope, double yIntercept)
        {
            Slope = slope;
            YIntercept = yIntercept;
        }

        public bool Enabled { get; set; }

        public ScaleType ScaleType => ScaleType.Linear;

        public double Slope { get; }

        public double YIntercept { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Triggers
{
    /// <summary>
    /// None and Software are both "no trigger".
    /// </summary>
    public enum TriggerType
    {
        None,
        Software = None,
        DigitalEdge,
        AnalogEdge,
        AnalogWindow,
        Time
    }

    public interface ITriggerParameters
    {
    }

    public class BaseTriggerParameters : ITriggerParameters
    {
        public BaseTriggerParameters(string source)
        {
            Source = source;
        }

        public string Source { get; }
    }

    public interface ITriggerOperations
    {
        void ConfigureTrigger(TriggerType triggerType, ITriggerParameters triggerParameters);

        void QueryTrigger(TriggerType triggerType, out ITriggerParameters triggerParameters);

        void QueryTriggerType(out TriggerType triggerType);
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Digital.Edge
{
    public class TriggerParameters : BaseTriggerParameters
    {
        public TriggerParameters(string source, TriggerEdge edge)
            : base(source)
        {
            Edge = edge;
        }

        public TriggerEdge Edge { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Digital.Edge.Reference
{
    public class TriggerParameters : BaseTriggerParameters
    {
        public TriggerParameters(string source, TriggerEdge edge, long pretriggerSamples)
            : base(source)
        {
            Edge = edge;
            PretriggerSamples = pretriggerSamples;
        }

        public TriggerEdge Edge { get; }

        public long PretriggerSamples { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog.Edge
{
    public class TriggerParameters : BaseTriggerParameters
    {
        public TriggerParameters(string source, TriggerEdge edge, double level)
            : base(source)
        {
            Edge = edge;
            Level = level;
        }

        public TriggerEdge Edge { get; }

        public double Level { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog.Edge.Reference
{
    public class TriggerParameters : BaseTriggerParameters
    {
        public TriggerParameters(string source, TriggerEdge edge, double level, long pretriggerSamples)
            : base(source)
        {
            Edge = edge;
            Level = level;
            PretriggerSamples = pretriggerSamples;
        }

        public TriggerEdge Edge { get; }

        public double Level { get; }

        public long PretriggerSamples { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog.Window
{
    public enum TriggerWindowCondition
    {
        EnteringWindow,
        LeavingWindow
    }

    public class TriggerParameters : BaseTriggerParameters
    {
        public TriggerParameters(string source, TriggerWindowCondition condition, double top, double bottom)
            : base(source)
        {
            Condition = condition;
            Top = top;
            Bottom = bottom;
        }

        public TriggerWindowCondition Condition { get; }

        public double Top { get; }

        public double Bottom { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Time
{
    public class TriggerParameters : ITriggerParameters
    {
        public TriggerParameters(DateTime time)
        {
            Time = time;
        }

        public DateTime Time { get; }
    }
}
