/*
 * Describes a custom voltage-with-excitation bridge channel. Its ranges are computed once in the
 * constructor from the custom sensor parameters, and its unit list and default unit come from the
 * datasheet's voltage-unit entries through VoltageUnits1Converter on each access.
 */
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Bridge.Custom;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class CustomVoltageWithExcitationChannel : BridgeChannel
    {
        private readonly IEnumerable<IRange> supportedRanges;

        public CustomVoltageWithExcitationChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = TerminalConfiguration.Default)
            : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
            // The cast throws InvalidCastException if the parameters belong to another sensor
            // type.
            NationalInstruments.InstrumentFramework.AnalogInput.Bridge.Custom.SensorParameters customSensorParameters = (NationalInstruments.InstrumentFramework.AnalogInput.Bridge.Custom.SensorParameters)sensorParameters;
            // When scaling uses excitation, 1.0 is passed in place of the configured voltage. So
            // with 2.5 V excitation, GetBridgeRanges receives 2.5 when the flag is off and 1.0
            // when it is on.
            double excitationValue = customSensorParameters.UseExcitationForScaling ? 1.0 : customSensorParameters.ExcitationVoltage;
            // The range units follow the Units in the sensor parameters, converted to metric
            // units; the result is stored in supportedRanges for SupportedRanges to return.
            this.supportedRanges = GetBridgeRanges(excitationValue, customSensorParameters, sensorParameters.Units.CreateMetricUnits());
        }

        public override IEnumerable<IRange> SupportedRanges => this.supportedRanges;

        public override IEnumerable<NationalInstruments.InstrumentFramework.Units> SupportedUnits
        {
            get
            {
                // The units come from the datasheet's voltage-unit lists, not from bridge-specific
                // ones, and are re-read on each access.
                var supportedUnits = Datasheet.SupportedVoltageUnits;
                return VoltageUnits1Converter.ConvertAndFilterValuesFromDriver(supportedUnits);
            }
        }

        public override NationalInstruments.InstrumentFramework.Units DefaultUnit
        {
            get
            {
                var driverUnits = Datasheet.DefaultVoltageUnit;
                return VoltageUnits1Converter.ConvertValueFromDriver(driverUnits);
            }
        }
    }
}
