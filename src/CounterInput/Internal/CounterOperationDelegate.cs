using NationalInstruments.InstrumentFramework.CounterInput;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal
{
    /// <summary>
    /// This class is used for dispatching control operations. It references all
    /// methods that a generic UI uses on any channel type derived from CounterInputChannel.
    /// </summary>
    internal  sealed class CounterOperationDelegate
    {
        /// <summary>
        /// Both delegates are stored as given and exposed through get-only properties, so they
        /// cannot be replaced after construction.
        /// </summary>
        internal CounterOperationDelegate (ConfigureCounterDelegate configureCounterDelegate, 
                                         QueryCounterDelegate queryCounterDelegate)
        {
            ConfigureCounter = configureCounterDelegate;
            QueryCounter = queryCounterDelegate;
        }
        /// <summary>
        /// Configures the counter input channel.
        /// </summary>
        internal delegate void ConfigureCounterDelegate(IChannelParameters channelParameters,
            ICounterParameters counterParameters, IUpdateInformation updateInformation);

        internal ConfigureCounterDelegate ConfigureCounter { get; }

        /// <summary>
        /// Queries the CounterInput channel
        /// </summary>
        internal delegate void QueryCounterDelegate(string counterName, out IChannelParameters channelParameters,
            out ICounterParameters counterParameters);

        internal QueryCounterDelegate QueryCounter { get; }
    }
  }
