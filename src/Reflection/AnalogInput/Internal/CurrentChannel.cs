/*
 * Builds the current ranges that a current-measuring analog input channel reports, along with its
 * shunt location, unit and default-unit lookups. The constructor takes the first non-empty source
 * among the datasheet current ranges, the datasheet voltage-for-current ranges and the voltage
 * ranges queried for this physical channel and terminal configuration. It turns voltage bounds
 * into amps through the shunt value and stores the result once. The other properties read the
 * inherited Datasheet on each access and map driver values through converters.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Current;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class CurrentChannel : Channel
    {
        private readonly IEnumerable<IRange> supportedRanges;

        public CurrentChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = TerminalConfiguration.Default)
            : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
            // The cast throws InvalidCastException unless the caller passes current sensor
            // parameters; only the voltage fallback below reads ShuntValue.
            var currentSensorParameters = (NationalInstruments.InstrumentFramework.AnalogInput.Current.SensorParameters)sensorParameters;

            var ranges = Datasheet.CurrentRanges;
            if (!ranges.Any())
            {
                ranges = Datasheet.VoltageRangesForCurrentRanges;
                if (!ranges.Any())
                {
                    ranges = GetVoltageRanges(PhysicalChannelName, TerminalConfiguration).ToArray();
                }

                // Voltage bounds become current bounds by Ohm's law, I = V / R: a 5 V range with a
                // 250 Ω shunt gives 0.02 A. Select is deferred, so the division runs when ToArray
                // materializes it below.
                ranges = ranges.Select(range => range / currentSensorParameters.ShuntValue);
            }

            // The ranges are tagged with amps regardless of the units carried in the sensor
            // parameters.
            this.supportedRanges = DAQmxUtility.CreateDoubleRanges(ranges.ToArray(), Units.Amps.CreateMetricUnits());
        }

        public IEnumerable<ShuntLocation> SupportedShuntResistorLocations
        {
            get
            {
                var supportedLocations = Datasheet.SupportedShuntResistorLocations;
                // The datasheet's driver values are mapped to framework shunt locations on every
                // read.
                return ShuntLocationConverter.ConvertAndFilterValuesFromDriver(supportedLocations);
            }
        }

        public double DefaultShuntValue => Datasheet.DefaultShuntValue;

        public override IEnumerable<IRange> SupportedRanges => this.supportedRanges;

        public override IEnumerable<NationalInstruments.InstrumentFramework.Units> SupportedUnits
        {
            get
            {
                var supportedUnits = Datasheet.SupportedCurrentUnits;
                return CurrentUnits1Converter.ConvertAndFilterValuesFromDriver(supportedUnits);
            }
        }

        public override Units DefaultUnit
        {
            get
            {
                var driverUnits = Datasheet.DefaultCurrentUnit;
                return CurrentUnits1Converter.ConvertValueFromDriver(driverUnits);
            }
        }
    }
}
