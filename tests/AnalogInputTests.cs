/*
 * Tests the analog-input driver operations: configuring each sensor kind and querying it back,
 * updating an existing channel setting by setting, linear scales, sensor ranges, disabled
 * channels, and errors with their translation. Sensors maps each kind name to a function that
 * turns a physical channel into a channel and sensor parameter pair; the other two test classes
 * reuse it. Parameters are compared as JSON of their public properties with doubles rounded to 12
 * significant digits, so tiny floating-point differences after a driver round trip do not fail a
 * test. Each test opens operations under a task name of its own and closes them at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.AnalogInput;
using Newtonsoft.Json.Linq;
using Xunit;
using AI = NationalInstruments.InstrumentFramework.AnalogInput;
using Bridge = NationalInstruments.InstrumentFramework.AnalogInput.Bridge;
using Iepe = NationalInstruments.InstrumentFramework.AnalogInput.Iepe;
using LinearScale = NationalInstruments.InstrumentFramework.AnalogInput.Scale.Linear.ScaleParameters;

namespace Tests
{
    public class AnalogInputTests
    {
        private const string Instrument = "NationalInstruments.InstrumentFramework.AnalogInput";
        /// <summary>
        /// True for the first configuration of a channel.
        /// </summary>
        private static readonly IUpdateInformation Cleared = new UpdateInformation(true);
        /// <summary>
        /// False when reconfiguring a channel that already exists.
        /// </summary>
        private static readonly IUpdateInformation Unchanged = new UpdateInformation(false);

        /// <summary>
        /// One sensor of each kind the operations know, with the channel parameters it needs.
        /// </summary>
        public static readonly Dictionary<string, Func<string, (AI.IChannelParameters Channel, ISensorParameters Sensor)>> Sensors = new Dictionary<string, Func<string, (AI.IChannelParameters, ISensorParameters)>>
        {
            // Each call builds new objects, so no test can change another's parameters. The
            // channel type follows the sensor: Excited, Plain or IepeChannel. Every channel is
            // named "sensor", the name that QuerySensor and the calibrations use.
            ["Voltage"] = s => (Excited(s), new AI.Voltage.SensorParameters(-5.0, 5.0, Units.Volts, 0.0)),
            ["Charge"] = s => (Plain(s), new AI.Charge.SensorParameters(-1e-10, 1e-10, Units.Coulombs)),
            ["Current"] = s => (Plain(s), new AI.Current.SensorParameters(-0.01, 0.01, Units.Amps, ShuntLocation.InternalDevice, 249.0)),
            ["Resistance"] = s => (Excited(s), new AI.Resistance.SensorParameters(100.0, 1000.0, Units.Ohms, ResistanceConnectionType.FourWire, 0.001)),
            ["CustomVoltageWithExcitation"] = s => (Excited(s), new Bridge.Custom.SensorParameters(-0.02, 0.02, Units.Volts, Bridge.BridgeConfiguration.FullBridge, 2.5, true, false, 0.0, true, 1.0, ShuntCalibrationSelect.A, ShuntCalibrationSource.BuiltIn, 100000.0)),
            ["BridgeForce"] = s => (Excited(s), LoadCell(SensorType.BridgeForce, Units.Newtons)),
            ["BridgePressure"] = s => (Excited(s), LoadCell(SensorType.BridgePressure, Units.Pascals)),
            ["BridgeTorque"] = s => (Excited(s), LoadCell(SensorType.BridgeTorque, Units.NewtonMeters)),
            ["Strain"] = s => (Excited(s), new Bridge.Strain.SensorParameters(-0.001, 0.001, Units.MicroStrain, Bridge.BridgeConfiguration.QuarterBridgeI, 2.5, 0.5, false, 0.0, true, 1.0, ShuntCalibrationSelect.A, ShuntCalibrationSource.BuiltIn, 100000.0, 2.1, 350.0, 0.3)),
            ["EddyCurrentProximityProbe"] = s => (Plain(s), new AI.EddyCurrentProximityProbe.SensorParameters(0.0, 0.002, Units.Meters, 200.0, Units.MillivoltsPerMil)),
            ["Lvdt"] = s => (Excited(s), new AI.Displacement.SensorParameters(SensorType.Lvdt, -0.01, 0.01, Units.Meters, 1.0, 2500.0, ExcitationWireMode.FourWire, 50.0)),
            ["Rvdt"] = s => (Excited(s), new AI.Displacement.SensorParameters(SensorType.Rvdt, -30.0, 30.0, Units.Degrees, 1.0, 2500.0, ExcitationWireMode.FiveWire, 50.0)),
            ["AccelerationCharge"] = s => (Plain(s), new AI.AccelerationCharge.SensorParameters(-50.0, 50.0, Units.G, 10.0, Units.G)),
            ["AccelerationFourWire"] = s => (Excited(s), new AI.AccelerationFourWire.SensorParameters(-5.0, 5.0, Units.G, 1000.0, Units.G, 5.0, true)),
            ["Accelerometer"] = s => (IepeChannel(s), new Iepe.Accelerometer.SensorParameters(-5.0, 5.0, Units.G, 100.0, Units.G)),
            ["DynamicForce"] = s => (IepeChannel(s), new Iepe.DynamicForce.SensorParameters(-100.0, 100.0, Units.Newtons, 2.25, Units.Newtons)),
            ["Microphone"] = s => (IepeChannel(s), new Iepe.Microphone.SensorParameters(-100.0, 100.0, Units.Pascals, 50.0, Units.MillivoltsPerPascal)),
            ["Velocimeter"] = s => (IepeChannel(s), new Iepe.Velocimeter.SensorParameters(-0.05, 0.05, Units.MetersPerSecond, 100.0, Units.MillimetersPerSecond)),
            ["Thermistor"] = s => (Excited(s), new AI.Thermistor.SensorParameters(0.0, 100.0, Units.DegreesC, ResistanceConnectionType.FourWire, ThermistorExcitationType.Voltage, 2.5, 5000.0, 1.295361e-3, 2.343159e-4, 1.018703e-7)),
            ["Thermocouple"] = s => (Plain(s), new AI.Thermocouple.SensorParameters(0.0, 100.0, Units.DegreesC, AI.Thermocouple.ThermocoupleType.K, CjcSource.ConstantValue, 25.0, string.Empty)),
            ["Rtd"] = s => (Excited(s), new AI.Rtd.SensorParameters(0.0, 100.0, Units.DegreesC, ResistanceConnectionType.ThreeWire, 0.001, RtdType.Pt3851, 100.0, 3.9083e-3, -5.775e-7, -4.183e-12)),
        };

        /// <summary>
        /// One single-element row per key, for xUnit MemberData; AnalogInputCapabilitiesTests uses
        /// it too.
        /// </summary>
        public static IEnumerable<object[]> SensorKinds => Sensors.Keys.Select(k => new object[] { k });

        private static AI.IChannelParameters Plain(string source) => new ChannelParameters("sensor", true, source, TerminalConfiguration.Differential, Coupling.DC);

        private static AI.IChannelParameters Excited(string source) => new ChannelParametersWithExcitation("sensor", true, source, TerminalConfiguration.Differential, Coupling.DC, AI.ExcitationSource.Internal);

        /// <summary>
        /// AC coupling with a 0.004 excitation current, one of the currents the microphone
        /// capabilities list.
        /// </summary>
        private static AI.IChannelParameters IepeChannel(string source) => new Iepe.ChannelParameters("sensor", true, source, TerminalConfiguration.Differential, Coupling.AC, AI.ExcitationSource.Internal, 0.004);

        /// <summary>
        /// One bridge setup shared by force, pressure and torque, which differ only in sensor type
        /// and units.
        /// </summary>
        private static ISensorParameters LoadCell(SensorType type, Units units) => new Bridge.LoadCell.SensorParameters(type, -100.0, 100.0, units, Bridge.BridgeConfiguration.FullBridge, 2.5, true, 0.001, false, 1.0, ShuntCalibrationSelect.A, ShuntCalibrationSource.BuiltIn, 100000.0, 2.0, 350.0);

        private static AI.IDriverOperations Operations(string taskName) => Host.Operations<AI.IDriverOperations>(Instrument, taskName);

        /// <summary>
        /// The public properties of a parameter object, doubles to 12 significant digits.
        /// </summary>
        private static string Json(object value)
        {
            var json = JObject.FromObject(value);
            // Only Float tokens are rewritten; integers, strings and enum values stay as they are.
            // The ToList snapshots the values before any is changed.
            foreach (var number in json.Descendants().OfType<JValue>().Where(v => v.Type == JTokenType.Float).ToList())
            {
                // Rounds to 12 significant digits, so 0.0012953610000000001 and 0.001295361
                // compare as the same value.
                number.Value = double.Parse(((double)number).ToString("G12"));
            }

            return json.ToString();
        }

        [Theory]
        [MemberData(nameof(SensorKinds))]
        public void EachSensorKindConfiguresAndQueriesBack(string kind)
        {
            var operations = Operations("AI" + kind);
            var (channel, sensor) = Sensors[kind]("Dev1/ai3");
            operations.ConfigureSensor(channel, sensor, Cleared);

            // The short overload reports only whether the channel is enabled and its sensor type,
            // which then picks the full overload.
            operations.QuerySensor("sensor", out bool enabled, out SensorType type);
            Assert.True(enabled);
            Assert.Equal(sensor.SensorType, type);
            operations.QuerySensor("sensor", type, out var queriedChannel, out var queriedSensor);
            Assert.Equal(Json(sensor), Json(queriedSensor));
            Assert.Equal(Json(channel), Json(queriedChannel));
            // AvailableSensors lists channel names, not physical channels.
            Assert.Equal(new[] { "sensor" }, operations.AvailableSensors);
            operations.Close();
        }

        /// <summary>
        /// Factory default parameters for eight kinds; each test starts from them before it
        /// updates.
        /// </summary>
        public static readonly Dictionary<string, ISensorParameters> Defaults = new Dictionary<string, ISensorParameters>
        {
            ["Voltage"] = AI.Voltage.SensorCapabilities.DefaultSensorParameters,
            ["Current"] = AI.Current.SensorCapabilities.DefaultSensorParameters,
            ["Strain"] = Bridge.Strain.SensorCapabilities.DefaultSensorParameters,
            ["BridgeTorque"] = Bridge.LoadCell.SensorCapabilities.GetDefaultSensorParameters(SensorType.BridgeTorque),
            ["Accelerometer"] = Iepe.Accelerometer.SensorCapabilities.DefaultSensorParameters,
            ["Rtd"] = AI.Rtd.SensorCapabilities.DefaultSensorParameters,
            ["Thermistor"] = AI.Thermistor.SensorCapabilities.DefaultSensorParameters,
            ["Lvdt"] = AI.Displacement.SensorCapabilities.GetDefaultSensorParameters(SensorType.Lvdt),
        };

        public static IEnumerable<object[]> UpdatedKinds => Defaults.Keys.Select(k => new object[] { k });

        [Theory]
        [MemberData(nameof(UpdatedKinds))]
        public void AnExistingChannelIsUpdatedSettingBySetting(string kind)
        {
            var operations = Operations("AIUpdate" + kind);
            var (channel, sensor) = Sensors[kind]("Dev1/ai4");
            // Created with the defaults, then moved to the Sensors parameters with Unchanged, as
            // an edit of an existing channel.
            operations.ConfigureSensor(channel, Defaults[kind], Cleared);
            operations.ConfigureSensor(channel, sensor, Unchanged);

            operations.QuerySensor("sensor", sensor.SensorType, out var queriedChannel, out var queriedSensor);
            // An update must read back exactly like a direct configuration.
            Assert.Equal(Json(sensor), Json(queriedSensor));
            Assert.Equal(Json(channel), Json(queriedChannel));
            operations.Close();
        }

        /// <summary>
        /// Settings that an update changes from those of <see cref="Sensors"/>: the thermistor's
        /// excitation, the thermocouple's cold junction, the RVDT's coupling, an IEPE current the
        /// device does not offer.
        /// </summary>
        public static readonly Dictionary<string, Func<string, (AI.IChannelParameters Channel, ISensorParameters Sensor)>> Changed = new Dictionary<string, Func<string, (AI.IChannelParameters, ISensorParameters)>>
        {
            // Current excitation of 0.0001 instead of a 2.5 voltage, one of the current values the
            // capabilities offer.
            ["Thermistor"] = s => (Excited(s), new AI.Thermistor.SensorParameters(0.0, 100.0, Units.DegreesC, ResistanceConnectionType.FourWire, ThermistorExcitationType.Current, 0.0001, 5000.0, 1.295361e-3, 2.343159e-4, 1.018703e-7)),
            ["Thermocouple"] = s => (Plain(s), new AI.Thermocouple.SensorParameters(0.0, 100.0, Units.DegreesC, AI.Thermocouple.ThermocoupleType.K, CjcSource.BuiltIn, 25.0, string.Empty)),
            ["Rvdt"] = s => (new ChannelParametersWithExcitation("sensor", true, s, TerminalConfiguration.Differential, Coupling.AC, AI.ExcitationSource.Internal), Sensors["Rvdt"](s).Sensor),
            ["Accelerometer"] = s => (new Iepe.ChannelParameters("sensor", true, s, TerminalConfiguration.Differential, Coupling.AC, AI.ExcitationSource.Internal, 0.003), Sensors["Accelerometer"](s).Sensor),
        };

        public static IEnumerable<object[]> ChangedKinds => Changed.Keys.Select(k => new object[] { k });

        [Theory]
        [MemberData(nameof(ChangedKinds))]
        public void AnUpdateEndsInTheStateThatCreatingGives(string kind)
        {
            // The target setup: configured directly in one task, then updated in another.
            var (channel, sensor) = Changed[kind]("Dev1/ai4");
            var created = Operations("AICreated" + kind);
            created.ConfigureSensor(channel, sensor, Cleared);
            created.QuerySensor("sensor", sensor.SensorType, out var createdChannel, out var createdSensor);
            created.Close();

            var updated = Operations("AIUpdated" + kind);
            var (first, firstSensor) = Sensors[kind]("Dev1/ai4");
            // The second task starts from the Sensors version of the same kind and then changes to
            // the target.
            updated.ConfigureSensor(first, firstSensor, Cleared);
            updated.ConfigureSensor(channel, sensor, Unchanged);
            updated.QuerySensor("sensor", sensor.SensorType, out var updatedChannel, out var updatedSensor);
            Assert.Equal(Json(createdSensor), Json(updatedSensor));
            Assert.Equal(Json(createdChannel), Json(updatedChannel));
            // Checked on its own because the RVDT row changes only the coupling, from DC to AC.
            Assert.Equal(channel.Coupling, ((AI.IChannelParameters)updatedChannel).Coupling);
            updated.Close();
        }

        [Fact]
        public void ALinearScaleIsCreatedForTheChannelAndQueriedBack()
        {
            var operations = Operations("AIScale");
            var (channel, sensor) = Sensors["Voltage"]("Dev1/ai5");
            // The scale overload attaches a linear scale (slope 2, intercept 1) to the channel.
            operations.ConfigureSensor(channel, sensor, new LinearScale(2.0, 1.0) { Enabled = true }, Cleared);

            operations.QuerySensor("sensor", SensorType.Voltage, out _, out var queriedSensor, out var scale);
            var linear = Assert.IsType<LinearScale>(scale);
            Assert.True(linear.Enabled);
            Assert.Equal((2.0, 1.0), (linear.Slope, linear.YIntercept));
            Assert.Equal(Json(sensor), Json(queriedSensor));

            // Reconfiguring with a disabled scale keeps a scale object, one that queries as not
            // enabled.
            operations.ConfigureSensor(channel, sensor, new LinearScale(2.0, 1.0) { Enabled = false }, Unchanged);
            operations.QuerySensor("sensor", SensorType.Voltage, out _, out _, out scale);
            Assert.False(scale.Enabled);
            operations.Close();
        }

        [Fact]
        public void RangeIsSetAndDisabledChannelsAreSkipped()
        {
            var operations = Operations("AIRange");
            var (channel, sensor) = Sensors["Thermocouple"]("Dev1/ai6");
            operations.ConfigureSensor(channel, sensor, Cleared);
            // Replaces the thermocouple's range of 0 to 100 with 10 to 50, as the query below
            // shows.
            operations.ConfigureSensorRange(channel, 10.0, 50.0);
            // The disabled channel is stored and can be queried, but it never appears in
            // AvailableSensors.
            operations.ConfigureSensor(new ChannelParameters("off", false, "Dev1/ai7", TerminalConfiguration.Default, Coupling.DC), sensor, Cleared);

            operations.QuerySensor("sensor", SensorType.Thermocouple, out _, out var queried);
            Assert.Equal((10.0, 50.0), (((AI.SensorParameters)queried).Minimum, ((AI.SensorParameters)queried).Maximum));
            operations.QuerySensor("off", out bool enabled, out _);
            Assert.False(enabled);
            Assert.Equal(new[] { "sensor" }, operations.AvailableSensors);
            operations.Close();
        }

        [Fact]
        public void UnknownSensorTypesAndDriverRefusalsAreErrors()
        {
            var operations = Operations("AIErrors");
            var (channel, _) = Sensors["Voltage"]("Dev1/ai8");
            // Type 99 has no entry in the operations, so both configure and query throw, and no
            // channel is left behind.
            Assert.Throws<KeyNotFoundException>(() => operations.ConfigureSensor(channel, new UnknownSensor(), Cleared));
            Assert.Throws<KeyNotFoundException>(() => operations.QuerySensor("sensor", (SensorType)99, out _, out _));
            Assert.Empty(operations.AvailableSensors);

            var (_, sensor) = Sensors["Voltage"]("Dev1/ai8");
            // Dev1 has no ai99 (see the capabilities tests), so the driver refuses it and no
            // sensor is added.
            Assert.Throws<DaqException>(() => operations.ConfigureSensor(Excited("Dev1/ai99"), sensor, Cleared));
            Assert.Empty(operations.AvailableSensors);
            operations.Close();
        }

        [Fact]
        public void ACurrentExcitedThermistorQueriesBack()
        {
            var operations = Operations("AIThermistorCurrent");
            var (channel, sensor) = Changed["Thermistor"]("Dev1/ai3");
            operations.ConfigureSensor(channel, sensor, Cleared);
            operations.QuerySensor("sensor", SensorType.Thermistor, out _, out var queried);
            Assert.Equal(Json(sensor), Json(queried));
            operations.Close();
        }

        [Fact]
        public void ARefusedPropertyIsNamedInTheTranslatedError()
        {
            var operations = Operations("AIRefusedProperty");
            var (channel, _) = Sensors["Thermistor"]("Dev1/ai3");
            // Starts from valid defaults, so only the NaN coefficient in the update can be
            // refused.
            operations.ConfigureSensor(channel, AI.Thermistor.SensorCapabilities.DefaultSensorParameters, Cleared);
            var invalid = new AI.Thermistor.SensorParameters(0.0, 100.0, Units.DegreesC, ResistanceConnectionType.FourWire, ThermistorExcitationType.Voltage, 2.5, 5000.0, double.NaN, 2.343159e-4, 1.018703e-7);
            var error = Assert.Throws<DaqException>(() => operations.ConfigureSensor(channel, invalid, Unchanged));
            operations.Close();

            // The operations are already closed; translation needs only the exception and an
            // instrument description.
            var information = Host.Factory(Instrument).CreateDriverExceptionTranslator().ErrorDelegate(error, "Title", new InstrumentInformation(new Dictionary<string, string>()));
            // The translated text names the refused driver property.
            Assert.Contains("Property: AIThrmstrA", information.Text);
        }

        /// <summary>
        /// A sensor whose type the operations do not know, used only to make the configuration
        /// fail.
        /// </summary>
        private sealed class UnknownSensor : ISensorParameters
        {
            public SensorType SensorType => (SensorType)99;

            public Units Units => Units.Volts;
        }
    }
}
