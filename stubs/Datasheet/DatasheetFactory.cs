// Stand-in for the device datasheet library (NationalInstruments.DAQmx.Datasheet.Internal): serves the
// datasheets of a product, property by property, from DAQmxDeviceCaps.json. Compiled into the product
// assembly, since its datasheets hand back the wrapper's own bus type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    internal interface IDatasheetFactory
    {
    }

    internal interface IDatasheet
    {
        uint SlotNumber { get; }

        bool IsBankDevice { get; }

        string DeviceName { get; }

        BusType BusType { get; }
    }

    internal interface IDigitalInputDatasheet : IDatasheet
    {
        IEnumerable<string> PhysicalLines { get; }
    }

    internal interface IDigitalOutputDatasheet : IDatasheet
    {
        IEnumerable<string> PhysicalLines { get; }
    }

    internal interface ICounterOutputDatasheet : IDatasheet
    {
        IEnumerable<string> PhysicalChannels { get; }

        uint MaximumSize { get; }

        int MaximumTimebase { get; }

        string PulseFrequencyOutDefaultTerminal { get; }

        IEnumerable<string> Terminals { get; }
    }

    internal interface ICounterInputDatasheet : IDatasheet
    {
        IEnumerable<string> PhysicalChannels { get; }

        uint MaximumSize { get; }

        int MaximumTimebase { get; }

        IEnumerable<string> Terminals { get; }

        IEnumerable<CIMeasurementType> SupportedMeasurementTypes { get; }

        bool SupportsMultipleCounters { get; }

        CounterFrequencyMethod FrequencyMeasurementMethod { get; }

        IEnumerable<double> FrequencyRange { get; }

        double AngularDefaultPulseRatio { get; }

        double LinearDefaultPulseRatio { get; }

        EncoderType2 EncoderDefaultDecodingType { get; }

        double AngularPositionDefaultMaximumValue { get; }

        double LinearPositionDefaultMaximumValue { get; }

        double AngularVelocityDefaultMaximumValue { get; }

        double LinearVelocityDefaultMaximumValue { get; }

        double AngularPositionDefaultMinimumValue { get; }

        double LinearPositionDefaultMinimumValue { get; }

        double AngularVelocityDefaultMinimumValue { get; }

        double LinearVelocityDefaultMinimumValue { get; }

        string DutyCycleDefaultTerminal { get; }

        string EventCounterDefaultTerminal { get; }

        string FrequencyCounterDefaultTerminal { get; }

        string PulseWidthCounterDefaultTerminal { get; }

        string PositionDefaultTerminalA { get; }

        string PositionDefaultTerminalB { get; }

        string PositionDefaultTerminalZ { get; }

        string VelocityDefaultTerminalA { get; }

        string VelocityDefaultTerminalB { get; }

        IEnumerable<Edge1> SupportedActiveEdges { get; }

        IEnumerable<CountDirection1> SupportedCountDirections { get; }

        IEnumerable<SourceSelection> SupportedCountDirectionControlTypes { get; }

        IEnumerable<SourceSelection> SupportedResetControlTypes { get; }

        IEnumerable<SampleTimingType> SupportedTimingTypes { get; }

        double MinimumRate { get; }
    }

    /// <summary>
    /// Names a product and one of its channels; a simulated module's product identifier, when
    /// given, picks the datasheet of that module.
    /// </summary>
    internal sealed class HardwareIdentifier
    {
        public HardwareIdentifier(uint productIdentifier, string channelName)
            : this(productIdentifier, channelName, 0)
        {
        }

        public HardwareIdentifier(uint productIdentifier, string channelName, uint simulatedProductIdentifier)
        {
            ProductIdentifier = productIdentifier;
            ChannelName = channelName;
            SimulatedProductIdentifier = simulatedProductIdentifier;
        }

        public uint ProductIdentifier { get; }

        public string ChannelName { get; }

        public uint SimulatedProductIdentifier { get; }
    }

    /// <summary>
    /// Reads {"products": [{"productNumber": n, "name": ..., "busType": ..., "slotNumber": n,
    /// "isBankDevice": b, "digitalInput": {...}, "digitalOutput": {...}, ...}]}. A section may hold
    /// "channels": {"ctr0": {...}}, whose properties win over the section's for that channel.
    /// </summary>
    internal class DatasheetFactory : IDatasheetFactory
    {
        private readonly Dictionary<uint, JObject> products;

        public DatasheetFactory(string jsonPath)
        {
            products = JObject.Parse(File.ReadAllText(jsonPath))["products"]
                .Cast<JObject>()
                .ToDictionary(product => (uint)product["productNumber"]);
        }

        public IDigitalInputDatasheet CreateDigitalInputDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "digitalInput", identifier.ChannelName);
        }

        public IDigitalOutputDatasheet CreateDigitalOutputDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "digitalOutput", identifier.ChannelName);
        }

        public ICounterOutputDatasheet CreateCounterOutputDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "counterOutput", identifier.ChannelName);
        }

        public ICounterOutputDatasheet CreateCounterOutputPfiLineDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "counterOutputPfiLine", identifier.ChannelName);
        }

        public ICounterInputDatasheet CreateCounterInputDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "counterInput", identifier.ChannelName);
        }

        public ICounterInputDatasheet CreateCounterInputPfiLineDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "counterInputPfiLine", identifier.ChannelName);
        }

        private JObject Product(HardwareIdentifier identifier)
        {
            var productIdentifier = identifier.SimulatedProductIdentifier != 0 ? identifier.SimulatedProductIdentifier : identifier.ProductIdentifier;
            if (!products.TryGetValue(productIdentifier, out var product))
            {
                throw new ArgumentException($"No datasheet for product 0x{productIdentifier:X}");
            }

            return product;
        }

        /// <summary>
        /// One datasheet of a product: the product's properties, then those of one of its sections.
        /// </summary>
        private sealed class Datasheet : IDigitalInputDatasheet, IDigitalOutputDatasheet, ICounterOutputDatasheet, ICounterInputDatasheet
        {
            private readonly JObject product;
            private readonly JObject section;

            public Datasheet(JObject product, string section, string channelName)
            {
                this.product = product;
                this.section = product[section] as JObject ?? new JObject();
                ChannelName = channelName;
            }

            public string ChannelName { get; }

            public uint SlotNumber => (uint?)product["slotNumber"] ?? 0;

            public bool IsBankDevice => (bool?)product["isBankDevice"] ?? false;

            public string DeviceName => (string)product["name"];

            public BusType BusType => Enum.Parse<BusType>((string)product["busType"], true);

            public IEnumerable<string> PhysicalLines => Get<string[]>("physicalLines");

            public IEnumerable<string> PhysicalChannels => Get<string[]>("physicalChannels");

            public uint MaximumSize => Get<uint>("maximumSize");

            public int MaximumTimebase => Get<int>("maximumTimebase");

            public string PulseFrequencyOutDefaultTerminal => Get<string>("pulseFrequencyOutDefaultTerminal");

            public IEnumerable<string> Terminals => Get<string[]>("terminals");

            public IEnumerable<CIMeasurementType> SupportedMeasurementTypes => Get<CIMeasurementType[]>("supportedMeasurementTypes");

            public bool SupportsMultipleCounters => Get<bool>("supportsMultipleCounters");

            public CounterFrequencyMethod FrequencyMeasurementMethod => Get<CounterFrequencyMethod>("frequencyMeasurementMethod");

            public IEnumerable<double> FrequencyRange => Get<double[]>("frequencyRange");

            public double AngularDefaultPulseRatio => Get<double>("angularDefaultPulseRatio");

            public double LinearDefaultPulseRatio => Get<double>("linearDefaultPulseRatio");

            public EncoderType2 EncoderDefaultDecodingType => Get<EncoderType2>("encoderDefaultDecodingType");

            public double AngularPositionDefaultMaximumValue => Get<double>("angularPositionDefaultMaximumValue");

            public double LinearPositionDefaultMaximumValue => Get<double>("linearPositionDefaultMaximumValue");

            public double AngularVelocityDefaultMaximumValue => Get<double>("angularVelocityDefaultMaximumValue");

            public double LinearVelocityDefaultMaximumValue => Get<double>("linearVelocityDefaultMaximumValue");

            public double AngularPositionDefaultMinimumValue => Get<double>("angularPositionDefaultMinimumValue");

            public double LinearPositionDefaultMinimumValue => Get<double>("linearPositionDefaultMinimumValue");

            public double AngularVelocityDefaultMinimumValue => Get<double>("angularVelocityDefaultMinimumValue");

            public double LinearVelocityDefaultMinimumValue => Get<double>("linearVelocityDefaultMinimumValue");

            public string DutyCycleDefaultTerminal => Get<string>("dutyCycleDefaultTerminal");

            public string EventCounterDefaultTerminal => Get<string>("eventCounterDefaultTerminal");

            public string FrequencyCounterDefaultTerminal => Get<string>("frequencyCounterDefaultTerminal");

            public string PulseWidthCounterDefaultTerminal => Get<string>("pulseWidthCounterDefaultTerminal");

            public string PositionDefaultTerminalA => Get<string>("positionDefaultTerminalA");

            public string PositionDefaultTerminalB => Get<string>("positionDefaultTerminalB");

            public string PositionDefaultTerminalZ => Get<string>("positionDefaultTerminalZ");

            public string VelocityDefaultTerminalA => Get<string>("velocityDefaultTerminalA");

            public string VelocityDefaultTerminalB => Get<string>("velocityDefaultTerminalB");

            public IEnumerable<Edge1> SupportedActiveEdges => Get<Edge1[]>("supportedActiveEdges");

            public IEnumerable<CountDirection1> SupportedCountDirections => Get<CountDirection1[]>("supportedCountDirections");

            public IEnumerable<SourceSelection> SupportedCountDirectionControlTypes => Get<SourceSelection[]>("supportedCountDirectionControlTypes");

            public IEnumerable<SourceSelection> SupportedResetControlTypes => Get<SourceSelection[]>("supportedResetControlTypes");

            public IEnumerable<SampleTimingType> SupportedTimingTypes => Get<SampleTimingType[]>("supportedTimingTypes");

            public double MinimumRate => Get<double>("minimumRate");

            private T Get<T>(string name)
            {
                var token = section["channels"]?[ChannelName ?? string.Empty]?[name] ?? section[name] ?? product[name]
                    ?? throw new KeyNotFoundException($"The datasheet of {DeviceName} has no {name}");
                return token.ToObject<T>();
            }
        }
    }
}
