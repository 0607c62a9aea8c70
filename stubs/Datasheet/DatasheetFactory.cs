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

    internal interface IAnalogOutputDatasheet : IDatasheet
    {
        IEnumerable<string> PhysicalChannels { get; }

        IEnumerable<AOOutputChannelType> SupportedOutputTypes { get; }

        IEnumerable<SampleTimingType> SupportedTimingTypes { get; }

        double MinimumRate { get; }

        IEnumerable<double> VoltageRanges { get; }

        IEnumerable<VoltageUnits2> SupportedVoltageUnits { get; }

        VoltageUnits2 DefaultVoltageUnit { get; }

        IEnumerable<double> CurrentRanges { get; }

        IEnumerable<CurrentUnits1> SupportedCurrentUnits { get; }

        CurrentUnits1 DefaultCurrentUnit { get; }
    }

    internal interface IDigitalInputDatasheet : IDatasheet
    {
        IEnumerable<string> PhysicalLines { get; }
    }

    internal interface IDigitalOutputDatasheet : IDatasheet
    {
        IEnumerable<string> PhysicalLines { get; }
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
    /// "isBankDevice": b, "digitalInput": {...}, "digitalOutput": {...}, ...}]}.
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

        public IAnalogOutputDatasheet CreateAnalogOutputDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "analogOutput", identifier.ChannelName);
        }

        public IDigitalInputDatasheet CreateDigitalInputDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "digitalInput", identifier.ChannelName);
        }

        public IDigitalOutputDatasheet CreateDigitalOutputDatasheet(HardwareIdentifier identifier)
        {
            return new Datasheet(Product(identifier), "digitalOutput", identifier.ChannelName);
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
        private sealed class Datasheet : IAnalogOutputDatasheet, IDigitalInputDatasheet, IDigitalOutputDatasheet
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

            public IEnumerable<AOOutputChannelType> SupportedOutputTypes => Get<AOOutputChannelType[]>("supportedOutputTypes");

            public IEnumerable<SampleTimingType> SupportedTimingTypes => Get<SampleTimingType[]>("supportedTimingTypes");

            public double MinimumRate => Get<double>("minimumRate");

            public IEnumerable<double> VoltageRanges => Get<double[]>("voltageRanges");

            public IEnumerable<VoltageUnits2> SupportedVoltageUnits => Get<VoltageUnits2[]>("supportedVoltageUnits");

            public VoltageUnits2 DefaultVoltageUnit => Get<VoltageUnits2>("defaultVoltageUnit");

            public IEnumerable<double> CurrentRanges => Get<double[]>("currentRanges");

            public IEnumerable<CurrentUnits1> SupportedCurrentUnits => Get<CurrentUnits1[]>("supportedCurrentUnits");

            public CurrentUnits1 DefaultCurrentUnit => Get<CurrentUnits1>("defaultCurrentUnit");

            private T Get<T>(string name)
            {
                var token = section[name] ?? product[name]
                    ?? throw new KeyNotFoundException($"The datasheet of {DeviceName} has no {name}");
                return token.ToObject<T>();
            }
        }
    }
}
