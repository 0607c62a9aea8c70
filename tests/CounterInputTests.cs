/*
 * Tests the counter input plugin's driver operations against the simulated DAQmx driver. For each
 * kind of measurement, a test configures a counter channel, then reads back the channel and
 * counter parameters, including the terminals chosen when Default is passed. Other tests read
 * samples through finite sample clock or on-demand timing, check device and source capabilities,
 * push every offered unit to the driver, and check the merge-script terminal type derived from the
 * exported task. Counters opens operations for a task name; Channel and Encoder build channel
 * parameters; Query checks and fetches what was configured; FiniteSampleClock sets up timing for
 * reads. Every test that opens operations closes them at its end.
 */
using System;
using System.Linq;
using System.Xml;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.Timing;
using Newtonsoft.Json.Linq;
using Xunit;
using CI = NationalInstruments.InstrumentFramework.CounterInput;
using SourceCapabilities = NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal.SourceCapabilities;

namespace Tests
{
    public class CounterInputTests
    {
        private const string Input = "NationalInstruments.InstrumentFramework.CounterInput";
        private static readonly IUpdateInformation Cleared = new UpdateInformation(true);

        private static CI.IDriverOperations Counters(string taskName) => Host.Operations<CI.IDriverOperations>(Input, taskName);

        /// <summary>
        /// The channel is always enabled. With no terminal given, it asks for the default terminal
        /// and passes null; otherwise it specifies the given terminal.
        /// </summary>
        private static CI.CounterChannelParameters Channel(string name, string source, string terminal = null) =>
            new CI.CounterChannelParameters(name, true, source, terminal == null ? TerminalSource.Default : TerminalSource.Specify, terminal);

        /// <summary>
        /// Builds an encoder channel on the given source: terminal A is left to the default, and
        /// terminal B is fixed at /Dev1/PFI1.
        /// </summary>
        private static CI.Encoder.ChannelParameters Encoder(string name, string source) =>
            new CI.Encoder.ChannelParameters(name, true, source, TerminalSource.Default, null, TerminalSource.Specify, "/Dev1/PFI1");

        /// <summary>
        /// The first query checks that the channel is enabled and has the expected measurement
        /// type. The second fetches the channel and counter parameters for that type. The cast to T
        /// throws if the driver returns another parameter class.
        /// </summary>
        private static (IChannelParameters Channel, T Counter) Query<T>(CI.IDriverOperations counters, string name, CI.MeasurementType type)
        {
            counters.QueryCounter(name, out var enabled, out var queriedType);
            Assert.True(enabled);
            Assert.Equal(type, queriedType);
            counters.QueryCounter(name, type, out var channel, out var counter);
            return (channel, (T)counter);
        }

        /// <summary>
        /// Sets up finite sample clock timing at 1000 samples per second for the given count,
        /// passing 100 as the second argument to CreateTimingOperations.
        /// </summary>
        private static ITimingOperations FiniteSampleClock(CI.IDriverOperations counters, long samples)
        {
            var timing = counters.CreateTimingOperations(TimingType.SampleClock, 100);
            timing.Configure(TimingMode.Finite, 1000, samples);
            return timing;
        }

