using System;
using System.Linq;
using System.Reflection;
using NationalInstruments.InstrumentFramework;
using AI = NationalInstruments.InstrumentFramework.AnalogInput;
using Digital = NationalInstruments.InstrumentFramework.Digital;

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
            var analog = (AI.IDriverOperations)factories["NationalInstruments.InstrumentFramework.AnalogInput"].CreateDriverOperations(deviceManager, notifications);
            analog.Initialize("AnalogInputTask", false);
            analog.ConfigureSensor(
                new AI.ChannelParametersWithExcitation("voltage", true, Device + "/ai0", AI.TerminalConfiguration.Differential, AI.Coupling.DC, AI.ExcitationSource.None),
                new AI.Voltage.SensorParameters(-5.0, 5.0, Units.Volts, 0.0), update);
            analog.ConfigureSensor(
                new AI.ChannelParameters("thermocouple", true, Device + "/ai1", AI.TerminalConfiguration.Differential, AI.Coupling.DC),
                new AI.Thermocouple.SensorParameters(0.0, 100.0, Units.DegreesC, AI.Thermocouple.ThermocoupleType.K, AI.CjcSource.BuiltIn, 25.0, string.Empty), update);
            analog.ConfigureSensor(
                new AI.ChannelParametersWithExcitation("bridge", true, Device + "/ai2", AI.TerminalConfiguration.Differential, AI.Coupling.DC, AI.ExcitationSource.Internal),
                new AI.Bridge.LoadCell.SensorParameters(AI.SensorType.BridgeForce, -100.0, 100.0, Units.Newtons, AI.Bridge.BridgeConfiguration.FullBridge, 2.5, false, 0.0, false, 1.0, AI.ShuntCalibrationSelect.A, AI.ShuntCalibrationSource.BuiltIn, 100000.0, 2.0, 350.0), update);
            foreach (var sensor in analog.AvailableSensors)
            {
                analog.QuerySensor(sensor, out _, out var type);
                analog.QuerySensor(sensor, type, out var channel, out var parameters);
                var range = (AI.SensorParameters)parameters;
                Console.WriteLine($"Analog input {sensor} ({channel.Source}): {type}, {range.Minimum} to {range.Maximum} {range.Units}, {channel.TerminalConfiguration}");
            }

            analog.Close();
            foreach (var notification in notifications)
            {
                Console.WriteLine($"Warning {notification.Title}: {notification.Message}");
            }
        }
    }
}
