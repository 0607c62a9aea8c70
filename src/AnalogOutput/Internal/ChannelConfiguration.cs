using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogOutput;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal
{
    /// <summary>
    /// Contains information about the current channels like name and source and provides methods to 
    /// manipulate and query the current channel configuration on the shared task.
    /// </summary>
    internal abstract class ChannelConfiguration
    { 
        /// <summary>
        /// Initializes a new instance of the ChannelConfigurations class.
        /// </summary>
        protected ChannelConfiguration(
            OutputType outputType,
            IDeviceCapabilities deviceCapabilities,
            string name,
            string source, 
            TestDataType testDataType, 
            ITestOutputParameters testOutputParameters,
            double minimum, 
            double maximum,
            ILogger warningLogger)
        {
            // All values are stored as given, with no checks; subclasses such as
            // CurrentChannelConfiguration use Minimum and Maximum when creating the channel.
            OutputType = outputType;
            DeviceCapabilities = deviceCapabilities;
            Name = name;
            Source = source;
            TestDataType = testDataType;
            TestOutputParameters = testOutputParameters;
            Minimum = minimum;
            Maximum = maximum;
            WarningLogger = warningLogger;
        }

        /// <summary>
        /// Gets type of the output channel.
        /// </summary>
        public OutputType OutputType { get; }

        /// <summary>
        /// Gets or sets minimum value at which to test the device.
        /// </summary>
        public double Minimum { get; protected set; }

        /// <summary>
        /// Gets or sets maximum value at which to test the device.
        /// </summary>
        public double Maximum { get; protected set; }

        /// <summary>
        /// Gets type of the test data.
        /// </summary>
        public TestDataType TestDataType { get; }

        /// <summary>
        /// Gets or sets the parameter used in the test output generation algorithm.
        /// </summary>
        public ITestOutputParameters TestOutputParameters { get; set; }

        /// <summary>
        /// Gets the data to be used during test.
        /// </summary>
        public double Data
        {
            // Throws NullReferenceException if TestOutputParameters was never set or was set to
            // null.
            get
            {
                return TestOutputParameters.Value;
            }
        }

        /// <summary>
        /// Capabilities of the device that owns this channel, kept for subclasses.
        /// </summary>
        protected IDeviceCapabilities DeviceCapabilities { get; }

        /// <summary>
        /// Gets name of Daqmx channel to configure/query.
        /// </summary>
        protected string Name { get; }

        /// <summary>
        /// Gets channel source.
        /// </summary>
        protected string Source { get; }

        /// <summary>
        /// Gets warning logger.
        /// </summary>
        protected ILogger WarningLogger { get;  }
    }
}
