/*
 * Exercises the digital input and output drivers through Host. Lines are configured under names
 * the caller chooses, then queried, read and written. An output task's writes are read back
 * through a separate input task on the same physical lines. A lifecycle test follows one input
 * task through failed validation, configuration, a read that raises a driver warning into the
 * host's notification collection, JSON export, abort and clearing. The remaining tests check the
 * capabilities the factory reports for a present device and for an absent device described by
 * product id and serial number, and the error for an unknown present device.
 */
using System;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework;
using Newtonsoft.Json.Linq;
using Xunit;
using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;
using Digital = NationalInstruments.InstrumentFramework.Digital;

namespace Tests
{
    public class DigitalTests
    {
        /// <summary>
        /// Input and output use separate instrument type ids, but both factories yield
        /// Digital.IDriverOperations, so one interface serves both reads and writes.
        /// </summary>
        private const string Input = "NationalInstruments.InstrumentFramework.DigitalInput";
        private const string Output = "NationalInstruments.InstrumentFramework.DigitalOutput";
        private static readonly IUpdateInformation Cleared = new UpdateInformation(true);

        [Fact]
        public void InputConfiguresQueriesAndReadsLines()
        {
            var input = Host.Operations<Digital.IDriverOperations>(Input, "DigitalInputJob");
            input.ConfigureRead("a", true, "Dev1/port1/line0", Cleared);
            input.ConfigureRead("b", true, "Dev1/port1/line1", Cleared);

            input.QueryRead("b", out var enabled, out var source);
            Assert.True(enabled);
            Assert.Equal("Dev1/port1/line1", source);
            // Querying a name that was never configured does not throw; it reports disabled and an
            // empty source.
            input.QueryRead("never", out enabled, out source);
            Assert.False(enabled);
            Assert.Equal(string.Empty, source);

            input.Start();
            // Read returns the names in configuration order, a then b, with one value for each
            // line.
            input.Read(out var lines, out var values);
            Assert.Equal(new[] { "a", "b" }, lines);
            Assert.Equal(2, values.Length);
            input.Stop();
            input.Close();
        }

        [Fact]
        public void OutputWritesWhatAnInputTaskReadsBack()
        {
            var output = Host.Operations<Digital.IDriverOperations>(Output, "DigitalOutputJob");
            output.ConfigureWrite("x", true, "Dev1/port0/line2", Cleared);
            output.ConfigureWrite("y", true, "Dev1/port0/line3", Cleared);
            output.QueryWrite("y", out var enabled, out var source);
            Assert.True(enabled);
            Assert.Equal("Dev1/port0/line3", source);
            // Write pairs names with values by position, so x gets true and y gets false.
            output.Write(new[] { "x", "y" }, new[] { true, false });

            // A second task, under its own name, reads the same two lines, and Read works here
            // without a Start call.
            var input = Host.Operations<Digital.IDriverOperations>(Input, "DigitalReadBack");
            input.ConfigureRead("x", true, "Dev1/port0/line2", Cleared);
            input.ConfigureRead("y", true, "Dev1/port0/line3", Cleared);
            input.Read(out _, out var values);
            Assert.Equal(new[] { true, false }, values);

            // The values are reversed and read again, which shows that the input follows each
            // write and not only the first.
            output.Write(new[] { "x", "y" }, new[] { false, true });
            input.Read(out _, out values);
            Assert.Equal(new[] { false, true }, values);
            input.Close();
            output.Close();
        }

        [Fact]
        public void DisabledLineIsSkipped()
        {
            var input = Host.Operations<Digital.IDriverOperations>(Input, "DigitalDisabled");
            // Configured as disabled, so the query reports enabled false; this task is never
            // started or read.
            input.ConfigureRead("off", false, "Dev1/port0/line4", Cleared);
            input.QueryRead("off", out var enabled, out _);
            Assert.False(enabled);
            input.Close();
        }

