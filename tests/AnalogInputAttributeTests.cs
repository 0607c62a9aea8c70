/*
 * Tests the analog-input channel attributes (ADC timing, chopping, filter, power-fault and
 * current-threshold detection) and the null-offset and shunt calibrations. Channel opens driver
 * operations from the factory that Host returns for the instrument, initializes a task, configures
 * one sensor, and then builds the channel attributes from that same factory. Attributes are driven
 * in the host's two-phase rounds through Apply, and their values are read and written by
 * reflection on a CurrentValue property. Each test gives its task a name of its own and calls
 * Close on its operations at the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.AnalogInput;
using Newtonsoft.Json.Linq;
using Xunit;
using AI = NationalInstruments.InstrumentFramework.AnalogInput;
using Bridge = NationalInstruments.InstrumentFramework.AnalogInput.Bridge;

namespace Tests
{
    public class AnalogInputAttributeTests
    {
        /// <summary>
        /// Instrument name that selects the driver factory, the same string the other two test
        /// classes use.
        /// </summary>
        private const string Instrument = "NationalInstruments.InstrumentFramework.AnalogInput";
        /// <summary>
        /// Tags of the three filter attributes; FilterSettings reads them back in this order:
        /// response, order, frequency.
        /// </summary>
        private const string Response = "DAQmx.AI.Filter.Response";
        private const string Order = "DAQmx.AI.Filter.Order";
        private const string Frequency = "DAQmx.AI.Filter.Frequency";
        /// <summary>
        /// Passed to each first ConfigureSensor here; AnalogInputTests pairs it with
        /// UpdateInformation(false) for reconfiguring a channel that already exists.
        /// </summary>
        private static readonly IUpdateInformation Cleared = new UpdateInformation(true);

        /// <summary>
        /// A 350 Ω quarter-bridge gage with 0.5 Ω of leads, excited with 2.5 V.
        /// </summary>
        private static readonly Bridge.Strain.SensorParameters StrainGage = new Bridge.Strain.SensorParameters(-0.001, 0.001, Units.MicroStrain, Bridge.BridgeConfiguration.QuarterBridgeI, 2.5, 0.5, true, 0.0, true, 1.0, ShuntCalibrationSelect.A, ShuntCalibrationSource.BuiltIn, 100000.0, 2.1, 350.0, 0.3);

        /// <summary>
        /// The channel is named "sensor", which is the name the calibrations and QuerySensor later
        /// look it up by.
        /// </summary>
        private static AI.IChannelParameters Excited(string source) => new ChannelParametersWithExcitation("sensor", true, source, TerminalConfiguration.Differential, Coupling.DC, AI.ExcitationSource.Internal);

        /// <summary>
        /// Returns live operations with the sensor configured, plus a fresh attribute list that is
        /// bound to nothing until Configure or Query receives these operations.
        /// </summary>
        private static (AI.IDriverOperations Operations, List<IDriverAttribute> Attributes) Channel(string taskName, AI.IChannelParameters channel, ISensorParameters sensor)
        {
            var factory = Host.Factory(Instrument);
            var operations = (AI.IDriverOperations)factory.CreateDriverOperations(new DeviceManager(), new InstrumentNotificationCollection());
            // Initialize runs before ConfigureSensor, because the sensor is configured into the
            // task that Initialize names.
            operations.Initialize(taskName, false);
            operations.ConfigureSensor(channel, sensor, Cleared);
            return (operations, Attributes(factory));
        }

        private static List<IDriverAttribute> Attributes(BaseDriverFactory factory)
        {
            var attributeFactory = factory.CreateDriverAttributeFactory();
            // Immediate attributes come first and delayed ones last, so Apply's in-order Configure
            // reaches the delayed ones after all others; the combined list has 13 entries on Dev1.
            return attributeFactory.CreateDriverChannelAttributes().Concat(attributeFactory.CreateDelayedDriverChannelAttributes()).ToList();
        }

        /// <summary>
        /// The host's round: every attribute configures the channel, then every one queries it.
        /// </summary>
        private static void Apply(IEnumerable<IDriverAttribute> attributes, NationalInstruments.InstrumentFramework.IDriverOperations operations, NationalInstruments.InstrumentFramework.IChannelParameters channel)
        {
            // Every Configure runs before any Query, so each query sees the channel after all
            // attributes have written to it.
            attributes.ToList().ForEach(a => a.Configure(operations, channel));
            attributes.ToList().ForEach(a => a.Query(operations, channel));
        }

        /// <summary>
        /// GetProperty gives null when the runtime type has no CurrentValue, so such an attribute
        /// fails here with a NullReferenceException.
        /// </summary>
        private static object Value(IDriverAttribute attribute) => attribute.GetType().GetProperty("CurrentValue").GetValue(attribute);

        /// <summary>
        /// Changes only the attribute object; the driver sees the new value at the next Apply.
        /// </summary>
        private static void Set(IEnumerable<IDriverAttribute> attributes, string tag, object value) => Find(attributes, tag).GetType().GetProperty("CurrentValue").SetValue(Find(attributes, tag), value);

        /// <summary>
        /// Invariant text lets values of different boxed types compare equal, e.g. 1000.0 becomes
        /// "1000", 3u becomes "3", FilterResponse.Comb becomes "Comb".
        /// </summary>
        private static string Text(object value) => Convert.ToString(value, CultureInfo.InvariantCulture);

        private static string Choices(IDriverAttribute attribute)
        {
            // Null-conditional: attributes with no enum choices have no such property, and then
            // Choices returns null.
            var pairs = (System.Collections.IEnumerable)attribute.GetType().GetProperty("SupportedEnumValueInformationPairs")?.GetValue(attribute);
            // Only enabled entries are kept and joined by commas without spaces, e.g. "2,4" for
            // the filter order under a Butterworth response.
            return pairs == null ? null : string.Join(",", pairs.Cast<object>()
                .Select(p => (IEnumValueInformation)p.GetType().GetProperty("Value").GetValue(p))
                .Where(i => i.Enabled).Select(i => i.ValueAsString));
        }

        /// <summary>
        /// Single throws when the tag is missing or appears twice.
        /// </summary>
        private static IDriverAttribute Find(IEnumerable<IDriverAttribute> attributes, string tag) => attributes.Single(a => a.Tag == tag);

        /// <summary>
        /// The strain gage on a channel of cDAQ1Mod1 whose filter settings the attributes have set.
        /// </summary>
        private static (AI.IDriverOperations Operations, List<IDriverAttribute> Attributes, AI.IChannelParameters Channel) FilteredStrainGage(string taskName, string source, params (string Tag, object Value)[] filter)
        {
            var channel = Excited(source);
            var (operations, attributes) = Channel(taskName, channel, StrainGage);
            // The first round loads every attribute with the channel's current state before any
            // filter value is changed.
            Apply(attributes, operations, channel);
            // Settings are applied in the order given, and all of them reach the driver together
            // in the round that follows.
            filter.ToList().ForEach(setting => Set(attributes, setting.Tag, setting.Value));
            Apply(attributes, operations, channel);
            return (operations, attributes, channel);
        }

        private static string[] FilterSettings(List<IDriverAttribute> attributes, NationalInstruments.InstrumentFramework.IDriverOperations operations, NationalInstruments.InstrumentFramework.IChannelParameters channel)
        {
            // Queries again so the texts reflect the driver's state after a calibration, not the
            // values cached at setup.
            attributes.ForEach(a => a.Query(operations, channel));
            return new[] { Response, Order, Frequency }.Select(t => Text(Value(Find(attributes, t)))).ToArray();
        }

        [Fact]
        public void NullOffsetCalibrationMeasuresTheInitialVoltageAndKeepsTheFilter()
        {
            // Comb response, third order, 1000 Hz: the filter that the calibration must leave
            // alone.
            var (operations, attributes, channel) = FilteredStrainGage("AINullOffset", "cDAQ1Mod1/ai1", (Response, FilterResponse.Comb), (Order, 3u), (Frequency, 1000.0));

            operations.PerformNullOffsetCalibration("sensor", out double initialVoltage);

            // The leads unbalance the bridge of 350 Ω arms.
            Assert.Equal(2.5 * ((350.5 / 700.5) - 0.5), initialVoltage, 12);
            // The expected value works out to 2.5 × (0.50035689 − 0.5) ≈ 0.00089222 V; the queried
            // sensor must carry it with null offset enabled.
            operations.QuerySensor("sensor", SensorType.Strain, out _, out var queried);
            var strain = (Bridge.Strain.SensorParameters)queried;
            Assert.True(strain.EnableNullOffset);
            Assert.Equal(initialVoltage, strain.InitialVoltage, 12);
            // Calibration must not disturb the filter the attributes set before it.
            Assert.Equal(new[] { "Comb", "3", "1000" }, FilterSettings(attributes, operations, channel));
            operations.Close();
        }

        [Fact]
        public void ShuntCalibrationOfAStrainGageCorrectsItsLeads()
        {
            // Only the response is set; order and frequency are left to the driver.
            var (operations, attributes, channel) = FilteredStrainGage("AIStrainShunt", "cDAQ1Mod1/ai2", (Response, FilterResponse.Butterworth));

            // Shunt calibration with a 100000 Ω resistor across element R3 returns the gain
            // adjustment.
            operations.PerformShuntCalibration("sensor", SensorType.StrainGage, 100000.0, ShuntElementLocation.R3, out double gainAdjustment);

            // The leads take part of the shunted gage's change: the gain makes up for it.
            Assert.Equal(1.00143033, gainAdjustment, 8);
            operations.QuerySensor("sensor", SensorType.Strain, out _, out var queried);
            Assert.Equal(gainAdjustment, ((Bridge.Strain.SensorParameters)queried).GainAdjustment, 12);
            // The order and frequency that were never set read back as 2 and 10000 under
            // Butterworth.
            Assert.Equal(new[] { "Butterworth", "2", "10000" }, FilterSettings(attributes, operations, channel));
            operations.Close();
        }

        [Fact]
        public void ShuntCalibrationOfALoadCellUsesTheBridgeResistanceReadBack()
        {
            var sensor = new Bridge.LoadCell.SensorParameters(SensorType.BridgeForce, -100.0, 100.0, Units.Newtons, Bridge.BridgeConfiguration.FullBridge, 2.5, false, 0.0, true, 1.0, ShuntCalibrationSelect.A, ShuntCalibrationSource.BuiltIn, 100000.0, 2.0, 1000.0);
            // Runs on Dev1 with no attribute round, so only the sensor's own parameters take part.
            var (operations, _) = Channel("AIBridgeShunt", Excited("Dev1/ai1"), sensor);

            operations.PerformShuntCalibration("sensor", SensorType.BridgeForce, 100000.0, ShuntElementLocation.R3, out double gainAdjustment);

            // A load cell of 1000 Ω, calibrated as one of 1000 Ω, needs no adjustment.
            Assert.Equal(1.0, gainAdjustment, 12);
            operations.QuerySensor("sensor", SensorType.BridgeForce, out _, out var queried);
            Assert.Equal(gainAdjustment, ((Bridge.LoadCell.SensorParameters)queried).GainAdjustment, 12);
            operations.Close();
        }

        /// <summary>
        /// Each row holds a tag, the value to set, an optional tag and value to preset first, and
        /// the expected enabled choices, or null for attributes without enum choices. The order and
        /// frequency rows preset the response, and their expected choices are those offered under
        /// that response.
        /// </summary>
        public static IEnumerable<object[]> SupportedAttributes => new List<object[]>
        {
            new object[] { "DAQmx.AI.ADCTimingMode", ADCTimingMode.HighSpeed, null, null, "Automatic,High Resolution,High Speed,Best 50 Hz Rejection,Best 60 Hz Rejection,Custom " },
            new object[] { "DAQmx.AI.ADCCustomTimingMode", 7L, null, null, null },
            new object[] { "DAQmx.AI.Chop.Enable", true, null, null, null },
            new object[] { "DAQmx.AI.Filter.Enable", false, null, null, null },
            new object[] { Response, FilterResponse.Comb, null, null, "Brickwall,Butterworth,Comb" },
            new object[] { Order, 4u, Response, FilterResponse.Butterworth, "2,4" },
            new object[] { Frequency, 1000.0, Response, FilterResponse.Comb, "1000 Hertz,500 Hertz" },
            new object[] { "DAQmx.AnalogInput.LowpassFilterCutoffFrequency", 10000.0, null, null, "Disable Filter,1000 Hertz,10000 Hertz" },
            new object[] { "DAQmx.AI.PowerFaultDetection.Enable", true, null, null, null },
            new object[] { "DAQmx.AI.CurrentThresholdDetection.Enable", true, null, null, null },
            new object[] { "DAQmx.AI.CurrentThresholdDetection.Min", 0.001, null, null, null },
            new object[] { "DAQmx.AI.CurrentThresholdDetection.Max", 0.015, null, null, null },
        };

        [Theory]
        [MemberData(nameof(SupportedAttributes))]
        public void EachAttributeConfiguresQueriesAndExchangesItsValue(string tag, object value, string presetTag, object presetValue, string choices)
        {
            var channel = Excited("cDAQ1Mod1/ai3");
            // The task name includes the tag, so each row runs in its own task.
            var (operations, attributes) = Channel("AIAttribute" + tag, channel, AnalogInputTests.Sensors["Voltage"]("cDAQ1Mod1/ai3").Sensor);
            // A first round so the attributes hold the channel's state before anything is set.
            Apply(attributes, operations, channel);
            if (presetTag != null)
            {
                // The preset is only cached here; it goes to the driver in the same round as the
                // tested value, ahead of it in list order.
                Set(attributes, presetTag, presetValue);
            }

            var attribute = Find(attributes, tag);
            Set(attributes, tag, value);
            Apply(attributes, operations, channel);

            Assert.True(attribute.Available);
            // Compared as invariant text, since the value read back may be boxed as a different
            // type than the value set.
            Assert.Equal(Text(value), Text(Value(attribute)));
            Assert.Equal(choices, Choices(attribute));
            if (tag == Response)
            {
                // Only the filter response has its own export and import.
                var configuration = new JObject();
                // The final true exports: the value is written into the JSON object under the
                // attribute's key.
                attribute.ExchangeValue(null, configuration, attribute.SerializationKey, true);
                // A fresh attribute that never met the operations, so after import its value can
                // only come from the JSON.
                var imported = Find(Attributes(Host.Factory(Instrument)), tag);
                imported.ExchangeValue(null, configuration, imported.SerializationKey, false);
                Assert.Equal(Text(value), Text(Value(imported)));
            }

            operations.Close();
        }

        [Fact]
        public void NoAttributeIsAvailableOnADeviceWithoutTheFeatures()
        {
            // Dev1 lacks these features, unlike the cDAQ1Mod1 channels used above.
            var channel = Excited("Dev1/ai2");
            var (operations, attributes) = Channel("AIAttributesAbsent", channel, AnalogInputTests.Sensors["Voltage"]("Dev1/ai2").Sensor);

            // The host may query before it configures.
            attributes.ForEach(a => a.Query(operations, channel));
            // A full round afterwards must also leave every attribute unavailable.
            Apply(attributes, operations, channel);

            // 13 is the total of immediate and delayed channel attributes that Attributes builds.
            Assert.Equal(13, attributes.Count);
            Assert.Empty(attributes.Where(a => a.Available).Select(a => a.Tag));
            operations.Close();
        }
    }
}
