using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogOutput;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal
{
    /// <summary>
    /// The configuration of an analog output voltage channel.
    /// </summary>
    internal sealed class VoltageChannelConfiguration : ChannelConfiguration
    {
        public VoltageChannelConfiguration(IDeviceCapabilities deviceCapabilities, string name, string source, double minimum, double maximum, TestDataType testDataType, ITestOutputParameters testOutputParameters, ILogger warningLogger)
            : base(OutputType.Voltage, deviceCapabilities, name, source, testDataType, testOutputParameters, minimum, maximum, warningLogger)
        {
        }

        /// <summary>
        /// Adds the voltage channel to the task.
        /// </summary>
        public void Configure(IDaqTask task)
        {
            // The channel is always created in volts with no custom scale.
            task.CreateAOVoltageChan(Source, Name, Minimum, Maximum, VoltageUnits2.Volts, string.Empty);
        }

        /// <summary>
        /// Queries the channel state and the test output parameters.
        /// </summary>
        public void Query(IDaqTask task, out bool enabled, out string source, out ITestOutputParameters testOutputParameters)
        {
            DAQmxUtility.PhysicalNameForChannel(task, Name, out enabled, out source);
            testOutputParameters = TestOutputParameters;
        }

        /// <summary>
        /// Updates the output range of the existing channel.
        /// </summary>
        public void UpdateConfiguration(IDaqTask task)
        {
            // The range is set on the channel created under Name.
            task.SetAOMin(Name, Minimum);
            task.SetAOMax(Name, Maximum);
        }
    }
}
