using System;
using System.Linq;
using System.Reflection;
using NationalInstruments.InstrumentFramework;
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
        private const string Device = "Dev1";

        private static void Main()
        {
            var plugin = typeof(NationalInstruments.InstrumentFramework.DAQmx.BaseDriverFactory).Assembly;
            var factories = plugin.GetTypes()
                .Select(type => (Type: type, Export: type.GetCustomAttribute<ExportDriverFactoryAttribute>()))
                .Where(found => found.Export != null)
                .ToDictionary(found => found.Export.InstrumentTypeId, found => (BaseDriverFactory)Activator.CreateInstance(found.Type));
            foreach (var id in factories.Keys)
            {
                Console.WriteLine($"Factory: {id}");
            }

            var deviceManager = new DeviceManager();
            var notifications = new InstrumentNotificationCollection();
            var update = new UpdateInformation(true);
            string[] lines = { "line0", "line1" };
            string[] sources = { Device + "/port0/line0", Device + "/port0/line1" };

            var output = (Digital.IDriverOperations)factories["NationalInstruments.InstrumentFramework.DigitalOutput"].CreateDriverOperations(deviceManager, notifications);
            output.Initialize("DigitalOutputTask", false);
            output.ConfigureWrite(lines[0], true, sources[0], update);
            output.ConfigureWrite(lines[1], true, sources[1], update);
            output.Write(lines, new[] { true, false });
            Console.WriteLine("Digital output wrote: line0 = True, line1 = False");

            var input = (Digital.IDriverOperations)factories["NationalInstruments.InstrumentFramework.DigitalInput"].CreateDriverOperations(deviceManager, notifications);
            input.Initialize("DigitalInputTask", false);
            input.ConfigureRead(lines[0], true, sources[0], update);
            input.ConfigureRead(lines[1], true, sources[1], update);
            input.Start();
            input.Read(out var readLines, out var values);
            for (int i = 0; i < readLines.Length; i++)
            {
                input.QueryRead(readLines[i], out _, out var source);
                Console.WriteLine($"Digital input read: {readLines[i]} ({source}) = {values[i]}");
            }

            input.Stop();
            input.Close();
            output.Close();

            var capabilities = factories["NationalInstruments.InstrumentFramework.DigitalInput"].GetDeviceCapabilities(
                deviceManager, new DeviceCreationInformation { DeviceName = Device.ToLowerInvariant() });
            Console.WriteLine($"Device {capabilities.DeviceName}: {capabilities.ProductName} (0x{capabilities.ProductIdentifier:X}), serial {capabilities.SerialNumber}, bus {capabilities.BusType}, simulated {capabilities.IsSimulated}");
            Console.WriteLine($"  sources: {string.Join(", ", capabilities.Sources)}");
            Console.WriteLine($"  slot of {capabilities.DefaultSource}: {capabilities.CapabilitiesForSource(capabilities.DefaultSource).SlotNumber}");
            var analogOutput = (AnalogOutput.IDriverOperations)factories["NationalInstruments.InstrumentFramework.AnalogOutput"].CreateDriverOperations(deviceManager, notifications);
            analogOutput.Initialize("AnalogOutputTask", false);
            analogOutput.ConfigureVoltage("constant", true, Device + "/ao0", -10, 10, AnalogOutput.TestDataType.Constant, new AnalogOutput.TestOutput.Constant.TestOutputParameters(2.5), update);
            analogOutput.ConfigureVoltage("sine", true, Device + "/ao1", 0, 10, AnalogOutput.TestDataType.Sine, new AnalogOutput.TestOutput.Sine.TestOutputParameters(4, 2), update);
            analogOutput.CreateTimingOperations(Timing.TimingType.SampleClock, 250).Configure(Timing.TimingMode.Finite, 1000, 8);
            analogOutput.Write(8);
            analogOutput.Start();
            foreach (var channel in new[] { "constant", "sine" })
            {
                analogOutput.QueryVoltage(channel, out _, out var source, out var parameters);
                var written = NationalInstruments.DAQmx.Simulated.SimulatedDriver.LastAnalogOutput(source);
                Console.WriteLine($"Analog output {channel} ({source}, value {parameters.Value}) wrote: {string.Join(", ", written.Select(v => v.ToString("0.##")))}");
            }

            analogOutput.Stop();
            analogOutput.Close();
            foreach (var notification in notifications)
            {
                Console.WriteLine($"Warning {notification.Title}: {notification.Message}");
            }
        }
    }
}