        [Fact]
        public void EventCounterWithDirectionAndResetTerminals()
        {
            var counters = Counters("EdgeCount");
            // The range is 0 to 1e6 events on the falling edge, starting at 5. Count direction is
            // controlled from PFI2, and reset from PFI3.
            var parameters = new CI.EventCounter.CounterParameters(0, 1e6, units: Units.Events, activeEdge: CI.ActiveEdge.Falling, initialCount: 5,
                countDirection: CI.CountDirection.Up, countDirectionControl: CI.ControlType.Terminal, countDirectionTerminal: "/Dev1/PFI2",
                resetControl: CI.ControlType.Terminal, resetCount: true, resetTerminal: "/Dev1/PFI3");
            counters.ConfigureCounter(Channel("edges", "Dev1/ctr1"), parameters, Cleared);

            var (channel, counter) = Query<CI.EventCounter.CounterParameters>(counters, "edges", CI.MeasurementType.EventCounter);
            // The channel was configured with the default terminal; the terminal read back is
            // /Dev1/PFI3.
            Assert.Equal("/Dev1/PFI3", ((CI.CounterChannelParameters)channel).Terminal);
            // The initial count comes back as an unsigned value, hence 5u.
            Assert.Equal((CI.ActiveEdge.Falling, 5u), (counter.ActiveEdge, counter.InitialCount));
            Assert.Equal((CI.ControlType.Terminal, "/Dev1/PFI2"), (counter.CountDirectionControl, counter.CountDirectionTerminal));
            Assert.Equal((CI.ControlType.Terminal, "/Dev1/PFI3"), (counter.ResetControl, counter.ResetTerminal));

            // Reconfiguring the same channel with UpdateInformation(false) switches to an explicit
            // terminal and to software control with empty terminals, and the query reflects every
            // change.
            counters.ConfigureCounter(Channel("edges", "Dev1/ctr1", "/Dev1/PFI7"), new CI.EventCounter.CounterParameters(0, 1e6, units: Units.Events,
                activeEdge: CI.ActiveEdge.Rising, initialCount: 0, countDirection: CI.CountDirection.Down, countDirectionControl: CI.ControlType.Software,
                countDirectionTerminal: string.Empty, resetControl: CI.ControlType.Software, resetCount: false, resetTerminal: string.Empty), new UpdateInformation(false));
            (channel, counter) = Query<CI.EventCounter.CounterParameters>(counters, "edges", CI.MeasurementType.EventCounter);
            Assert.Equal("/Dev1/PFI7", ((CI.CounterChannelParameters)channel).Terminal);
            Assert.Equal((CI.CountDirection.Down, CI.ControlType.Software), (counter.CountDirection, counter.CountDirectionControl));
            Assert.Equal((CI.ControlType.Software, string.Empty), (counter.ResetControl, counter.ResetTerminal));
            counters.Close();
        }

        [Fact]
        public void FrequencyCounterTakesTheDefaultTerminal()
        {
            var counters = Counters("Frequency");
            counters.ConfigureCounter(Channel("f", "Dev1/ctr0"), new CI.FrequencyCounter.CounterParameters(10, 5000, Units.Hertz), Cleared);
            var (channel, counter) = Query<CI.FrequencyCounter.CounterParameters>(counters, "f", CI.MeasurementType.Frequency);
            // With the default terminal, a frequency channel on ctr0 gets /Dev1/PFI9.
            Assert.Equal(("Dev1/ctr0", "/Dev1/PFI9"), (channel.Source, ((CI.CounterChannelParameters)channel).Terminal));
            Assert.Equal((10.0, 5000.0, Units.Hertz), (counter.Minimum, counter.Maximum, counter.Units));
            counters.Close();
        }

        [Fact]
        public void PulseWidthCounter()
        {
            var counters = Counters("PulseWidth");
            counters.ConfigureCounter(Channel("w", "Dev1/ctr2", "/Dev1/PFI4"), new CI.PulseWidth.CounterParameters(1e-6, 0.1, Units.Seconds, CI.ActiveEdge.Falling, 0), Cleared);
            var (channel, counter) = Query<CI.PulseWidth.CounterParameters>(counters, "w", CI.MeasurementType.PulseWidth);
            Assert.Equal("/Dev1/PFI4", ((CI.CounterChannelParameters)channel).Terminal);
            // The last constructor argument was 0, yet the queried Timebase is 1e8.
            Assert.Equal((1e-6, 0.1, Units.Seconds, CI.ActiveEdge.Falling, 1e8), (counter.Minimum, counter.Maximum, counter.Units, counter.ActiveEdge, counter.Timebase));
            counters.Close();
        }

        [Theory]
        [InlineData("Dev1/ctr3", "/Dev1/PFI6")]
        [InlineData("Dev2/ctr0", "/Dev2/PFI1")]
        public void DutyCycleCounterOnAPulseFrequencyOrADutyCycleChannel(string source, string defaultTerminal)
        {
            var counters = Counters("DutyCycle" + source.Length);
            counters.ConfigureCounter(Channel("d", source), new CI.DutyCycle.CounterParameters(2, 100, Units.Percent), Cleared);
            var (channel, counter) = Query<CI.DutyCycle.CounterParameters>(counters, "d", CI.MeasurementType.DutyCycle);
            // The default terminal depends on the device and counter: /Dev1/PFI6 for Dev1/ctr3 and
            // /Dev2/PFI1 for Dev2/ctr0.
            Assert.Equal(defaultTerminal, ((CI.CounterChannelParameters)channel).Terminal);
            Assert.Equal((2.0, 100.0, Units.Percent), (counter.Minimum, counter.Maximum, counter.Units));

            // Either way the duty cycle is read in percent.
            counters.Start();
            // A finite read of one sample gives one channel with a single value of 50.
            counters.Read(FiniteSampleClock(counters, 1), 1, out _, out _, out _, out var samples);
            Assert.Equal(50.0, samples.Single().Single());
            counters.Close();
        }

