// Stand-in for the measurement host program's timing model (NationalInstruments.InstrumentFramework.Timing).
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.Timing
{
    /// <summary>
    /// Spellings met in the plug-in for one kind of timing share a value.
    /// </summary>
    public enum TimingType
    {
        Software = 1,
        None = Software,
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

    /// <summary>
    /// Driver operations that offer timing.
    /// </summary>
    public interface IDriverOperations
    {
        ITimingCapabilities CreateTimingCapabilities(TimingType timingType);

        ITimingOperations CreateTimingOperations(TimingType timingType, double pollInterval);
    }

    /// <summary>
    /// Device capabilities that offer timing.
    /// </summary>
    public interface IDeviceCapabilities
    {
        TimingType DefaultSampleTimingType { get; }

        IEnumerable<TimingType> SupportedTimingTypes(IEnumerable<IChannel> channels);

        double GetPollInterval(string source);
    }

    /// <summary>
    /// A channel of the host's task; its source is the physical channel it measures.
    /// </summary>
    public interface IChannel
    {
        IChannelSource Source { get; }
    }

    public interface IChannelSource
    {
        string CurrentValue { get; }
    }

    /// <summary>
    /// The host's plain channel of a configuration: its source as set.
    /// </summary>
    public sealed class ConfiguredChannel : IChannel, IChannelSource
    {
        public ConfiguredChannel(string source)
        {
            CurrentValue = source;
        }

        public IChannelSource Source => this;

        public string CurrentValue { get; }
    }
}
