/*
 * Tests the device capabilities that the analog-input factory reports: sensor kinds, the sources
 * for each sensor type, datasheet values, timing types, triggers, terminals, and per-source
 * ranges, couplings, excitation and shunts. Capabilities are built from a new DeviceManager and a
 * DeviceCreationInformation that names only the device, except for a device that is not present,
 * which is described by product identifier and serial number. The sensor kinds come from
 * AnalogInputTests.Sensors, so the two classes check the same set. Dev1 reports a USB bus and 16
 * channels, while the cDAQ modules each support two sensor types.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.Timing;
using Xunit;
using AI = NationalInstruments.InstrumentFramework.AnalogInput;
using Bridge = NationalInstruments.InstrumentFramework.AnalogInput.Bridge;
using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;

namespace Tests
{
    public class AnalogInputCapabilitiesTests
    {
        private const string Instrument = "NationalInstruments.InstrumentFramework.AnalogInput";

        /// <summary>
        /// A new DeviceManager on each call, so no capabilities object is shared between tests.
        /// </summary>
        private static AI.IDeviceCapabilities Capabilities(string device) =>
            (AI.IDeviceCapabilities)Host.Factory(Instrument).GetDeviceCapabilities(new DeviceManager(), new DeviceCreationInformation { DeviceName = device });

        /// <summary>
        /// E.g. Channels("Dev1", 3) gives Dev1/ai0, Dev1/ai1, Dev1/ai2.
        /// </summary>
        private static string[] Channels(string device, int count) => Enumerable.Range(0, count).Select(i => $"{device}/ai{i}").ToArray();

        /// <summary>
        /// A minimal channel that is its own source, enough for SupportedTimingTypes to read each
        /// channel's source name.
        /// </summary>
        private sealed class Channel : IChannel, IChannelSource
        {
            public Channel(string source) => CurrentValue = source;

            public IChannelSource Source => this;

            public string CurrentValue { get; }
        }

        [Theory]
        [MemberData(nameof(AnalogInputTests.SensorKinds), MemberType = typeof(AnalogInputTests))]
        public void EachSensorKindHasItsCapabilitiesSourcesAndUnits(string kind)
        {
            var capabilities = Capabilities("Dev1");
            var sensor = AnalogInputTests.Sensors[kind]("Dev1/ai0").Sensor;

            var sensorCapabilities = Assert.IsAssignableFrom<AI.SensorCapabilities>(capabilities.CapabilitiesForSensorType(sensor.SensorType, "Dev1/ai0"));
            // The capabilities class sits in the same namespace as the sensor's parameter class,
            // e.g. both under AI.Thermocouple.
            Assert.Equal(sensor.GetType().Namespace, sensorCapabilities.GetType().Namespace);
            Assert.Contains(sensor.Units, sensorCapabilities.SupportedUnits);
            // The per-type capabilities and the device must agree on sources.
            Assert.Equal(capabilities.GetSupportedSourcesForSensorType(sensor.SensorType), sensorCapabilities.Sources);
            // Charge lists 15 sources on Dev1 (ai0 through ai14); every other kind lists all 16.
            var expected = Channels("Dev1", sensor.SensorType == SensorType.Charge ? 15 : 16);
            Assert.Equal(expected, sensorCapabilities.Sources);
        }

        [Fact]
        public void SensorCapabilitiesCarryTheDatasheetChoices()
        {
            var capabilities = Capabilities("Dev1");
            // IsType demands the exact class, not a subclass; every query here uses channel
            // Dev1/ai1.
            T For<T>(SensorType type) => Assert.IsType<T>(capabilities.CapabilitiesForSensorType(type, "Dev1/ai1"));

            Assert.Equal(8, For<AI.Thermocouple.SensorCapabilities>(SensorType.Thermocouple).ThermocoupleTypes.Count());
            Assert.Equal(new[] { 1e-4, 5e-4, 1e-3 }, For<AI.Resistance.SensorCapabilities>(SensorType.Resistance).ExcitationValues);
            var strain = For<Bridge.Strain.SensorCapabilities>(SensorType.Strain);
            Assert.Contains(Bridge.BridgeConfiguration.QuarterBridgeI, strain.BridgeConfigurations);
            // The strain capabilities offer quarter-bridge but not full-bridge configurations.
            Assert.DoesNotContain(Bridge.BridgeConfiguration.FullBridge, strain.BridgeConfigurations);
            Assert.Equal(350.0, strain.DefaultBridgeResistance);
            Assert.Equal(new[] { 0.002, 0.004 }, For<AI.Iepe.Microphone.SensorCapabilities>(SensorType.Microphone).ExcitationValues);
            Assert.Equal(3, For<AI.Displacement.SensorCapabilities>(SensorType.Rvdt).ExcitationWireModes.Count());
        }

        [Fact]
        public void DeviceCapabilitiesOfferWhatTheOperationsTimingAndTriggersTake()
        {
            var capabilities = Capabilities("Dev1");
            // Sorted on both sides because only the set matters: Dev1 supports exactly the kinds
            // in AnalogInputTests.Sensors.
            Assert.Equal(AnalogInputTests.Sensors.Values.Select(s => s("Dev1/ai0").Sensor.SensorType).OrderBy(t => t), capabilities.SupportedSensorTypes.OrderBy(t => t));
            Assert.Equal(SensorType.Voltage, capabilities.DefaultSensorType);
            Assert.Equal(BusType.USB, capabilities.BusType);

            var timing = (NationalInstruments.InstrumentFramework.Timing.IDeviceCapabilities)capabilities;
            var timingTypes = timing.SupportedTimingTypes(new[] { new Channel("Dev1/ai0"), new Channel("Dev1/ai1") }).ToList();
            // Sample clock first, then software timing, for these two channels.
            Assert.Equal(new[] { TimingType.SampleClock, TimingType.Software }, timingTypes);
            Assert.Contains(timing.DefaultSampleTimingType, timingTypes);
            var operations = Host.Operations<AI.IDriverOperations>(Instrument, "AICapabilitiesTiming");
            var (channel, sensor) = AnalogInputTests.Sensors["Voltage"]("Dev1/ai0");
            // The sensor is configured first, so timing capabilities are created against a task
            // that has a channel.
            operations.ConfigureSensor(channel, sensor, new UpdateInformation(true));
            Assert.All(timingTypes, type => Assert.Equal(type, operations.CreateTimingCapabilities(type).TimingType));
            // TimingType.None combined with the device's poll interval yields a software rate of
            // 10.0.
            operations.CreateTimingOperations(TimingType.None, timing.GetPollInterval("Dev1/ai0")).Query(out _, out var softwareRate, out _);
            Assert.Equal(10.0, softwareRate);
            operations.Close();

            var sources = new[] { "Dev1/ai0" };
            Assert.True(capabilities.SupportsTriggering(sources));
            Assert.True(capabilities.SupportsAnalogTriggers(sources));
            Assert.False(capabilities.SupportsTimeTriggers(sources));
            Assert.Equal(new[] { "PFI0", "PFI1" }, capabilities.GetSupportedDigitalStartTerminals(sources));
            Assert.Equal(new[] { "PFI0", "PFI1" }, capabilities.GetSupportedDigitalReferenceTerminals(sources));
            Assert.Equal(new[] { "APFI0" }, capabilities.GetSupportedAnalogTerminals(sources));
            // Terminals carry a leading slash and the device name, while the per-trigger lists
            // give bare terminal names.
            Assert.Equal(new[] { "/Dev1/PFI0", "/Dev1/PFI1", "/Dev1/APFI0" }, capabilities.Terminals);

            var module = Capabilities("cDAQ1Mod1");
            Assert.Equal(new[] { SensorType.Voltage, SensorType.Strain }, module.SupportedSensorTypes);
            Assert.Equal(BusType.CompactDAQ, module.BusType);
            // An unsupported type on the module still yields default capabilities, not null, but
            // no sources.
            Assert.IsType<DefaultSensorCapabilities>(module.CapabilitiesForSensorType(SensorType.Current, "cDAQ1Mod1/ai0"));
            Assert.Empty(module.GetSupportedSourcesForSensorType(SensorType.Current));
        }

        [Fact]
        public void ADeviceNamedInAnotherCaseIsTheDriversDevice()
        {
            // A name given in another case resolves to the driver's spelling, and its terminals
            // use that spelling too.
            var module = Capabilities("cdaq1mod2");
            Assert.Equal("cDAQ1Mod2", module.DeviceName);
            Assert.Equal(new[] { SensorType.Voltage, SensorType.Thermocouple }, module.SupportedSensorTypes);
            Assert.Equal(new[] { "/cDAQ1Mod2/PFI0", "/cDAQ1Mod2/PFI1", "/cDAQ1Mod2/APFI0" }, module.Terminals);
        }

        [Fact]
        public void AChannelTheDeviceLacksGetsNoCapabilities()
        {
            var capabilities = Capabilities("Dev1");
            Assert.Null(capabilities.CapabilitiesForSensorType(SensorType.Voltage, "Dev1/ai99"));
            // A second request for the same missing channel also gives null.
            Assert.Null(capabilities.CapabilitiesForSensorType(SensorType.Voltage, "Dev1/ai99"));
            // ai9 lies within Dev1's 16 channels, so it gets capabilities.
            Assert.NotNull(capabilities.CapabilitiesForSensorType(SensorType.Voltage, "Dev1/ai9"));
        }

        [Fact]
        public void SourceCapabilitiesGiveRangesCouplingsExcitationAndShunts()
        {
            var source = (AI.ISourceCapabilities)Capabilities("Dev1").CapabilitiesForSource("Dev1/ai2");
            Assert.Equal(new[] { TerminalConfiguration.Differential, TerminalConfiguration.Rse, TerminalConfiguration.Nrse }, source.SupportedTerminalConfigurations);
            Assert.Equal(21, source.SupportedFunctions.Count());
            var voltage = AI.Voltage.SensorCapabilities.DefaultSensorParameters;
            var channel = new ChannelParameters("v", true, "Dev1/ai2", TerminalConfiguration.Rse, Coupling.DC);
            // On Dev1, RSE offers all four ranges, unlike the cDAQ1Mod1 test below.
            Assert.Equal(new[] { 10.0, 5.0, 1.0, 0.2 }, source.RangesForSensor(channel, voltage).Select(r => r.Maximum));
            Assert.Equal(new[] { Coupling.DC, Coupling.AC }, source.SupportedCouplingsForSensor(channel, voltage));
            // An IEPE accelerometer defaults to AC coupling even though DC is also offered.
            Assert.Equal(Coupling.AC, source.DefaultCouplingForSensor(channel, AI.Iepe.Accelerometer.SensorCapabilities.DefaultSensorParameters));

            var current = AI.Current.SensorCapabilities.DefaultSensorParameters;
            // A current sensor gets a 249 Ω default shunt and may use an internal one; voltage
            // gets 0 and no locations.
            Assert.Equal(249.0, source.GetDefaultShuntValue(current));
            Assert.Contains(ShuntLocation.InternalDevice, source.GetSupportedShuntLocations(current));
            Assert.Equal(0.0, source.GetDefaultShuntValue(voltage));
            Assert.Empty(source.GetSupportedShuntLocations(voltage));

            var strain = Bridge.Strain.SensorCapabilities.DefaultSensorParameters;
            Assert.Equal(new[] { 2.5, 3.3, 5.0, 10.0 }, source.GetDiscreteExcitationValuesForSensor(strain));
            // A voltage-excited thermistor shares the strain gage's volt values, while the
            // current-excited one from Changed gets the current values that Resistance lists at
            // 254.
            Assert.Equal(new[] { 2.5, 3.3, 5.0, 10.0 }, source.GetDiscreteExcitationValuesForSensor(AI.Thermistor.SensorCapabilities.DefaultSensorParameters));
            Assert.Equal(new[] { 1e-4, 5e-4, 1e-3 }, source.GetDiscreteExcitationValuesForSensor(AnalogInputTests.Changed["Thermistor"]("Dev1/ai2").Sensor));
            Assert.NotEmpty(source.GetShuntCalibrationResistancesForSensor(strain));
            Assert.Contains(ShuntCalibrationSource.BuiltIn, source.GetShuntCalibrationSourcesForSensor(strain));
            Assert.Contains(AI.ExcitationSource.Internal, source.GetSupportedCurrentExcitationSourcesForSensor(AI.Rtd.SensorCapabilities.DefaultSensorParameters));
            // Voltage parameters are not a bridge type, so this call throws rather than returning
            // an empty list.
            Assert.Throws<System.InvalidCastException>(() => source.GetShuntCalibrationResistancesForSensor(voltage));
        }

        [Fact]
        public void RangesFollowTheTerminalConfigurationWhereItAffectsThem()
        {
            var source = (AI.ISourceCapabilities)Capabilities("cDAQ1Mod1").CapabilitiesForSource("cDAQ1Mod1/ai0");
            var voltage = AI.Voltage.SensorCapabilities.DefaultSensorParameters;
            double[] Maxima(TerminalConfiguration configuration) =>
                source.RangesForSensor(new ChannelParameters("v", true, "cDAQ1Mod1/ai0", configuration, Coupling.DC), voltage).Select(r => r.Maximum).ToArray();

            // On cDAQ1Mod1, RSE allows only the 10 V range, while Default gives the same ranges as
            // Differential.
            Assert.Equal(new[] { 10.0 }, Maxima(TerminalConfiguration.RSE));
            Assert.Equal(new[] { 10.0, 5.0, 1.0, 0.2 }, Maxima(TerminalConfiguration.Differential));
            Assert.Equal(Maxima(TerminalConfiguration.Differential), Maxima(TerminalConfiguration.Default));
            // The module offers DC coupling only.
            Assert.Equal(new[] { Coupling.DC }, source.SupportedCouplingsForSensor(new ChannelParameters("v", true, "cDAQ1Mod1/ai0", TerminalConfiguration.Default, Coupling.DC), voltage));
        }

        [Fact]
        public void ADeviceThatIsNotPresentIsDescribedByItsProductDatasheet()
        {
            // The device is marked not present, so its capabilities come from the product
            // identifier and not from a live device.
            var capabilities = (AI.IDeviceCapabilities)Host.Factory(Instrument).GetDeviceCapabilities(new DeviceManager(), new DeviceCreationInformation
            {
                DeviceName = "Dev7",
                DevicePresence = DevicePresence.NotPresent,
                ProductIdentifier = 30247,
                SerialNumber = "0",
            });

            Assert.Equal(21, capabilities.SupportedSensorTypes.Count());
            Assert.Equal(Channels("Dev7", 16), capabilities.Sources);
            var thermocouple = Assert.IsType<AI.Thermocouple.SensorCapabilities>(capabilities.CapabilitiesForSensorType(SensorType.Thermocouple, "Dev7/ai3"));
            // The thermocouple sources cover all 16 channels, unlike Charge on Dev1.
            Assert.Equal(Channels("Dev7", 16), thermocouple.Sources);
            Assert.Equal(new[] { "/Dev7/PFI0", "/Dev7/PFI1", "/Dev7/APFI0" }, capabilities.Terminals);
            var source = (AI.ISourceCapabilities)capabilities.CapabilitiesForSource("Dev7/ai3");
            Assert.Equal(new[] { 10.0, 5.0, 1.0, 0.2 }, source.RangesForSensor(new ChannelParameters("v", true, "Dev7/ai3", TerminalConfiguration.Default, Coupling.DC), AI.Voltage.SensorCapabilities.DefaultSensorParameters).Select(r => r.Maximum));
        }
    }
}
