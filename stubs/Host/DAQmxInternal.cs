// Stand-in for the DAQ driver's shared managed types (NationalInstruments.DAQmx.Internal) that the host program ships.
using NationalInstruments.DAQmx.Simulated;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Kinds of the usage items in a driver error description; the values are the numbers the
    /// driver writes after ':' in a raw usage key.
    /// </summary>
    public enum UsageTypes
    {
        AttributeIdentifier = UsageType.AttributeIdentifier,
        ChannelName = UsageType.ChannelName,
        Property = UsageType.Property,
        ScaleName = UsageType.ScaleName
    }

    /// <summary>
    /// The timing modes of an analog-to-digital converter as the host shows them.
    /// </summary>
    public enum ADCTimingMode
    {
        Automatic,
        HighResolution,
        HighSpeed,
        Best50HzRejection,
        Best60HzRejection,
        Custom
    }

    /// <summary>
    /// The responses of an input filter as the host shows them.
    /// </summary>
    public enum FilterResponse
    {
        Comb,
        Bessel,
        Brickwall,
        Butterworth
    }
}