        [Theory]
        [InlineData(CI.MeasurementType.AngularPosition, Units.Radians)]
        [InlineData(CI.MeasurementType.LinearPosition, Units.Meters)]
        public void PositionEncoder(CI.MeasurementType type, Units units)
        {
            var counters = Counters("Position" + type);
            counters.ConfigureCounter(Encoder("p", "Dev1/ctr0"), new CI.Encoder.Position.CounterParameters(type, -10, 10, units, 24, CI.DecodingType.X2,
                1.5, true, TerminalSource.Default, null, 0.5, CI.ZPhase.ALowBHigh), Cleared);
            // Position parameters come back as the Position subclass of the encoder parameters,
            // for both angular and linear types.
            var (channel, counter) = Query<CI.Encoder.Position.CounterParameters>(counters, "p", type);
            var encoder = (CI.Encoder.ChannelParameters)channel;
            // Terminal A, left to the default, resolves to /Dev1/PFI8; terminal B keeps the
            // /Dev1/PFI1 set by Encoder.
            Assert.Equal(("/Dev1/PFI8", "/Dev1/PFI1"), (encoder.TerminalA, encoder.TerminalB));
            Assert.Equal((-10.0, 10.0, units, 24.0, CI.DecodingType.X2), (counter.Minimum, counter.Maximum, counter.Units, counter.PulseRatio, counter.DecodingType));
            // The Z index was enabled with the default terminal, which resolves to /Dev1/PFI9; the
            // other Z settings come back as passed.
            Assert.Equal((1.5, true, "/Dev1/PFI9", 0.5, CI.ZPhase.ALowBHigh), (counter.InitialPosition, counter.ZIndexEnabled, counter.TerminalZ, counter.ZValue, counter.ZPhase));
            counters.Close();
        }

        [Theory]
        [InlineData(CI.MeasurementType.AngularVelocity, Units.DegreesPerSeconds)]
        [InlineData(CI.MeasurementType.LinearVelocity, Units.InchesPerSecond)]
        public void VelocityEncoder(CI.MeasurementType type, Units units)
        {
            var counters = Counters("Velocity" + type);
            counters.ConfigureCounter(Encoder("v", "Dev1/ctr1"), new CI.Encoder.CounterParameters(type, 0, 100, units, 2, CI.DecodingType.X4), Cleared);
            var (channel, counter) = Query<CI.Encoder.CounterParameters>(counters, "v", type);
            // The default terminal A for an encoder on ctr1 is /Dev1/PFI3.
            Assert.Equal("/Dev1/PFI3", ((CI.Encoder.ChannelParameters)channel).TerminalA);
            Assert.Equal((0.0, 100.0, units, 2.0, CI.DecodingType.X4), (counter.Minimum, counter.Maximum, counter.Units, counter.PulseRatio, counter.DecodingType));
            counters.Close();
        }

        [Fact]
        public void ReadGivesSamplesPerCounterAndTheInterval()
        {
            var counters = Counters("ReadCounters");
            // Two frequency channels with maxima of 1100 and 11 Hz.
            counters.ConfigureCounter(Channel("a", "Dev1/ctr0"), new CI.FrequencyCounter.CounterParameters(0, 1100, Units.Hertz), Cleared);
            counters.ConfigureCounter(Channel("b", "Dev1/ctr1"), new CI.FrequencyCounter.CounterParameters(0, 11, Units.Hertz), Cleared);
            var timing = FiniteSampleClock(counters, 4);
            counters.Start();
            counters.Read(timing, 4, out var names, out _, out var interval, out var samples);
            Assert.Equal(new[] { "a", "b" }, names);
            // Four samples at 1000 samples per second give an interval of 1 / 1000 = 0.001 s.
            Assert.Equal(0.001, interval);
            // Samples come back in channel order. In the expected series each step is one eleventh
            // of the channel's maximum: 1100 / 11 = 100 for "a" and 11 / 11 = 1 for "b".
            Assert.Equal(new[] { 100.0, 200, 300, 400 }, samples[0]);
            Assert.Equal(new[] { 1.0, 2, 3, 4 }, samples[1]);
            counters.Stop();
            counters.Close();
        }

