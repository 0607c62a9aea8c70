/*
 * Exercises the counter-output driver through the factory and operations that Host finds by
 * instrument type id. Pulse channels are configured, read back with QueryPulse, and checked in the
 * JSON that ExportConfiguration produces; one task is then run through start, status, stop and
 * close. Other tests read the capabilities the factory reports for a device with several counters
 * and for one whose counter lacks multiple-channel support. The last test checks that the diagram
 * merge script turns a JSON configuration into literal values. The tests that use operations each
 * take a separate task name.
 */
using System.Linq;
using System.Xml;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.Timing;
using Newtonsoft.Json.Linq;
using Xunit;
using CounterOutput = NationalInstruments.InstrumentFramework.CounterOutput;

namespace Tests
{
    public class CounterOutputTests
    {
        /// <summary>
        /// Instrument type id that is matched against each factory's export attribute; the same id
        /// goes to both Host.Factory and Host.Operations.
        /// </summary>
        private const string Output = "NationalInstruments.InstrumentFramework.CounterOutput";
        /// <summary>
        /// UpdateInformation built with true. Every configure call here uses it except the second
        /// call in the update test, which passes false for a channel name that already exists.
        /// </summary>
        private static readonly IUpdateInformation Cleared = new UpdateInformation(true);

        /// <summary>
        /// Exports the task's configuration, discards the format, and returns the first entry of
        /// its DAQmxChannel array. Callers see the channel as the driver saved it, not as
        /// QueryPulse reports it. When two channels are configured, only the first is returned.
        /// </summary>
        private static JObject SavedChannel(CounterOutput.IDriverOperations operations, string taskName)
        {
            operations.ExportConfiguration(taskName, out var configuration, out _);
            return (JObject)JObject.Parse(configuration)["DAQmxChannel"][0];
        }

        [Fact]
        public void PulseIsConfiguredQueriedAndRun()
        {
            var pulse = Host.Operations<CounterOutput.IDriverOperations>(Output, "PulseJob");
            pulse.ConfigurePulse("pulse", true, "Dev1/ctr0", TerminalSource.Specify, "/Dev1/PFI3", 1000, 25, 0.001, CounterOutput.IdleState.High, Cleared);
            // A second channel on another counter in the same task, so the query that follows has
            // to pick out the values for "pulse" alone.
            pulse.ConfigurePulse("other", true, "Dev1/ctr1", TerminalSource.Specify, "/Dev1/PFI4", 50, 75, 0, CounterOutput.IdleState.Low, Cleared);

            pulse.QueryPulse("pulse", out var enabled, out var channel, out var terminal, out var frequency, out var dutyCycle, out var delay, out var idleState);
            Assert.True(enabled);
            Assert.Equal("Dev1/ctr0", channel);
            Assert.Equal("/Dev1/PFI3", terminal);
            // Frequency, duty cycle and delay come back exactly as passed. The duty cycle is still
            // in percent, unlike the saved value checked next.
            Assert.Equal((1000.0, 25.0, 0.001), (frequency, dutyCycle, delay));
            Assert.Equal(CounterOutput.IdleState.High, idleState);
            // The driver gets the duty cycle as a fraction.
            Assert.Equal(0.25, (double)SavedChannel(pulse, "PulseJob")["5021"]);

            // Between Start and Stop the generation is running, so Status must succeed and
            // IsAcquisitionFinished must read false.
            pulse.Start();
            pulse.Status();
            Assert.False(pulse.IsAcquisitionFinished);
            pulse.Stop();
            pulse.Close();
        }

        [Fact]
        public void ExistingPulseIsUpdatedAndDisabledOneSkipped()
        {
            var pulse = Host.Operations<CounterOutput.IDriverOperations>(Output, "PulseUpdate");
            pulse.ConfigurePulse("pulse", true, "Dev1/ctr2", TerminalSource.Specify, "/Dev1/PFI5", 100, 50, 0, CounterOutput.IdleState.Low, Cleared);
            // Same name and counter, with update information false. The export below shows 200,
            // 0.1 and PFI6 from this call, not the first call's 100, 0.5 and PFI5.
            pulse.ConfigurePulse("pulse", true, "Dev1/ctr2", TerminalSource.Specify, "/Dev1/PFI6", 200, 10, 0, CounterOutput.IdleState.Low, new UpdateInformation(false));
            // Configured with enabled false. QueryPulse later reports it disabled, and the first
            // exported channel still holds the updated pulse.
            pulse.ConfigurePulse("off", false, "Dev1/ctr3", TerminalSource.Specify, "/Dev1/PFI7", 300, 10, 0, CounterOutput.IdleState.Low, Cleared);

            var saved = SavedChannel(pulse, "PulseUpdate");
            Assert.Equal(200.0, (double)saved["5020"]);
            Assert.Equal(0.1, (double)saved["5021"]);
            Assert.Equal("/Dev1/PFI6", (string)saved["5022"]);
            pulse.QueryPulse("off", out var enabled, out _, out _, out _, out _, out _, out _);
            Assert.False(enabled);
            pulse.Close();
        }

