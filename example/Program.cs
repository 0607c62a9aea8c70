/*
 * Runs the plug-in's DAQmx driver factories end to end against a simulated device and prints the
 * results to the console. Main finds the exported factories by reflection and keys them by
 * instrument type id. For each kind of I/O it creates driver operations, initializes a named task,
 * configures channels, starts, reads or writes, queries back what was set, and closes. Every task
 * shares one device manager and one notification collection, and that collection is printed last,
 * so warnings from any step show at the end. Capability, diagram and error-translation calls use
 * the same factories between the I/O steps.
 */
using System;
using System.Linq;
using System.Reflection;
using NationalInstruments.InstrumentFramework;
using CounterInput = NationalInstruments.InstrumentFramework.CounterInput;
using CounterOutput = NationalInstruments.InstrumentFramework.CounterOutput;
using AI = NationalInstruments.InstrumentFramework.AnalogInput;
using AnalogOutput = NationalInstruments.InstrumentFramework.AnalogOutput;
using Digital = NationalInstruments.InstrumentFramework.Digital;
using Timing = NationalInstruments.InstrumentFramework.Timing;

namespace Example
{
    /// <summary>
    /// Does the host program's part: finds the driver factories of the plug-in, and runs each on a
    /// simulated device.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Every Dev1 source string below is built from this; the strain section uses a fixed
        /// cDAQ1Mod1 source instead.
        /// </summary>
        private const string Device = "Dev1";

