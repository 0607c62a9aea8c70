/*
 * Tests the analog output plugin against the simulated DAQmx driver. The tests cover configuring
 * voltage and current channels, querying and reconfiguring them, writing constant and sine test
 * data, validating channel combinations, timing, device capabilities and diagram merge scripts.
 * Each test gets its driver operations from Host for its own task name and closes them at its end.
 * Written samples are read back through SimulatedDriver.LastAnalogOutput. Merge scripts are parsed
 * as XML, and their ArrayConstant element is reduced to its size and rounded values.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DAQmx.Simulated;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.AnalogOutput;
using NationalInstruments.InstrumentFramework.Timing;
using Newtonsoft.Json.Linq;
using Xunit;
using AO = NationalInstruments.InstrumentFramework.AnalogOutput;
using Constant = NationalInstruments.InstrumentFramework.AnalogOutput.TestOutput.Constant.TestOutputParameters;
using Sine = NationalInstruments.InstrumentFramework.AnalogOutput.TestOutput.Sine.TestOutputParameters;

namespace Tests
{
    public class AnalogOutputTests
    {
        /// <summary>
        /// Plugin identifier passed to Host.Operations and Host.Factory in every test of this
        /// class.
        /// </summary>
        private const string Output = "NationalInstruments.InstrumentFramework.AnalogOutput";
        /// <summary>
        /// Passed when a channel is configured for the first time in a test.
        /// </summary>
        private static readonly IUpdateInformation Cleared = new UpdateInformation(true);
        /// <summary>
        /// Passed when a channel that is already in the task is configured again, so that only its
        /// range and test parameters change.
        /// </summary>
        private static readonly IUpdateInformation Unchanged = new UpdateInformation(false);

        [Fact]
        public void ConfiguresQueriesAndReconfiguresOutputs()
        {
            var output = Host.Operations<AO.IDriverOperations>(Output, "AOConfigure");
            // Three channels: a voltage and a current channel on Dev1, and a disabled voltage
            // channel on Dev2.
            output.ConfigureVoltage("v", true, "Dev1/ao0", -10, 10, TestDataType.Constant, new Constant(1.5), Cleared);
            output.ConfigureCurrent("i", true, "Dev1/ao1", 0, 0.02, TestDataType.Constant, new Constant(0.01), Cleared);
            output.ConfigureVoltage("off", false, "Dev2/ao0", -10, 10, TestDataType.Constant, new Constant(0), Cleared);

            // QueryOutputType reports whether the channel is enabled and which output type it has,
            // here current for "i".
            output.QueryOutputType("i", out var enabled, out var outputType);
            Assert.True(enabled);
            Assert.Equal(OutputType.Current, outputType);
            output.QueryOutputType("off", out enabled, out _);
            Assert.False(enabled);
            output.QueryCurrent("i", out enabled, out var source, out var parameters);
            Assert.Equal("Dev1/ao1", source);
            Assert.Equal(0.01, parameters.Value);

            // The channel is in the task: only its range and test parameters are updated.
            output.ConfigureVoltage("v", true, "Dev1/ao0", 0, 5, TestDataType.Sine, new Sine(4, 2), Unchanged);
            // Replaces the Sine parameters set on the line above with a constant of 3, so the
            // query below sees 3 and the source stays Dev1/ao0.
            output.ReconfigureOutputParameters("v", new Constant(3));
            output.QueryVoltage("v", out enabled, out source, out parameters);
            Assert.True(enabled);
            Assert.Equal("Dev1/ao0", source);
            Assert.Equal(3, parameters.Value);
            // The exported task is JSON. The first DAQmxChannel entry is expected to hold 5.0
            // under key "4486", matching the 0 to 5 range set in the reconfigure above.
            output.ExportConfiguration("AOConfigure", out var configuration, out _);
            Assert.Equal(5.0, (double)JObject.Parse(configuration)["DAQmxChannel"][0]["4486"]);
            output.Close();
        }

        [Fact]
        public void WritesAConstantAndASineAroundTheMiddleOfTheRange()
        {
            var output = Host.Operations<AO.IDriverOperations>(Output, "AOWrite");
            output.ConfigureVoltage("c", true, "Dev1/ao0", -10, 10, TestDataType.Constant, new Constant(2.5), Cleared);
            output.ConfigureVoltage("s", true, "Dev1/ao1", 0, 10, TestDataType.Sine, new Sine(4, 2), Cleared);

            // Writes 8 samples per enabled channel. The task is not reported finished until Stop
            // is called.
            output.Write(8);
            Assert.False(output.IsAcquisitionFinished);
            // The constant channel receives its value 2.5 in every sample.
            Assert.Equal(Enumerable.Repeat(2.5, 8), SimulatedDriver.LastAnalogOutput("Dev1/ao0"));
            var sine = SimulatedDriver.LastAnalogOutput("Dev1/ao1");
            // The expected sine has a period of four samples and an amplitude of 2, centred on 5,
            // the middle of the 0 to 10 range. Rounding to 9 decimals removes floating-point noise
            // from the sine.
            Assert.Equal(new[] { 5.0, 7.0, 5.0, 3.0, 5.0, 7.0, 5.0, 3.0 }, sine.Select(v => Math.Round(v, 9)));

            output.Status();
            // Only after Stop does IsAcquisitionFinished turn true.
            output.Stop();
            Assert.True(output.IsAcquisitionFinished);
            output.Close();
        }

        [Fact]
        public void MyDaqRefusesChannelsThatNeedDifferentReferences()
        {
            var output = Host.Operations<AO.IDriverOperations>(Output, "AOMyDaq");
            output.ConfigureVoltage("a", true, "Dev2/ao0", -2, 2, TestDataType.Constant, new Constant(1), Cleared);
            output.ConfigureVoltage("b", true, "Dev2/ao1", -10, 10, TestDataType.Constant, new Constant(1), Cleared);
            // On this device, ranges of ±2 and ±10 cannot be used together; the error message
            // lists both channel names as 'a, b'.
            var error = Assert.Throws<InstrumentFrameworkException>(() => output.ValidateConfiguration());
            Assert.Contains("'a, b'", error.Message);

            // Narrowing "b" to ±1 lets it share the device with the ±2 channel, so validation
            // passes.
            output.ConfigureVoltage("b", true, "Dev2/ao1", -1, 1, TestDataType.Constant, new Constant(1), Unchanged);
            output.ValidateConfiguration();
            output.Close();
        }

        [Fact]
        public void SampleClockAndSoftwareTiming()
        {
            var output = Host.Operations<AO.IDriverOperations>(Output, "AOTiming");
            output.ConfigureVoltage("s", true, "Dev1/ao0", -10, 10, TestDataType.Sine, new Sine(2, 1), Cleared);

            var capabilities = output.CreateTimingCapabilities(TimingType.SampleClock);
            // Sample clock limits reported for this task: 0.1 to 1,250,000 samples per second.
            Assert.Equal(0.1, capabilities.MinimumSampleRate);
            Assert.Equal(1250000, capabilities.MaximumSampleRate);

            var timing = output.CreateTimingOperations(TimingType.SampleClock, 250);
            // Finite mode at 2000 samples per second for 100 samples; Query echoes these values
            // back unchanged.
            timing.Configure(TimingMode.Finite, 2000, 100);
            timing.Query(out var timingType, out var rate, out var count);
            Assert.Equal((TimingType.SampleClock, 2000.0, 100L), (timingType, rate, count));
            // Writing the full finite count of 100 samples leaves the acquisition finished.
            output.Write(100);
            Assert.Equal(100, SimulatedDriver.LastAnalogOutput("Dev1/ao0").Length);
            Assert.True(output.IsAcquisitionFinished);

            timing = output.CreateTimingOperations(TimingType.OnDemand, 250);
            timing.Configure(TimingMode.Continuous, 0, 0);
            timing.Query(out timingType, out rate, out count);
            // OnDemand is reported as Software timing with a count of 1. The rate 4.0 is 1000 /
            // 250, the second argument above; in CounterInputTests, the same call with 100 gives a
            // read interval of 0.1 s.
            Assert.Equal((TimingType.Software, 4.0, 1L), (timingType, rate, count));
            Assert.Equal(TimingType.Software, output.CreateTimingCapabilities(TimingType.Software).TimingType);

            // Timed is not one of the timing types this plugin offers, so asking for its
            // capabilities throws ArgumentException.
            Assert.Throws<ArgumentException>(() => output.CreateTimingCapabilities(TimingType.Timed));
            output.Close();
        }

        [Fact]
        public void DeviceCapabilities()
        {
            var deviceManager = new DeviceManager();
            var dev1 = (AO.IDeviceCapabilities)Host.Factory(Output).GetDeviceCapabilities(deviceManager, new DeviceCreationInformation { DeviceName = "Dev1" });
            var dev2 = (AO.IDeviceCapabilities)Host.Factory(Output).GetDeviceCapabilities(deviceManager, new DeviceCreationInformation { DeviceName = "Dev2" });
            // Dev1 offers voltage and current on both its outputs; Dev2 offers only voltage, so it
            // has no current sources.
            Assert.Equal(new[] { OutputType.Voltage, OutputType.Current }, dev1.SupportedOutputTypes);
            Assert.Equal(new[] { "Dev1/ao0", "Dev1/ao1" }, dev1.SourcesForOutputType(OutputType.Current));
            Assert.Empty(dev2.SourcesForOutputType(OutputType.Current));
            Assert.Equal(new[] { "Dev2/ao0", "Dev2/ao1" }, dev2.SourcesForOutputType(OutputType.Voltage));
            // A channel on Dev1/ao1 supports on-demand and sample clock timing.
            Assert.Equal(new[] { TimingType.OnDemand, TimingType.SampleClock }, dev1.SupportedTimingTypes(new[] { new ConfiguredChannel("Dev1/ao1") }));
            // The default timing type must be among the types reported for an empty channel list.
            Assert.Contains(dev1.DefaultSampleTimingType, dev1.SupportedTimingTypes(Array.Empty<IChannel>()));

            var source = (AO.ISourceCapabilities)dev2.CapabilitiesForSource("Dev2/ao1");
            Assert.Equal(new[] { "Voltage" }, source.SupportedFunctions);
            Assert.Equal(new[] { TestDataType.Constant, TestDataType.Sine }, source.TestDataTypes);
            // Dev2/ao1 has two voltage ranges, with maxima 2 and 10; the widest range starts at
            // -10.
            Assert.Equal(new[] { 2.0, 10.0 }, source.RangesForOutputType(OutputType.Voltage).Select(r => r.Maximum));
            Assert.Equal(-10, source.MaximumRangeForOutputType(OutputType.Voltage).Minimum);
            Assert.Equal(Units.Amperes, ((AO.ISourceCapabilities)dev1.CapabilitiesForSource("Dev1/ao0")).MaximumRangeForOutputType(OutputType.Current).Units.Units);
        }

        [Fact]
        public void MergeScriptsFollowTheTiming()
        {
            var factory = Host.Factory(Output);
            // With Single timing, the script holds one value per channel, taken directly from each
            // channel's "value".
            var single = new JObject
            {
                { "timing", new JObject { { "type", "Single" } } },
                { "channels", new JArray(Channel("Constant", 1.5), Channel("Sine", -2)) },
            };
            // CreateMergeScriptString takes the task name and the configuration as a JSON string;
            // the third argument is null in every call here.
            var array = ArrayConstant(factory.DiagramMergeScript.CreateMergeScriptString("AOSingle", single.ToString(), null));
            Assert.Equal("2", array.Size);
            Assert.Equal(new[] { 1.5, -2 }, array.Values);

            var output = Host.Operations<AO.IDriverOperations>(Output, "AOScript");
            output.ConfigureVoltage("c", true, "Dev1/ao0", 0, 10, TestDataType.Constant, new Constant(1), Cleared);
            output.ConfigureVoltage("s", true, "Dev1/ao1", -10, 10, TestDataType.Sine, new Sine(2, 1), Cleared);
            // The exported task string and its format are embedded in the configuration below, so
            // the script can read the configured channels from it.
            output.ExportConfiguration("AOScript", out var task, out var format);
            output.Close();
            var multiple = new JObject
            {
                { "timing", new JObject { { "type", "SampleClock" }, { "sampleCount", 4 } } },
                { "channels", new JArray(Channel("Constant", 1), Channel("Sine", 2)) },
                { "driverTask", task },
                { "driverTaskFormat", format },
            };
            array = ArrayConstant(factory.DiagramMergeScript.CreateMergeScriptString("AOScript", multiple.ToString(), null));
            // Size "2, 4" means two channels of four samples each. The constant row holds 1, and
            // the sine row is one period over four samples: 0, 1, 0, -1.
            Assert.Equal("2, 4", array.Size);
            Assert.Equal(new[] { 1.0, 1, 1, 1, 0, 1, 0, -1 }, array.Values);

            // A task string in another format is not read as JSON.
            multiple["driverTaskFormat"] = "XML";
            // With the format set to XML, the task string is not read, and Values comes out empty.
            // Values is therefore read directly, because ArrayConstant would fail to parse an
            // empty number.
            var script = factory.DiagramMergeScript.CreateMergeScriptString("AOScript", multiple.ToString(), null);
            Assert.Equal(string.Empty, (string)XDocument.Parse(script).Descendants("ArrayConstant").Single().Attribute("Values"));
        }

        /// <summary>
        /// Returns the Size attribute as text and the Values attribute split on ", ", parsed with
        /// the invariant culture and rounded to 9 decimals. Single throws unless the script
        /// contains exactly one ArrayConstant element.
        /// </summary>
        private static (string Size, double[] Values) ArrayConstant(string script)
        {
            var array = XDocument.Parse(script).Descendants("ArrayConstant").Single();
            return ((string)array.Attribute("Size"), ((string)array.Attribute("Values")).Split(", ").Select(v => Math.Round(double.Parse(v, CultureInfo.InvariantCulture), 9)).ToArray());
        }

        /// <summary>
        /// Builds one "channels" entry for a merge-script configuration: a test data type name plus
        /// a value, with periodsPerBuffer fixed at 1.
        /// </summary>
        private static JObject Channel(string testDataType, double value)
        {
            return new JObject
            {
                { "testDataType", testDataType },
                { "outputConfiguration", new JObject { { "value", value }, { "periodsPerBuffer", 1 } } },
            };
        }
    }
}