        [Fact]
        public void SessionLifecycle()
        {
            var notifications = new InstrumentNotificationCollection();
            // The caller passes its own notification collection so the warning raised during Read
            // can be inspected afterwards.
            var input = Host.Operations<Digital.IDriverOperations>(Input, "DigitalLifecycle", notifications);
            // With no lines configured, validation throws a DaqException; once one line is added,
            // it passes.
            Assert.Throws<DaqException>(() => input.ValidateConfiguration());
            input.ConfigureRead("u", true, "Dev2/port0/line7", Cleared);
            input.ValidateConfiguration();
            // Right after validation, with no Start, the acquisition already counts as finished.
            Assert.True(input.IsAcquisitionFinished);

            // No output task has driven the line: the driver warns, and the warning reaches the host.
            input.Read(out _, out var values);
            // The single line reads false. Exactly one notification is recorded, with a non-empty
            // message and a title that parses as a positive integer.
            Assert.False(values.Single());
            var warning = Assert.Single(notifications);
            Assert.Equal(NotificationIdentifier.AdaptedCommunicationWarning, warning.Identifier);
            Assert.False(string.IsNullOrEmpty(warning.Message));
            Assert.True(int.Parse(warning.Title) > 0);

            // Export reports JSON format, and the first DAQmxChannel entry holds the physical line
            // under physicalChannel.
            input.ExportConfiguration("DigitalLifecycle", out var configuration, out var format);
            Assert.Equal("JSON", format);
            Assert.Equal("Dev2/port0/line7", (string)JObject.Parse(configuration)["DAQmxChannel"][0]["physicalChannel"]);

            // After Abort, ClearConfiguration with the task name removes the channel, so u then
            // queries as disabled. Abort is called again after Close and must not throw.
            input.Abort();
            input.ClearConfiguration("DigitalLifecycle");
            input.QueryRead("u", out var enabled, out _);
            Assert.False(enabled);
            input.Close();
            input.Abort();
        }

        [Fact]
        public void DeviceCapabilitiesOfAPresentDevice()
        {
            var capabilities = (Digital.IDeviceCapabilities)Host.Factory(Output).GetDeviceCapabilities(
                new DeviceManager(), new DeviceCreationInformation { DeviceName = "dev1" });
            // The device was requested as lowercase dev1, and its name comes back as Dev1.
            Assert.Equal("Dev1", capabilities.DeviceName);
            // The serial number must be exactly eight uppercase hexadecimal digits.
            Assert.Matches("^[0-9A-F]{8}$", capabilities.SerialNumber);
            Assert.Equal(30247UL, capabilities.ProductIdentifier);
            Assert.False(string.IsNullOrEmpty(capabilities.ProductName));
            Assert.Equal(BusType.Usb, capabilities.BusType);
            Assert.True(capabilities.IsSimulated);
            Assert.True(capabilities.IsDeviceSupported);
            // Sixteen line sources, with port0/line0 as the default. Each source's capabilities
            // carry the device name, slot 0 and an empty list of supported functions.
            Assert.Equal(16, capabilities.Sources.Count());
            Assert.Equal("Dev1/port0/line0", capabilities.DefaultSource);
            var source = capabilities.CapabilitiesForSource("Dev1/port1/line7");
            Assert.Equal("Dev1", source.DeviceName);
            Assert.Equal(0u, source.SlotNumber);
            Assert.Empty(source.SupportedFunctions);
        }

        [Fact]
        public void DeviceCapabilitiesOfAnAbsentDeviceComeFromTheDatasheets()
        {
            // The device is marked NotPresent. Its name and serial number are echoed back, while
            // product name, USB bus, eight sources and a port0 default source are expected from
            // product id 30325.
            var capabilities = Host.Factory(Input).GetDeviceCapabilities(new DeviceManager(), new DeviceCreationInformation
            {
                DeviceName = "Offline1",
                DevicePresence = DevicePresence.NotPresent,
                ProductIdentifier = 30325,
                SerialNumber = "0000ABCD",
                IsSimulated = true
            });
            Assert.Equal("Offline1", capabilities.DeviceName);
            Assert.Equal("0000ABCD", capabilities.SerialNumber);
            Assert.Equal("NI myDAQ", capabilities.ProductName);
            Assert.Equal(BusType.Usb, capabilities.BusType);
            Assert.Equal(8, capabilities.Sources.Count());
            Assert.StartsWith("Offline1/port0/", capabilities.DefaultSource);
        }

        [Fact]
        public void UnknownPresentDeviceIsAnError()
        {
            // A present device name that the device manager does not know must raise
            // InvalidOperationException or a subclass of it.
            Assert.ThrowsAny<InvalidOperationException>(() => Host.Factory(Input).GetDeviceCapabilities(
                new DeviceManager(), new DeviceCreationInformation { DeviceName = "Nowhere9" }));
        }
    }
}
