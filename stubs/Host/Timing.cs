// Stand-in for the measurement host program's timing model (NationalInstruments.InstrumentFramework.Timing).
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.Timing
{
    /// <summary>
    /// Spellings met in the plug-in for one kind of timing share a value.
    /// </summary>
    public enum TimingType
    {
        None = 0,
        Software = 1,
        OnDemand = Software,
        SampleClock = 2,
        OnboardClock = 3,
        Samples = 4,
        Single = Software,
        Timed = 6
    }

    public enum TimingMode
    {
        Continuous,
        Finite
    }

    public interface ITimingCapabilities
    {
        TimingType TimingType { get; }

        long SampleCount { get; }

        double SampleRate { get; }

        double MaximumSampleRate { get; }

        double MinimumSampleRate { get; }
    }

    public interface ITimingOperations
    {
        void Configure(TimingMode timingMode, double sampleRate, long sampleCount);

        void Query(out TimingType timingType, out double sampleRate, out long sampleCount);
    }

    public interface IDriverOperations
    {
        ITimingCapabilities CreateTimingCapabilities(TimingType timingType);

        ITimingOperations CreateTimingOperations(TimingType timingType, double pollInterval);
    }

    public interface IDeviceCapabilities
    {
        TimingType DefaultSampleTimingType { get; }

        IEnumerable<TimingType> SupportedTimingTypes(IEnumerable<IChannel> channels);

        double GetPollInterval(string source);
    }

    public interface IChannel
    {
        ISourceValue Source { get; }
    }

    public interface ISourceValue
    {
        string CurrentValue { get; }
    }

    /// <summary>
    /// The host's plain channel of a configuration: its source as set.
    /// </summary>
    public sealed class ConfiguredChannel : IChannel, ISourceValue
    {
        public ConfiguredChannel(string source)
        {
            CurrentValue = source;
        }

        public ISourceValue Source => this;

        public string CurrentValue { get; }
    }
}
