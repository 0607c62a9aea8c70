/*
 * Exercises the analog-input driver operations end to end against the simulated DAQmx driver,
 * using xUnit. Most tests build their operations with Voltages and then follow the same order:
 * configure sensors, create and configure timing, Start, Read, Close. The timing, buffer-size and
 * capability tests check queried values or the exported JSON configuration. One test swaps the
 * operations' task factory for a DispatchProxy wrapper, FailingOnDemand, to make the driver refuse
 * on-demand timing. The trigger tests round-trip parameters through ConfigureAndQueryBack. The
 * last test loads the diagram merge script as XML and checks it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Simulated;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Triggers;
using NationalInstruments.InstrumentFramework.Timing;
using Newtonsoft.Json.Linq;
using Xunit;
using AI = NationalInstruments.InstrumentFramework.AnalogInput;
using AnalogEdge = NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog.Edge.TriggerParameters;
using AnalogEdgeReference = NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog.Edge.Reference.TriggerParameters;
using AnalogWindow = NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog.Window.TriggerParameters;
using DigitalEdge = NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Digital.Edge.TriggerParameters;
using DigitalEdgeReference = NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Digital.Edge.Reference.TriggerParameters;
using TimeTrigger = NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Time.TriggerParameters;
using WindowCondition = NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog.Window.TriggerWindowCondition;

namespace Tests
{
    public class AnalogInputAcquisitionTests
    {
        private const string Instrument = "NationalInstruments.InstrumentFramework.AnalogInput";

        /// <summary>
        /// Analog-input operations with one voltage channel per source, named a, b, ….
        /// </summary>
        private static AI.IDriverOperations Voltages(string taskName, params string[] sources)
        {
            var operations = Host.Operations<AI.IDriverOperations>(Instrument, taskName);
            for (int i = 0; i < sources.Length; i++)
            {
                // Channel i is named from 'a' upward, so sources "Dev1/ai0" and "Dev1/ai1" become
                // channels "a" and "b".
                var channel = new ChannelParametersWithExcitation(((char)('a' + i)).ToString(), true, sources[i], TerminalConfiguration.Differential, Coupling.DC, AI.ExcitationSource.Internal);
                // Channel i gets the range 2i to 2i+1 volts: "a" is 0 to 1 and "b" is 2 to 3. The
                // finite-read test depends on these ranges to tell the channels' samples apart.
                operations.ConfigureSensor(channel, new AI.Voltage.SensorParameters(2.0 * i, (2.0 * i) + 1.0, Units.Volts, 0.0), new UpdateInformation(true));
            }

            return operations;
        }

        /// <summary>
        /// Configures each trigger in turn and checks that its type and parameters come back.
        /// </summary>
        private static void ConfigureAndQueryBack(ITriggerOperations triggers, (TriggerType Type, ITriggerParameters Parameters)[] parameters)
        {
            // Order matters here: each ConfigureTrigger replaces the one before it, so the queried
            // type must always be the type just configured.
            foreach (var (type, trigger) in parameters)
            {
                triggers.ConfigureTrigger(type, trigger);
                triggers.QueryTriggerType(out var queriedType);
                triggers.QueryTrigger(type, out var queried);
                Assert.Equal(type, queriedType);
                // Both sides are serialized to JSON and compared as text, so the parameter types
                // need no Equals of their own. A property that differs anywhere in the serialized
                // form fails the assert.
                Assert.Equal(JObject.FromObject(trigger).ToString(), JObject.FromObject(queried).ToString());
            }
        }

        [Fact]
        public void AFiniteSampleClockAcquisitionIsReadOutPerChannel()
        {
            var operations = Voltages("AIAcquire", "Dev1/ai0", "Dev1/ai1");
            var timing = operations.CreateTimingOperations(TimingType.SampleClock, 100);
            // At 1000 S/s the expected sample interval is 1/1000 = 0.001 s, and Finite with 5
            // samples makes one read of 5 drain the acquisition.
            timing.Configure(TimingMode.Finite, 1000, 5);
            // Taken before Start so it can serve as the lower bound for every returned start time.
            var before = DateTime.Now;
            operations.Start();
            // The acquisition is not finished right after Start. The assert after the read expects
            // it to be finished once all 5 finite samples are read.
            Assert.False(operations.IsAcquisitionFinished);

            operations.Read(timing, 5, out var sensors, out var startTimes, out var intervals, out var samples);

            Assert.Equal(new[] { "a", "b" }, sensors);
            Assert.Equal(new[] { 0.001, 0.001 }, intervals);
            Assert.All(startTimes, t => Assert.InRange(t, before, DateTime.Now));
            Assert.Equal(new[] { 5, 5 }, samples.Select(s => s.Length));
            Assert.All(samples[0], v => Assert.InRange(v, 0.0, 1.0));
            Assert.All(samples[1], v => Assert.InRange(v, 2.0, 3.0));
            Assert.True(operations.IsAcquisitionFinished);
            operations.Close();
        }

        [Fact]
        public void AContinuousAcquisitionStampsEachReadWithItsFirstSample()
        {
            var operations = Voltages("AIContinuous", "Dev1/ai2");
            var timing = operations.CreateTimingOperations(TimingType.SampleClock, 100);
            // The count of 0 is accepted in Continuous mode, and the acquisition is still expected
            // to be unfinished after two reads.
            timing.Configure(TimingMode.Continuous, 1000, 0);
            operations.Start();

            operations.Read(timing, 100, out _, out var first, out _, out var samples);
            operations.Read(timing, 100, out _, out var second, out _, out _);

            Assert.Equal(100, samples[0].Length);
            // 100 samples at 1000 S/s span 0.1 s, and the test expects exactly that gap between
            // the two reads' start stamps. The stamps therefore follow the sample count rather
            // than the wall-clock time of each read.
            Assert.Equal(TimeSpan.FromSeconds(0.1), second[0] - first[0]);
            Assert.False(operations.IsAcquisitionFinished);
            operations.Close();
        }

        [Fact]
        public void AnOnDemandReadTakesOneSampleAtThePollRate()
        {
            var operations = Voltages("AIOnDemand", "Dev1/ai3", "Dev1/ai4");
            // The poll interval of 250 comes back as a 0.25 s sample interval per channel. The
            // rate 1000 and count 100 given to Configure do not show up in the intervals.
            var timing = operations.CreateTimingOperations(TimingType.Software, 250);
            timing.Configure(TimingMode.Continuous, 1000, 100);
            operations.Start();

            operations.Read(timing, 1, out var sensors, out _, out var intervals, out var samples);

            Assert.Equal(new[] { "a", "b" }, sensors);
            Assert.Equal(new[] { 0.25, 0.25 }, intervals);
            Assert.Equal(new[] { 1, 1 }, samples.Select(s => s.Length));
            operations.Close();
        }

        [Theory]
        [InlineData(TimingMode.Continuous, 1000.5, 7L, 10000UL)]
        [InlineData(TimingMode.Finite, 1000.0, 7L, 7UL)]
        public void SampleClockTimingSizesTheBufferByTheMode(TimingMode mode, double rate, long count, ulong buffer)
        {
            var operations = Voltages("AIBuffer" + mode, "Dev1/ai5");
            var timing = operations.CreateTimingOperations(TimingType.SampleClock, 100);
            timing.Configure(mode, rate, count);

            timing.Query(out var type, out var queriedRate, out var queriedCount);
            // Query returns the rate and count exactly as configured, including the fractional
            // 1000.5, even where the exported buffer size differs from the count.
            Assert.Equal((TimingType.SampleClock, rate, count), (type, queriedRate, queriedCount));
            operations.ExportConfiguration("AIBuffer" + mode, out var configuration, out _);
            // The buffer size is read from the "timing" object's SampQuantSampPerChan entry of the
            // exported JSON configuration.
            Assert.Equal(buffer, (ulong)JObject.Parse(configuration)["timing"]["SampQuantSampPerChan"]);
            operations.Close();
        }

        [Fact]
        public void SampleClockCapabilitiesComeFromTheDriverAndTheDatasheet()
        {
            var operations = Voltages("AIRates", "Dev1/ai6");
            var capabilities = operations.CreateTimingCapabilities(TimingType.SampleClock);

            Assert.Equal((TimingType.SampleClock, 0.1, 1.25e6), (capabilities.TimingType, capabilities.MinimumSampleRate, capabilities.MaximumSampleRate));
            // The expected suggested rate 625000 is half the 1.25e6 maximum, and the count 62500
            // is 0.1 s of samples at that rate. The thermocouple test's 10 S/s and count 1 follow
            // the same 0.1 s relation.
            Assert.Equal((625000.0, 62500L), (capabilities.SampleRate, capabilities.SampleCount));
            operations.Close();
        }

        [Fact]
        public void AThermocoupleTaskDefaultsToTheSlowSampleClock()
        {
            var operations = Host.Operations<AI.IDriverOperations>(Instrument, "AIThermocouple");
            var channel = new ChannelParameters("t", true, "Dev1/ai7", TerminalConfiguration.Differential, Coupling.DC);
            operations.ConfigureSensor(channel, new AI.Thermocouple.SensorParameters(0.0, 100.0, Units.DegreesC, AI.Thermocouple.ThermocoupleType.K, CjcSource.ConstantValue, 25.0, string.Empty), new UpdateInformation(true));

            var capabilities = operations.CreateTimingCapabilities(TimingType.SampleClock);

            // Only the channel kind differs from the voltage test. The suggested rate drops to 10
            // S/s and the count to 1, which is 10 × 0.1 s.
            Assert.Equal((10.0, 1L), (capabilities.SampleRate, capabilities.SampleCount));
            operations.Close();
        }

        /// <summary>
        /// cDAQ1Mod2 is a slow module (80 MHz / 4000000 = 20 S/s after back conversion) that needs
        /// its minimum rate (0.5) set before the maximum can be read.
        /// </summary>
        [Fact]
        public void ASlowModuleIsLimitedByItsBackplanePeriodAndGetsItsMinimumRateFirst()
        {
            var operations = Voltages("AISlow", "cDAQ1Mod2/ai0");
            var capabilities = operations.CreateTimingCapabilities(TimingType.SampleClock);

            Assert.Equal((0.5, 20.0, 10.0), (capabilities.MinimumSampleRate, capabilities.MaximumSampleRate, capabilities.SampleRate));
            // The rate queried after the capabilities are created is 0.5, the minimum, not the
            // suggested 10.0. Creating the capabilities therefore leaves the minimum rate on the
            // task.
            operations.CreateTimingOperations(TimingType.SampleClock, 100).Query(out _, out var rate, out _);
            Assert.Equal(0.5, rate);
            operations.Close();
        }

        [Theory]
        [InlineData(-201087, true)]
        [InlineData(-200452, false)]
        public void DriverErrorsOfOnDemandTimingMakeTheRateUnbounded(int code, bool unbounded)
        {
            // Captures the last task the replaced factory creates, so the test can dispose it at
            // the end; Close is not called in this test.
            DaqTask task = null;
            var operations = (AI.IDriverOperations)Host.Factory(Instrument).CreateDriverOperations(new DeviceManager(), new InstrumentNotificationCollection());
            ((NationalInstruments.InstrumentFramework.DAQmx.Internal.BaseDriverOperations)operations).DaqTaskFactory = name => FailingOnDemand.Wrap(task = new DaqTask(name, new NullLogger()), code);
            operations.Initialize("AIUnbounded" + code, false);
            var channel = new ChannelParametersWithExcitation("a", true, "cDAQ1Mod2/ai1", TerminalConfiguration.Differential, Coupling.DC, AI.ExcitationSource.Internal);
            operations.ConfigureSensor(channel, new AI.Voltage.SensorParameters(-0.05, 0.05, Units.Volts, 0.0), new UpdateInformation(true));

            // With the first code, the capabilities are still created and suggest 10.0 S/s. With
            // the other code, the DaqException escapes with its code unchanged.
            if (unbounded)
            {
                Assert.Equal(10.0, operations.CreateTimingCapabilities(TimingType.SampleClock).SampleRate);
            }
            else
            {
                Assert.Equal(code, Assert.Throws<DaqException>(() => operations.CreateTimingCapabilities(TimingType.SampleClock)).Code);
            }

            task.Dispose();
        }

        /// <summary>
        /// A task whose driver refuses on-demand timing with the given error code.
        /// </summary>
        public class FailingOnDemand : DispatchProxy
        {
            private IDaqTask task;
            private int code;

            internal static IDaqTask Wrap(IDaqTask task, int code)
            {
                // The returned object implements IDaqTask and derives from FailingOnDemand, which
                // is why it can be cast back to set the fields.
                var proxy = Create<IDaqTask, FailingOnDemand>();
                ((FailingOnDemand)(object)proxy).task = task;
                ((FailingOnDemand)(object)proxy).code = code;
                return proxy;
            }

            protected override object Invoke(MethodInfo method, object[] args)
            {
                // Arguments arrive boxed, so the static object.Equals is used to compare the enum
                // value. Only SetSampTimingType with OnDemand as its first argument is refused;
                // any other timing type passes through.
                if (method.Name == nameof(IDaqTask.SetSampTimingType) && Equals(args[0], SampleTimingType.OnDemand))
                {
                    throw new DaqException(code);
                }

                try
                {
                    // MethodInfo.Invoke wraps any exception thrown by the real task in a
                    // TargetInvocationException.
                    return method.Invoke(task, args);
                }
                catch (TargetInvocationException e)
                {
                    // Rethrows the real task's own exception with its original stack trace, so
                    // callers catching DaqException see it rather than the reflection wrapper.
                    ExceptionDispatchInfo.Throw(e.InnerException);
                    // Never reached, since the line above always throws; the compiler still
                    // requires every path to return or throw.
                    throw;
                }
            }
        }

        [Fact]
        public void StartTriggersOfEachTypeConfigureAndQueryBack()
        {
            var operations = Voltages("AIStartTriggers", "Dev1/ai8");
            var triggers = operations.StartTriggerOperations;
            var parameters = new (TriggerType Type, ITriggerParameters Parameters)[]
            {
                (TriggerType.DigitalEdge, new DigitalEdge("/Dev1/PFI0", TriggerEdge.Falling)),
                (TriggerType.AnalogEdge, new AnalogEdge("APFI0", TriggerEdge.Rising, 1.5)),
                (TriggerType.AnalogWindow, new AnalogWindow("APFI0", WindowCondition.LeavingWindow, 2.0, -1.0)),
                (TriggerType.Time, new TimeTrigger(new DateTime(2030, 1, 2, 3, 4, 5))),
                (TriggerType.None, new BaseTriggerParameters(null)),
            };

            triggers.QueryTriggerType(out var initial);
            // A freshly configured task reports no start trigger before any is set.
            Assert.Equal(TriggerType.None, initial);
            ConfigureAndQueryBack(triggers, parameters);

            operations.Close();
        }

        [Fact]
        public void ReferenceTriggersKeepTheirPretriggerSamplesAndSoftwareIsNoTrigger()
        {
            var operations = Voltages("AIReferenceTriggers", "Dev1/ai9");
            var triggers = operations.ReferenceTriggerOperations;
            var parameters = new (TriggerType Type, ITriggerParameters Parameters)[]
            {
                (TriggerType.DigitalEdge, new DigitalEdgeReference("/Dev1/PFI1", TriggerEdge.Rising, 100)),
                (TriggerType.AnalogEdge, new AnalogEdgeReference("APFI0", TriggerEdge.Falling, -0.5, 25)),
                (TriggerType.Software, new BaseTriggerParameters(null)),
            };

            ConfigureAndQueryBack(triggers, parameters);

            operations.StartTriggerOperations.QueryTriggerType(out var start);
            // The start trigger is never configured in this test, yet it is expected to read back
            // as Software. A fresh task in the start-trigger test reads back as None.
            Assert.Equal(TriggerType.Software, start);
            operations.Close();
        }

        [Theory]
        [InlineData("ReadPowerSupplyFaultChans", "power supply")]
        [InlineData("ReadInputLimitsFaultChans", "data threshold")]
        [InlineData("ReadOvercurrentChans", "overcurrent")]
        public void AReportedFaultFailsTheReadNamingItsChannels(string property, string kind)
        {
            // The task name carries the kind's length so each theory case gets its own task:
            // "power supply" gives AIFault12, "data threshold" AIFault14 and "overcurrent"
            // AIFault11.
            var operations = Voltages("AIFault" + kind.Length, "cDAQ1Mod1/ai0", "cDAQ1Mod1/ai1");
            var timing = operations.CreateTimingOperations(TimingType.Software, 100);
            timing.Configure(TimingMode.Continuous, 0, 0);
            operations.Start();
            // A first read before any fault is injected must succeed, so the failure below can
            // only come from the injected properties.
            operations.Read(timing, 1, out _, out _, out _, out _);

            // The "Exist" flag and the list of faulted channel names are both set on the named
            // simulated task. The next read is expected to fail and name channel "b" on the
            // message's last line.
            SimulatedDriver.InjectTaskProperty("AIFault" + kind.Length, property + "Exist", 1);
            SimulatedDriver.InjectTaskProperty("AIFault" + kind.Length, property, "b");
            var error = Assert.Throws<InstrumentFrameworkException>(() => operations.Read(timing, 1, out _, out _, out _, out _));

            Assert.Contains(kind, error.Message);
            Assert.EndsWith("\nb", error.Message);
            operations.Close();
        }

        [Theory]
        [InlineData(TimingType.SampleClock, "Time")]
        [InlineData(TimingType.Samples, "Samples")]
        [InlineData(TimingType.OnDemand, "Time")]
        public void TheDiagramReadsBySamplesOrByTimeWithLocalizedLabels(TimingType timing, string readBy)
        {
            // Builds a configuration holding only the timing type. TimingType.OnDemand shares its
            // value with Software, None and Single, so its ToString may write any of those names.
            var configuration = new JObject { { "timing", new JObject { { "type", timing.ToString() } } } }.ToString();
            var diagram = new System.Xml.XmlDocument();
            diagram.LoadXml(Host.Factory(Instrument).DiagramMergeScript.CreateMergeScriptString("AITask", configuration, null));
            var controls = new System.Xml.XmlNamespaceManager(diagram.NameTable);
            // The controls prefix resolves only through this manager. The unprefixed Terminal,
            // Literal and Diagram paths match elements with no namespace.
            controls.AddNamespace("controls", DiagramMergeScript.ControlsNamespace);

            // The samples-per-channel terminal is expected only when reading by samples; both
            // time-based cases must lack it.
            Assert.Equal(readBy == "Samples", diagram.SelectSingleNode("//Terminal[@Name='number of samples per channel']") != null);
            Assert.Equal("1", diagram.SelectSingleNode("//Literal/@Value").Value);
            Assert.Equal("AITask", diagram.SelectSingleNode("/Diagram/@Task").Value);
            // The union query returns the labels in document order, so the assert also fixes the
            // order: the axis labels Time and Amplitude, then the plot label.
            Assert.Equal(new[] { "[string]Time", "[string]Amplitude", "[string]Plot" }, diagram.SelectNodes("//controls:Axis/@Label|//controls:Plot/@Label", controls).Cast<System.Xml.XmlNode>().Select(n => n.Value));
        }
    }
}