        [Fact]
        public void PreferredTerminalIsTheCountersDefaultOutput()
        {
            var pulse = Host.Operations<CounterOutput.IDriverOperations>(Output, "PulsePreferred");
            // Preferred ignores the PFI0 passed here. The query returns ctr1's own output
            // terminal, PFI13, in the same way that DefaultTerminal gives PFI12 for ctr0.
            pulse.ConfigurePulse("pulse", true, "Dev1/ctr1", TerminalSource.Preferred, "/Dev1/PFI0", 1000, 50, 0, CounterOutput.IdleState.Low, Cleared);
            pulse.QueryPulse("pulse", out _, out _, out var terminal, out _, out _, out _, out _);
            Assert.Equal("/Dev1/PFI13", terminal);
            pulse.Close();
        }

        [Fact]
        public void DeviceCapabilities()
        {
            var factory = Host.Factory(Output);
            // Dev1 is requested by name only, and the result is cast to the counter-output
            // capabilities interface.
            var capabilities = (CounterOutput.IDeviceCapabilities)factory.GetDeviceCapabilities(new DeviceManager(), new DeviceCreationInformation { DeviceName = "Dev1" });
            Assert.Equal(new[] { "Dev1/ctr0", "Dev1/ctr1", "Dev1/ctr2", "Dev1/ctr3" }, capabilities.Sources);
            // The ctr0 source reports exactly one range, from 0 to 25e6 in hertz.
            var range = Assert.Single(capabilities.RangesForSource("Dev1/ctr0"));
            Assert.Equal((0.0, 25e6, Units.Hertz), (range.Minimum, range.Maximum, range.Units.Units));
            Assert.Equal("/Dev1/PFI12", capabilities.DefaultTerminal("Dev1/ctr0"));
            Assert.Equal(0u, capabilities.CapabilitiesForSource("Dev1/ctr3").SlotNumber);

            // The same object is also a CounterDeviceCapabilities. Its terminal lookup is keyed by
            // full terminal path and gives the short name, as PFI4 shows.
            var counters = (CounterDeviceCapabilities)capabilities;
            Assert.Equal("PFI4", counters.TerminalsForSource("Dev1/ctr1")["/Dev1/PFI4"]);
            // For ctr1 with PFI4, the compatible terminals number 15 and leave out PFI4 itself.
            var compatible = counters.CompatibleTerminalsForSource("Dev1/ctr1", "/Dev1/PFI4").ToList();
            Assert.Equal(15, compatible.Count);
            Assert.DoesNotContain("/Dev1/PFI4", compatible);
            Assert.True(counters.SupportsMultipleChannels("Dev1/ctr0"));

            // Dev2's counter reports no multiple-channel support, in contrast to ctr0 on Dev1.
            var single = (CounterDeviceCapabilities)factory.GetDeviceCapabilities(new DeviceManager(), new DeviceCreationInformation { DeviceName = "Dev2" });
            Assert.False(single.SupportsMultipleChannels("Dev2/ctr0"));
        }

        [Fact]
        public void MergeScriptSetsFrequencyAndDutyCycleFraction()
        {
            // One channel whose dutyCycle is in percent: 40 is expected in the script as 0.4,
            // while a frequency of 2500.5 passes through unchanged.
            var configuration = new JObject { { "channels", new JArray(new JObject { { "frequency", 2500.5 }, { "dutyCycle", 40 } }) } }.ToString();
            var diagram = new XmlDocument();
            // The merge script is XML text, so it is loaded and searched with XPath; the third
            // argument is null here.
            diagram.LoadXml(Host.Factory(Output).DiagramMergeScript.CreateMergeScriptString("PulseTask", configuration, null));
            Assert.Equal("2500.5", diagram.SelectSingleNode("//Literal[@Label='frequency']/@Value").Value);
            Assert.Equal("0.4", diagram.SelectSingleNode("//Literal[@Label='duty cycle']/@Value").Value);
            // Besides the literals, the script must contain a data item for samples written per
            // channel.
            Assert.NotNull(diagram.SelectSingleNode("//DataItem[@Name='number of samples written per channel']"));
        }
    }
}
