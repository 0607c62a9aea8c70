/*
 * Represents an LVDT displacement channel. Its ranges are fixed at construction by scaling the
 * datasheet displacement range with the excitation voltage and ratiometric sensitivity. Its unit
 * list and default unit come from the datasheet's LVDT entries.
 */
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Displacement;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class DisplacementLvdtChannel : DisplacementChannel
    {
        private readonly IEnumerable<IRange> supportedRanges;

        public DisplacementLvdtChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = TerminalConfiguration.Default)
            : base(deviceManager, physicalChannelName, deviceInfo, terminalConfiguration)
        {
            // The cast throws InvalidCastException for parameters of any other sensor type.
            NationalInstruments.InstrumentFramework.AnalogInput.Displacement.SensorParameters displacementParameters = (NationalInstruments.InstrumentFramework.AnalogInput.Displacement.SensorParameters)sensorParameters;
            // The factor is the reciprocal of excitation times sensitivity: 2 V excitation and a
            // sensitivity of 50 give 1 / 100 = 0.01, so a datasheet bound of 10 becomes 0.1. The
            // RVDT channel uses 1000 as the numerator instead of 1.
            double scalingFactor = 1.0 / (displacementParameters.ExcitationVoltage * displacementParameters.RatiometricSensitivity);
            // The range units follow the Units in the sensor parameters, converted to metric
            // units, rather than DefaultUnit.
            this.supportedRanges = GetDisplacementRanges(scalingFactor, sensorParameters.Units.CreateMetricUnits());
        }

        public override IEnumerable<NationalInstruments.InstrumentFramework.Units> SupportedUnits
        {
            get
            {
                // Re-read from the datasheet and converted on each access.
                var supportedUnits = Datasheet.SupportedLvdtUnits;
                return LvdtUnitsConverter.ConvertAndFilterValuesFromDriver(supportedUnits);
            }
        }

        public override NationalInstruments.InstrumentFramework.Units DefaultUnit
        {
            get
            {
                var driverUnit = Datasheet.DefaultLvdtUnit;
                return LvdtUnitsConverter.ConvertValueFromDriver(driverUnit);
            }
        }

        public override IEnumerable<IRange> SupportedRanges => this.supportedRanges;
    }
}