        [Fact]
        public void PulseFrequencyReadOfSeveralSamplesAndTheRestartOnATimeout()
        {
            var counters = Counters("ReadPulseFrequency");
            counters.ConfigureCounter(Channel("d", "Dev1/ctr0"), new CI.DutyCycle.CounterParameters(2, 100, Units.Percent), Cleared);
            var timing = FiniteSampleClock(counters, 3);
            counters.Start();
            counters.Read(timing, 3, out _, out _, out _, out var samples);
            Assert.Equal(new[] { 50.0 }, samples.Single());
            counters.Read(timing, 3, out _, out _, out _, out samples);
            counters.Read(timing, 3, out _, out _, out _, out samples);

            // All samples of the finite acquisition are read: the next read times out, gives NaN for
            // the samples it could read (none) and restarts the task.
            counters.Read(timing, 3, out _, out _, out _, out samples);
            // Assert.Single checks that there is one channel, and every value it holds is NaN.
            Assert.All(Assert.Single(samples), value => Assert.True(double.IsNaN(value)));
            counters.Read(timing, 3, out _, out _, out _, out samples);
            // After the restart, the same read gives 50 again.
            Assert.Equal(new[] { 50.0 }, samples.Single());
            counters.Close();
        }

        [Fact]
        public void TimingCapabilitiesOfACounterTask()
        {
            var counters = Counters("CounterTiming");
            counters.ConfigureCounter(Channel("f", "Dev1/ctr0"), new CI.FrequencyCounter.CounterParameters(1, 10, Units.Hertz), Cleared);
                        var sampleClock = counters.CreateTimingCapabilities(TimingType.SampleClock);
            // Sample clock limits for a counter task: 0.1 to 1,250,000 samples per second.
            Assert.Equal((0.1, 1250000.0), (sampleClock.MinimumSampleRate, sampleClock.MaximumSampleRate));
            var onDemand = counters.CreateTimingOperations(TimingType.OnDemand, 100);
            onDemand.Configure(TimingMode.Continuous, 0, 0);
            // Although 10 samples are requested, the on-demand read returns one sample, with an
            // interval of 0.1 s derived from the 100 passed above.
            counters.Read(onDemand, 10, out _, out _, out var interval, out var samples);
            Assert.Equal((0.1, 1), (interval, samples.Single().Length));
            counters.Close();
        }

        [Fact]
        public void DeviceCapabilities()
        {
            var capabilities = (CI.IDeviceCapabilities)Host.Factory(Input).GetDeviceCapabilities(new DeviceManager(), new DeviceCreationInformation { DeviceName = "Dev1" });
            // Dev1 reports eight measurement types, with Event as the default.
            Assert.Equal(8, capabilities.SupportedMeasurementTypes.Count());
            Assert.Equal(CI.MeasurementType.Event, capabilities.DefaultMeasurementType);
            Assert.Equal(new[] { "Dev1/ctr0", "Dev1/ctr1", "Dev1/ctr2", "Dev1/ctr3" }, capabilities.CapabilitiesForMeasurementType(CI.MeasurementType.DutyCycle).Sources);
            // On ctr2, the default TerminalB for angular position is /Dev1/PFI2.
            Assert.Equal("/Dev1/PFI2", capabilities.DefaultTerminal(CI.MeasurementType.AngularPosition, "Dev1/ctr2", "TerminalB"));

            var source = (SourceCapabilities)capabilities.CapabilitiesForSource("Dev1/ctr0");
            // The default count range of ctr0 is 0 to 2^32 - 1 events, the span of an unsigned
            // 32-bit count.
            Assert.Equal((0.0, Math.Pow(2, 32) - 1, Units.Events), (source.DefaultCountRange.Minimum, source.DefaultCountRange.Maximum, source.DefaultCountRange.Units.Units));
            Assert.Equal(Units.Ticks, source.RangeForMeasurementType(CI.MeasurementType.PulseWidth).Units.Units);
            Assert.Equal(new[] { TimingType.OnDemand, TimingType.SampleClock }, source.TimingTypes);
            Assert.Equal(new[] { CI.ControlType.Software, CI.ControlType.Terminal }, source.SupportedResetControlTypes);

            // Dev2 has no angular velocity measurement: it is absent from the types and has no
            // sources for it, and its counters support only Software timing.
            var myDaq = (CI.IDeviceCapabilities)Host.Factory(Input).GetDeviceCapabilities(new DeviceManager(), new DeviceCreationInformation { DeviceName = "Dev2" });
            Assert.DoesNotContain(CI.MeasurementType.AngularVelocity, myDaq.SupportedMeasurementTypes);
            Assert.Equal(new[] { TimingType.Software, TimingType.SampleClock }, capabilities.SupportedTimingTypes(new[] { new ConfiguredChannel("Dev1/ctr0") }));
            Assert.Equal(new[] { TimingType.Software }, myDaq.SupportedTimingTypes(new[] { new ConfiguredChannel("Dev2/ctr0") }));
            Assert.Empty(myDaq.CapabilitiesForMeasurementType(CI.MeasurementType.AngularVelocity).Sources);
        }

