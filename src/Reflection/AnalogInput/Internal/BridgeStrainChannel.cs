/*
 * Describes a bridge channel that measures strain. Unlike the load-cell channels, it never calls
 * GetBridgeRanges and never casts the sensor parameters, using only their Units. It reports a
 * single unbounded range, along with strain units and strain-specific bridge configurations from
 * the datasheet.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using StrainGageBridgeType = NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1;
using StrainUnits = NationalInstruments.DAQmx.Api.Internal.StrainUnits1;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class BridgeStrainChannel : BridgeChannel
    {
        /// <summary>
        /// Holds the unbounded negative-to-positive infinity bounds as one static array, shared by
        /// every instance.
        /// </summary>
        private static readonly double[] MaxStrainRange = new[] { double.NegativeInfinity, double.PositiveInfinity };
        private readonly IEnumerable<IRange> supportedRanges;

        public BridgeStrainChannel(IDeviceManager deviceManager, string physicalChannelName, InstrumentFramework.AnalogInput.ISensorParameters sensorParameters, IDAQmxDeviceInformation deviceInfo = null, InstrumentFramework.AnalogInput.TerminalConfiguration terminalConfiguration = InstrumentFramework.AnalogInput.TerminalConfiguration.Undefined) : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
            //for strain, we have no other hardware-provided range restrictions. So, we'll just set the range to "unrestricted"
            supportedRanges = MaxStrainRange.CreateDoubleRanges(UnitsFactory.CreateMetricUnits(sensorParameters.Units));
        }

        public override IEnumerable<Units> SupportedUnits
        {
            get
            {
                var values = Datasheet.SupportedBridgeStrainUnits;
                return StrainUnitsConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }

        public override Units DefaultUnit
        {
            get
            {
                var value = Datasheet.DefaultBridgeStrainUnit;
                return StrainUnitsConverter.ConvertValueFromDriver(value);
            }
        }

        public override IEnumerable<IRange> SupportedRanges
        {
            get { return supportedRanges; }
        }

        /// <summary>
        /// Kept separate from the base class's SupportedBridgeConfigurations. It reads the
        /// strain-specific datasheet list and uses StrainBridgeConfigurationConverter instead of
        /// BridgeConfigurationConverter.
        /// </summary>
        public IEnumerable<InstrumentFramework.AnalogInput.Bridge.BridgeConfiguration> SupportedStrainBridgeConfigurations
        {
            get
            {
                var values = Datasheet.SupportedStrainBridgeConfigurations;
                return StrainBridgeConfigurationConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }
    }
}
