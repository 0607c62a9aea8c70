using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogOutput;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal
{
    /// <summary>Routes DAQmx calls for the analog_output current sub-driver.</summary>
    internal sealed class CurrentChannelConfiguration : ChannelConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentChannelConfiguration"/> class.
        /// </summary>
        /// <param name="deviceCapabilities">The capabilities for the parent device.</param>
        /// <param name="name">The current DAQmx task name.</param>
        /// <param name="source">The current channel source.</param>
        /// <param name="minimum">The current channel minimum.</param>
        /// <param name="maximum">The current channel maximum.</param>
        /// <param name="testDataType">The current test data type.</param>
        /// <param name="testOutputParameters">The test output parameters.</param>
        /// <param name="warningLogger">The warning logger.</param>
        public CurrentChannelConfiguration(
            IDeviceCapabilities deviceCapabilities, 
            string name, 
            string source, 
            double minimum, 
            double maximum, 
            TestDataType testDataType, 
            ITestOutputParameters testOutputParameters, 
            ILogger warningLogger)
            : base(OutputType.Current, deviceCapabilities, name, source, testDataType, testOutputParameters, minimum, maximum, warningLogger)
        {
        }

        /// <summary>
        /// Configures the channel.
        /// </summary>
        /// <param name="task">The current task.</param>
        public void Configure(IDaqTask task)
        {
            // The channel is created in amps with Minimum and Maximum as its range and no custom
            // scale.
            task.CreateAOCurrentChan(Source, Name, Minimum, Maximum,
                CurrentUnits2.Amps, string.Empty);
        }

        /// <summary>
        /// Queries the channel information to populate a <see cref="TestConfiguration"/>.
        /// </summary>
        /// <param name="task">The current task.</param>
        /// <param name="enabled">If this channel is enabled.</param>
        /// <param name="source">The source from the DAQmx task.</param>
        /// <param name="testOutputParameters">This current output parameters for test.</param>
        public void Query(IDaqTask task, out bool enabled, out string source, out ITestOutputParameters testOutputParameters)
        {
            // we don't query minimum and maximum because we know what range the channel can go within
            // tnere is also a bit of a danger in that we might query something bogus. Min and max need to be known values for testing the channel
            DAQmxUtility.PhysicalNameForChannel(task, Name, out enabled, out source);
            // Test parameters come from this object, not from the task; only enabled and source
            // are read from DAQmx.
            testOutputParameters = TestOutputParameters;
        }

        /// <summary>
        /// Updates the configuration of the channel.
        /// </summary>
        /// <param name="task">The current task.</param>
        public void UpdateConfiguration(IDaqTask task)
        {
            // The range is set on the channel created under Name.
            task.SetAOMin(Name, Minimum);
            task.SetAOMax(Name, Maximum);
        }
    }
}