        [Fact]
        public void EveryOfferedUnitReachesTheDriver()
        {
            var capabilities = (CI.IDeviceCapabilities)Host.Factory(Input).GetDeviceCapabilities(new DeviceManager(), new DeviceCreationInformation { DeviceName = "Dev1" });
            var counters = Counters("OfferedUnits");
            foreach (var type in new[] { CI.MeasurementType.AngularVelocity, CI.MeasurementType.LinearVelocity })
            {
                foreach (var units in capabilities.UnitsForMeasurementType(type))
                {
                    // The test passes only if the driver accepts each unit offered for the
                    // velocity types. ClearConfiguration empties the task between configurations,
                    // so each unit is tried on its own.
                    counters.ConfigureCounter(Encoder("v", "Dev1/ctr1"), new CI.Encoder.CounterParameters(type, 0, 100, units, 2, CI.DecodingType.X4), Cleared);
                    counters.ClearConfiguration("OfferedUnits");
                }
            }

            foreach (var type in new[] { CI.MeasurementType.AngularPosition, CI.MeasurementType.LinearPosition })
            {
                foreach (var units in capabilities.UnitsForMeasurementType(type))
                {
                    // The same check is repeated for each unit of the position types, with the Z
                    // index disabled.
                    counters.ConfigureCounter(Encoder("p", "Dev1/ctr0"), new CI.Encoder.Position.CounterParameters(type, 0, 1, units, 24, CI.DecodingType.X4,
                        0, false, TerminalSource.Default, null, 0, CI.ZPhase.AHighBHigh), Cleared);
                    counters.ClearConfiguration("OfferedUnits");
                }
            }

            counters.Close();
        }

        [Theory]
        [InlineData("UInt32[]", "edges")]
        [InlineData("Double[,]", "f1", "f2")]
        [InlineData("Double[]", "pf")]
        public void MergeScriptTemplateFollowsTheMeasurementsAndChannels(string dataType, params string[] channels)
        {
            // The task name combines the data type length and the channel count.
            var counters = Counters("MergeScript" + dataType.Length + channels.Length);
            for (int i = 0; i < channels.Length; i++)
            {
                // "edges" uses the event counter's default parameters, "pf" a duty cycle, and any
                // other name a frequency measurement.
                CI.ICounterParameters parameters = channels[i] == "edges" ? CI.EventCounter.CounterCapabilities.DefaultCounterParameters
                    : channels[i] == "pf" ? new CI.DutyCycle.CounterParameters(2, 100, Units.Percent)
                    : new CI.FrequencyCounter.CounterParameters(1, 10, Units.Hertz);
                // Channel i is placed on counter i of Dev1.
                counters.ConfigureCounter(Channel(channels[i], "Dev1/ctr" + i), parameters, Cleared);
            }

            counters.ExportConfiguration("MergeScript", out var task, out var format);
            // Only the exported task and its format are passed, so the script derives its template
            // from the channels stored in the task.
            var configuration = new JObject { { "driverTask", task }, { "driverTaskFormat", format } }.ToString();
            var diagram = new XmlDocument();
            diagram.LoadXml(Host.Factory(Input).DiagramMergeScript.CreateMergeScriptString("CounterTask", configuration, null));
            // The first terminal with a Type attribute gives the data type: UInt32[] for one event
            // counter, Double[,] for two frequency channels, and Double[] for one duty cycle
            // channel.
            Assert.Equal(dataType, diagram.SelectSingleNode("//Terminal[@Type]/@Type").Value);
            // A terminal named "duty cycle" appears only when the first channel is the duty cycle
            // channel.
            Assert.Equal(channels[0] == "pf", diagram.SelectSingleNode("//Terminal[@Name='duty cycle']") != null);
            counters.Close();
        }
    }
}