        private static void Main()
        {
            // BaseDriverFactory only locates the plug-in assembly; its types are what gets
            // scanned.
            var plugin = typeof(NationalInstruments.InstrumentFramework.DAQmx.BaseDriverFactory).Assembly;
            // Only types that carry ExportDriverFactoryAttribute are kept. Each is built with
            // Activator.CreateInstance, which needs a public parameterless constructor, and is
            // cast to BaseDriverFactory. ToDictionary throws ArgumentException if two exports
            // share an InstrumentTypeId. Each later lookup by id throws KeyNotFoundException if
            // that factory was not found.
            var factories = plugin.GetTypes()
                .Select(type => (Type: type, Export: type.GetCustomAttribute<ExportDriverFactoryAttribute>()))
                .Where(found => found.Export != null)
                .ToDictionary(found => found.Export.InstrumentTypeId, found => (BaseDriverFactory)Activator.CreateInstance(found.Type));
            // Prints every discovered instrument type id before any factory is used.
            foreach (var id in factories.Keys)
            {
                Console.WriteLine($"Factory: {id}");
            }

            // The same device manager and notification collection go to every
            // CreateDriverOperations call below, so all tasks report into one list.
            var deviceManager = new DeviceManager();
            var notifications = new InstrumentNotificationCollection();
            // This one UpdateInformation instance is passed to every configure call in the run.
            var update = new UpdateInformation(true);
            // lines and sources are paired by index: line0 with port0/line0 and line1 with
            // port0/line1.
            string[] lines = { "line0", "line1" };
            string[] sources = { Device + "/port0/line0", Device + "/port0/line1" };

            var output = (Digital.IDriverOperations)factories["NationalInstruments.InstrumentFramework.DigitalOutput"].CreateDriverOperations(deviceManager, notifications);
            output.Initialize("DigitalOutputTask", false);
            output.ConfigureWrite(lines[0], true, sources[0], update);
            output.ConfigureWrite(lines[1], true, sources[1], update);
            // The values array is matched to the lines array by position, so line0 is written true
            // and line1 false, as the next message states.
            output.Write(lines, new[] { true, false });
            Console.WriteLine("Digital output wrote: line0 = True, line1 = False");

            var input = (Digital.IDriverOperations)factories["NationalInstruments.InstrumentFramework.DigitalInput"].CreateDriverOperations(deviceManager, notifications);
            input.Initialize("DigitalInputTask", false);
            input.ConfigureRead(lines[0], true, sources[0], update);
            input.ConfigureRead(lines[1], true, sources[1], update);
            // Start comes after both ConfigureRead calls and before Read. Read returns names and
            // values as parallel arrays, so values[i] belongs to readLines[i].
            input.Start();
            input.Read(out var readLines, out var values);
            for (int i = 0; i < readLines.Length; i++)
            {
                // QueryRead gets back the source each line was configured with, so it can be
                // printed next to the value.
                input.QueryRead(readLines[i], out _, out var source);
                Console.WriteLine($"Digital input read: {readLines[i]} ({source}) = {values[i]}");
            }

            // The input task is stopped before it closes; the output task is closed without a Stop
            // because it was never started.
            input.Stop();
            input.Close();
            output.Close();

            // The capability lookup passes the device name lower-cased, as "dev1", while the tasks
            // above used "Dev1".
            var capabilities = factories["NationalInstruments.InstrumentFramework.DigitalInput"].GetDeviceCapabilities(
                deviceManager, new DeviceCreationInformation { DeviceName = Device.ToLowerInvariant() });
            Console.WriteLine($"Device {capabilities.DeviceName}: {capabilities.ProductName} (0x{capabilities.ProductIdentifier:X}), serial {capabilities.SerialNumber}, bus {capabilities.BusType}, simulated {capabilities.IsSimulated}");
            Console.WriteLine($"  sources: {string.Join(", ", capabilities.Sources)}");
            // The source passed to CapabilitiesForSource is the device's own default source.
            Console.WriteLine($"  slot of {capabilities.DefaultSource}: {capabilities.CapabilitiesForSource(capabilities.DefaultSource).SlotNumber}");
            // Builds a merge script string for the output task from a JSON list of two channel
            // states, with null as the third argument.
            var diagram = factories["NationalInstruments.InstrumentFramework.DigitalOutput"].DiagramMergeScript.CreateMergeScriptString(
                "DigitalOutputTask", "{\"channels\": [{\"state\": true}, {\"state\": false}]}", null);
            Console.WriteLine($"Digital output diagram: {diagram}");
            // Reuses the closed output task. The catch below handles whatever Initialize or
            // ConfigureWrite throws, and the source on port9 is the one being configured.
            try
            {
                output.Initialize("DigitalOutputTask", false);
                output.ConfigureWrite("missing", true, Device + "/port9/line0", update);
            }
            catch (Exception error)
            {
                // The translator turns the caught exception into information with a Code and a
                // Text. Its arguments are a context label and an instrument information object
                // built from an empty dictionary. Newlines in Text are replaced by " | " so the
                // message stays on one console line.
                var translator = factories["NationalInstruments.InstrumentFramework.DigitalOutput"].CreateDriverExceptionTranslator();
                var information = translator.ErrorDelegate(error, "Digital output", new InstrumentInformation(new System.Collections.Generic.Dictionary<string, string>()));
                Console.WriteLine($"Translated error {information.Code}: {information.Text.Replace(Environment.NewLine, " | ")}");
                output.Close();
            }

            var pulse = (CounterOutput.IDriverOperations)factories["NationalInstruments.InstrumentFramework.CounterOutput"].CreateDriverOperations(deviceManager, notifications);
            pulse.Initialize("CounterOutputTask", false);
            // Configures one pulse channel on ctr0 at the preferred terminal. QueryPulse then
            // reads back the counter, terminal, frequency, duty cycle and idle state the task
            // holds for that channel.
            pulse.ConfigurePulse("pulse", true, Device + "/ctr0", TerminalSource.Preferred, string.Empty, 1000, 25, 0, CounterOutput.IdleState.Low, update);
            pulse.QueryPulse("pulse", out _, out var counter, out var terminal, out var frequency, out var dutyCycle, out _, out var idleState);
            Console.WriteLine($"Counter output pulse on {counter} at {terminal}: {frequency} Hz, {dutyCycle} % duty cycle, idle {idleState}");
            pulse.Close();

            var counters = (CounterInput.IDriverOperations)factories["NationalInstruments.InstrumentFramework.CounterInput"].CreateDriverOperations(deviceManager, notifications);
            counters.Initialize("CounterInputTask", false);
            // Two counter channels share this task: an edge counter on ctr0 with that type's
            // default parameters, and a frequency counter on ctr1 built from 10, 1000 and hertz.
            counters.ConfigureCounter(new CounterInput.CounterChannelParameters("edges", true, Device + "/ctr0", TerminalSource.Default, null), CounterInput.EventCounter.CounterCapabilities.DefaultCounterParameters, update);
            counters.ConfigureCounter(new CounterInput.CounterChannelParameters("frequency", true, Device + "/ctr1", TerminalSource.Default, null), new CounterInput.FrequencyCounter.CounterParameters(10, 1000, Units.Hertz), update);
            // The finite configuration gets 1000 and 3, and Read asks for the same 3 samples per
            // channel. The poll interval argument is 100.
            var timing = counters.CreateTimingOperations(NationalInstruments.InstrumentFramework.Timing.TimingType.SampleClock, 100);
            timing.Configure(NationalInstruments.InstrumentFramework.Timing.TimingMode.Finite, 1000, 3);
            counters.Start();
            // A counter read returns a single interval for the whole task, and one sample array
            // per channel in the order of counterNames.
            counters.Read(timing, 3, out var counterNames, out _, out var interval, out var counterSamples);
            for (int i = 0; i < counterNames.Length; i++)
            {
                // QueryCounter gives each channel's measurement type, so the printout tells the
                // edge counter from the frequency counter.
                counters.QueryCounter(counterNames[i], out _, out var measurementType);
                Console.WriteLine($"Counter input {counterNames[i]} ({measurementType}) every {interval} s: {string.Join(", ", counterSamples[i])}");
            }

            counters.Close();

            var analog = (AI.IDriverOperations)factories["NationalInstruments.InstrumentFramework.AnalogInput"].CreateDriverOperations(deviceManager, notifications);
            analog.Initialize("AnalogInputTask", false);
            // Sets up three sensors with different parameter shapes: a voltage channel without
            // excitation on ai0, a type K thermocouple on plain ChannelParameters on ai1, and a
            // full-bridge load cell with internal excitation on ai2.
            analog.ConfigureSensor(
                new AI.ChannelParametersWithExcitation("voltage", true, Device + "/ai0", AI.TerminalConfiguration.Differential, AI.Coupling.DC, AI.ExcitationSource.None),
                new AI.Voltage.SensorParameters(-5.0, 5.0, Units.Volts, 0.0), update);
            analog.ConfigureSensor(
                new AI.ChannelParameters("thermocouple", true, Device + "/ai1", AI.TerminalConfiguration.Differential, AI.Coupling.DC),
                new AI.Thermocouple.SensorParameters(0.0, 100.0, Units.DegreesC, AI.Thermocouple.ThermocoupleType.K, AI.CjcSource.BuiltIn, 25.0, string.Empty), update);
            analog.ConfigureSensor(
                new AI.ChannelParametersWithExcitation("bridge", true, Device + "/ai2", AI.TerminalConfiguration.Differential, AI.Coupling.DC, AI.ExcitationSource.Internal),
                new AI.Bridge.LoadCell.SensorParameters(AI.SensorType.BridgeForce, -100.0, 100.0, Units.Newtons, AI.Bridge.BridgeConfiguration.FullBridge, 2.5, false, 0.0, false, 1.0, AI.ShuntCalibrationSelect.A, AI.ShuntCalibrationSource.BuiltIn, 100000.0, 2.0, 350.0), update);
            // The first QuerySensor gets only the sensor type, and the second overload needs that
            // type to return the channel and its type-specific parameters. The cast to
            // AI.SensorParameters throws InvalidCastException for any parameter object not derived
            // from it.
            foreach (var sensor in analog.AvailableSensors)
            {
                analog.QuerySensor(sensor, out _, out var type);
                analog.QuerySensor(sensor, type, out var channel, out var parameters);
                var range = (AI.SensorParameters)parameters;
                Console.WriteLine($"Analog input {sensor} ({channel.Source}): {type}, {range.Minimum} to {range.Maximum} {range.Units}, {channel.TerminalConfiguration}");
            }

            // Uses the same finite timing pattern as the counters, with 4 samples configured and 4
            // read. Unlike the counter read, start times and intervals come back per channel,
            // indexed like analogNames.
            var analogTiming = analog.CreateTimingOperations(Timing.TimingType.SampleClock, 100);
            analogTiming.Configure(Timing.TimingMode.Finite, 1000, 4);
            analog.Start();
            analog.Read(analogTiming, 4, out var analogNames, out var analogStarts, out var analogIntervals, out var analogSamples);
            for (int i = 0; i < analogNames.Length; i++)
            {
                // Each sample is printed with at most three decimals, and each start time as
                // hours, minutes, seconds and milliseconds.
                Console.WriteLine($"Analog input {analogNames[i]} from {analogStarts[i]:HH:mm:ss.fff} every {analogIntervals[i]} s: {string.Join(", ", analogSamples[i].Select(v => v.ToString("0.###")))}");
            }

            analog.Close();

            // This task runs on a different device, cDAQ1Mod1. The gage channel parameters are
            // kept in a variable because the calibrations and attributes below need the same
            // object.
            var strain = (AI.IDriverOperations)factories["NationalInstruments.InstrumentFramework.AnalogInput"].CreateDriverOperations(deviceManager, notifications);
            strain.Initialize("StrainTask", false);
            var gage = new AI.ChannelParametersWithExcitation("gage", true, "cDAQ1Mod1/ai0", AI.TerminalConfiguration.Differential, AI.Coupling.DC, AI.ExcitationSource.Internal);
            strain.ConfigureSensor(gage, new AI.Bridge.Strain.SensorParameters(-0.001, 0.001, Units.MicroStrain, AI.Bridge.BridgeConfiguration.QuarterBridgeI, 2.5, 0.5, true, 0.0, true, 1.0, AI.ShuntCalibrationSelect.A, AI.ShuntCalibrationSource.BuiltIn, 100000.0, 2.1, 350.0, 0.3), update);
            // Null offset calibration runs before shunt calibration, both on the configured gage
            // channel. The shunt call passes 100000.0 at element R3, the same value that appears
            // in the sensor parameters.
            strain.PerformNullOffsetCalibration("gage", out var initialVoltage);
            strain.PerformShuntCalibration("gage", AI.SensorType.Strain, 100000.0, AI.ShuntElementLocation.R3, out var gainAdjustment);
            Console.WriteLine($"Strain gage (cDAQ1Mod1/ai0): initial bridge voltage {initialVoltage:0.000000} V, gain adjustment {gainAdjustment:0.000000}");
            // Regular and delayed channel attributes are joined into one list. Every attribute is
            // configured on the task before any is queried.
            var attributeFactory = factories["NationalInstruments.InstrumentFramework.AnalogInput"].CreateDriverAttributeFactory();
            var attributes = attributeFactory.CreateDriverChannelAttributes().Concat(attributeFactory.CreateDelayedDriverChannelAttributes()).ToList();
            attributes.ForEach(attribute => attribute.Configure(strain, gage));
            attributes.ForEach(attribute => attribute.Query(strain, gage));
            // CurrentValue is read by reflection, and only for available attributes. If an
            // available attribute's type has no public CurrentValue property, GetProperty returns
            // null and GetValue throws NullReferenceException.
            Console.WriteLine("Driver channel attributes of cDAQ1Mod1/ai0: " + string.Join(", ", attributes.Select(a => a.Label + (a.Available ? " = " + a.GetType().GetProperty("CurrentValue").GetValue(a) : " (not available)"))));
            strain.Close();

            var analogOutput = (AnalogOutput.IDriverOperations)factories["NationalInstruments.InstrumentFramework.AnalogOutput"].CreateDriverOperations(deviceManager, notifications);
            analogOutput.Initialize("AnalogOutputTask", false);
            // ao0 holds a constant 2.5 within -10 to 10, and ao1 a sine built from 4 and 2 within
            // 0 to 10.
            analogOutput.ConfigureVoltage("constant", true, Device + "/ao0", -10, 10, AnalogOutput.TestDataType.Constant, new AnalogOutput.TestOutput.Constant.TestOutputParameters(2.5), update);
            analogOutput.ConfigureVoltage("sine", true, Device + "/ao1", 0, 10, AnalogOutput.TestDataType.Sine, new AnalogOutput.TestOutput.Sine.TestOutputParameters(4, 2), update);
            // Finite timing of 8 samples is set before Write(8) and Start, so the write supplies
            // the same count the timing asks for.
            analogOutput.CreateTimingOperations(Timing.TimingType.SampleClock, 250).Configure(Timing.TimingMode.Finite, 1000, 8);
            analogOutput.Write(8);
            analogOutput.Start();
            foreach (var channel in new[] { "constant", "sine" })
            {
                analogOutput.QueryVoltage(channel, out _, out var source, out var parameters);
                // LastAnalogOutput calls the simulator directly, bypassing the driver operations,
                // to get the samples it holds for that source; each is printed with at most two
                // decimals.
                var written = NationalInstruments.DAQmx.Simulated.SimulatedDriver.LastAnalogOutput(source);
                Console.WriteLine($"Analog output {channel} ({source}, value {parameters.Value}) wrote: {string.Join(", ", written.Select(v => v.ToString("0.##")))}");
            }

            analogOutput.Stop();
            analogOutput.Close();

            // The general capabilities are cast to the analog input interfaces to reach sensor
            // types and per-source ranges. Any other returned type would throw
            // InvalidCastException here.
            var analogCapabilities = (AI.IDeviceCapabilities)factories["NationalInstruments.InstrumentFramework.AnalogInput"].GetDeviceCapabilities(deviceManager, new DeviceCreationInformation { DeviceName = Device });
            Console.WriteLine($"Analog input sensor types of {Device} (default {analogCapabilities.DefaultSensorType}): {string.Join(", ", analogCapabilities.SupportedSensorTypes)}");
            var analogSource = (AI.ISourceCapabilities)analogCapabilities.CapabilitiesForSource(Device + "/ai0");
            // Ranges are asked for a voltage channel on ai0 with the default terminal
            // configuration and the voltage type's default sensor parameters.
            var ranges = analogSource.RangesForSensor(new AI.ChannelParameters("voltage", true, Device + "/ai0", AI.TerminalConfiguration.Default, AI.Coupling.DC), AI.Voltage.SensorCapabilities.DefaultSensorParameters);
            Console.WriteLine($"Analog input voltage ranges of {Device}/ai0: {string.Join(", ", ranges.Select(r => $"{r.Minimum} to {r.Maximum}"))}");
            // Prints every notification collected by any task in the run.
            foreach (var notification in notifications)
            {
                Console.WriteLine($"Warning {notification.Title}: {notification.Message}");
            }
        }
    }
}
