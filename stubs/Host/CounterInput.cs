// Stand-in for the measurement host program's counter-input instrument types (NationalInstruments.InstrumentFramework.CounterInput.*)
// and its UI information of a counter measurement type (NationalInstruments.InstrumentFramework).
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.CounterInput;

namespace NationalInstruments.InstrumentFramework
{
    /// <summary>
    /// The UI information the host shows for an option; its key is the option's name.
    /// </summary>
    public static partial class UIInformationProvider
    {
        public static IKeyedEnumValueInformation GetSupportedUIInformation(MeasurementType measurementType)
        {
            return new KeyedEnumValueInformation(measurementType.ToString());
        }
    }
}

namespace NationalInstruments.InstrumentFramework.CounterInput
{
    /// <summary>
    /// Spellings met in the plug-in for one measurement share a value.
    /// </summary>
    public enum MeasurementType
    {
        Event,
        EventCounter = Event,
        Count = Event,
        Frequency,
        FrequencyCounter = Frequency,
        DutyCycle,
        PulseWidth,
        AngularPosition,
        LinearPosition,
        AngularVelocity,
        LinearVelocity
    }

    public enum ActiveEdge
    {
        Rising,
        Falling
    }

    public enum CountDirection
    {
        Up,
        Down
    }

    /// <summary>
    /// Who controls a counter input: software (internal) or a terminal (external).
    /// </summary>
    public enum ControlType
    {
        Internal,
        Software = Internal,
        External,
        Terminal = External
    }

    public enum DecodingType
    {
        TwoPulse,
        X1,
        X2,
        X4
    }

    public enum ZPhase
    {
        AHighBHigh,
        AHighBLow,
        ALowBHigh,
        ALowBLow
    }

    public interface ICounterParameters
    {
        double Minimum { get; }

        double Maximum { get; }

        MeasurementType MeasurementType { get; }

        Units Units { get; }
    }

    /// <summary>
    /// The sources that can make a measurement and the units it can be given in.
    /// </summary>
    public interface ICounterCapabilities
    {
        IEnumerable<string> Sources { get; }

        IEnumerable<Units> Units { get; }
    }

    public class CounterParameters : ICounterParameters
    {
        public CounterParameters(MeasurementType measurementType, double minimum, double maximum, Units units)
        {
            MeasurementType = measurementType;
            Minimum = minimum;
            Maximum = maximum;
            Units = units;
        }

        public double Minimum { get; }

        public double Maximum { get; }

        public MeasurementType MeasurementType { get; }

        public Units Units { get; }
    }

    public class CounterCapabilities : ICounterCapabilities
    {
        public CounterCapabilities(IEnumerable<string> sources, IEnumerable<Units> units)
        {
            Sources = sources;
            Units = units;
        }

        public IEnumerable<string> Sources { get; }

        public IEnumerable<Units> Units { get; }
    }

    /// <summary>
    /// The capabilities of a measurement the device does not support: no sources, no units.
    /// </summary>
    public sealed class DefaultCounterCapabilities : CounterCapabilities
    {
        public DefaultCounterCapabilities()
            : base(new string[0], new Units[0])
        {
        }
    }

    public sealed class CounterChannelParameters : BaseChannelParameters
    {
        public CounterChannelParameters(string name, bool enabled, string source, TerminalSource terminalSource, string terminal)
            : base(name, enabled, source)
        {
            TerminalSource = terminalSource;
            Terminal = terminal;
        }

        public TerminalSource TerminalSource { get; }

        public string Terminal { get; }
    }

    /// <summary>
    /// Reads the driver's task out of a counter-input instrument configuration.
    /// </summary>
    public class ConfigurationLexicon : OfflineConfigurationLexicon
    {
    }

    public interface IDeviceCapabilities : InstrumentFramework.IDeviceCapabilities, Timing.IDeviceCapabilities
    {
        MeasurementType DefaultMeasurementType { get; }

        IEnumerable<MeasurementType> SupportedMeasurementTypes { get; }

