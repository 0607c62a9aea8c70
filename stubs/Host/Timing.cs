// Stand-in for the measurement host program's timing model (NationalInstruments.InstrumentFramework.Timing).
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
        Single = 5,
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
    /// A channel of the host's task, as timing capabilities see it.
    /// </summary>
    public interface IChannel
    {
        IChannelSource Source { get; }
    }

    public interface IChannelSource
    {
        string CurrentValue { get; }
    }
}