        ICounterCapabilities CapabilitiesForMeasurementType(MeasurementType measurementType);

        IEnumerable<MeasurementType> MeasurementTypesForSource(string source);

        IEnumerable<Units> UnitsForMeasurementType(MeasurementType measurementType);

        string DefaultTerminal(MeasurementType measurementType, string source, string terminalName);
    }

    public interface ISourceCapabilities : InstrumentFramework.ISourceCapabilities
    {
        MeasurementType DefaultMeasurementType { get; }

        IRange RangeForMeasurementType(MeasurementType measurementType, Units currentUnit = Units.Unknown);
    }

    public interface IDriverOperations : InstrumentFramework.IDriverOperations
    {
        void ConfigureCounter(IChannelParameters channelParameters, ICounterParameters counterParameters, IUpdateInformation updateInformation);

        void QueryCounter(string counterName, out bool enabled, out MeasurementType measurementType);

        void QueryCounter(string counterName, MeasurementType measurementType, out IChannelParameters channelParameters, out ICounterParameters counterParameters);

        void Read(Timing.ITimingOperations timingOperations, long sampleCount, out string[] counters, out System.DateTime startTime, out double sampleIntervalInSeconds, out double[][] samples);
    }
}

namespace NationalInstruments.InstrumentFramework.CounterInput.DutyCycle
{
    public sealed class CounterParameters : InstrumentFramework.CounterInput.CounterParameters
    {
        public CounterParameters(double minimum, double maximum, Units units)
            : base(MeasurementType.DutyCycle, minimum, maximum, units)
        {
        }
    }

    public sealed class CounterCapabilities : InstrumentFramework.CounterInput.CounterCapabilities
    {
        public CounterCapabilities(IEnumerable<string> sources, IEnumerable<Units> units)
            : base(sources, units)
        {
        }
    }
}

namespace NationalInstruments.InstrumentFramework.CounterInput.FrequencyCounter
{
    public sealed class CounterParameters : InstrumentFramework.CounterInput.CounterParameters
    {
        public CounterParameters(double minimum, double maximum, Units units)
            : base(MeasurementType.FrequencyCounter, minimum, maximum, units)
        {
        }
    }

    public sealed class CounterCapabilities : InstrumentFramework.CounterInput.CounterCapabilities
    {
        public CounterCapabilities(IEnumerable<string> sources, IEnumerable<Units> units)
            : base(sources, units)
        {
        }
    }
}

namespace NationalInstruments.InstrumentFramework.CounterInput.PulseWidth
{
    public sealed class CounterParameters : InstrumentFramework.CounterInput.CounterParameters
    {
        public CounterParameters(double minimum, double maximum, Units units, ActiveEdge activeEdge, double timebase)
            : base(MeasurementType.PulseWidth, minimum, maximum, units)
        {
            ActiveEdge = activeEdge;
            Timebase = timebase;
        }

        public ActiveEdge ActiveEdge { get; }

        /// <summary>
        /// The rate, in hertz, of the timebase the width is counted in.
        /// </summary>
        public double Timebase { get; }
    }

    public sealed class CounterCapabilities : InstrumentFramework.CounterInput.CounterCapabilities
    {
        public CounterCapabilities(IEnumerable<string> sources, IEnumerable<Units> units)
            : base(sources, units)
        {
        }
    }
}

namespace NationalInstruments.InstrumentFramework.CounterInput.EventCounter
{
    public sealed class CounterParameters : InstrumentFramework.CounterInput.CounterParameters
    {
        public CounterParameters(double minimum, double maximum, Units units, ActiveEdge activeEdge, uint initialCount, CountDirection countDirection,
            ControlType countDirectionControl, string countDirectionTerminal, ControlType resetControl, bool resetCount, string resetTerminal)
            : base(MeasurementType.EventCounter, minimum, maximum, units)
        {
            ActiveEdge = activeEdge;
            InitialCount = initialCount;
            CountDirection = countDirection;
            CountDirectionControl = countDirectionControl;
            CountDirectionTerminal = countDirectionTerminal;
            ResetControl = resetControl;
            ResetCount = resetCount;
            ResetTerminal = resetTerminal;
        }

        public ActiveEdge ActiveEdge { get; }

        public uint InitialCount { get; }

        public CountDirection CountDirection { get; }

        public ControlType CountDirectionControl { get; }

        public string CountDirectionTerminal { get; }

        public ControlType ResetControl { get; }

        public bool ResetCount { get; }

        public string ResetTerminal { get; }
    }

    public sealed class CounterCapabilities : InstrumentFramework.CounterInput.CounterCapabilities
    {
        /// <summary>
        /// The host's event counter: rising edges counted up from zero under software control.
        /// </summary>
        public static readonly CounterParameters DefaultCounterParameters = new CounterParameters(0, uint.MaxValue, InstrumentFramework.Units.Events, ActiveEdge.Rising, 0,
            CountDirection.Up, ControlType.Software, string.Empty, ControlType.Software, false, string.Empty);

        public CounterCapabilities(IEnumerable<string> sources, IEnumerable<Units> units)
            : base(sources, units)
        {
        }
    }
}

namespace NationalInstruments.InstrumentFramework.CounterInput.Encoder
{
    public sealed class ChannelParameters : BaseChannelParameters
    {
        public ChannelParameters(string name, bool enabled, string source, TerminalSource terminalSourceA, string terminalA, TerminalSource terminalSourceB, string terminalB)
            : base(name, enabled, source)
        {
            TerminalSourceA = terminalSourceA;
            TerminalA = terminalA;
            TerminalSourceB = terminalSourceB;
            TerminalB = terminalB;
        }

        public TerminalSource TerminalSourceA { get; }

        public string TerminalA { get; }

        public TerminalSource TerminalSourceB { get; }

        public string TerminalB { get; }
    }

    public class CounterParameters : InstrumentFramework.CounterInput.CounterParameters
    {
        public CounterParameters(MeasurementType measurementType, double minimum, double maximum, Units units, double pulseRatio, DecodingType decodingType)
            : base(measurementType, minimum, maximum, units)
        {
            PulseRatio = pulseRatio;
            DecodingType = decodingType;
        }

        /// <summary>
        /// Pulses per revolution of an angular encoder, distance per pulse of a linear one.
        /// </summary>
        public double PulseRatio { get; }

        public DecodingType DecodingType { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.CounterInput.Encoder.Position
{
    public sealed class CounterParameters : Encoder.CounterParameters
    {
        public CounterParameters(MeasurementType measurementType, double minimum, double maximum, Units units, double pulseRatio, DecodingType decodingType,
            double initialPosition, bool zIndexEnabled, TerminalSource terminalSourceZ, string terminalZ, double zValue, ZPhase zPhase)
            : base(measurementType, minimum, maximum, units, pulseRatio, decodingType)
        {
            InitialPosition = initialPosition;
            ZIndexEnabled = zIndexEnabled;
            TerminalSourceZ = terminalSourceZ;
            TerminalZ = terminalZ;
            ZValue = zValue;
            ZPhase = zPhase;
        }

        public double InitialPosition { get; }

        public bool ZIndexEnabled { get; }

        public TerminalSource TerminalSourceZ { get; }

        public string TerminalZ { get; }

        public double ZValue { get; }

        public ZPhase ZPhase { get; }
    }

    public sealed class CounterCapabilities : InstrumentFramework.CounterInput.CounterCapabilities
    {
        public CounterCapabilities(IEnumerable<string> sources, IEnumerable<Units> units)
            : base(sources, units)
        {
        }
    }
}

namespace NationalInstruments.InstrumentFramework.CounterInput.Encoder.Velocity
{
    public sealed class CounterCapabilities : InstrumentFramework.CounterInput.CounterCapabilities
    {
        public CounterCapabilities(IEnumerable<string> sources, IEnumerable<Units> units)
            : base(sources, units)
        {
        }
    }
}
