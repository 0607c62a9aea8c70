/*
 * Represents an RVDT displacement channel. Its ranges are fixed at construction by scaling the
 * datasheet displacement range with a factor built from the excitation voltage and ratiometric
 * sensitivity. Its unit list and default unit come from the datasheet's RVDT entries.
 */
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Displacement;
using NationalInstruments.DAQmx.Api.Internal;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using System.Collections.Generic;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class DisplacementRvdtChannel : DisplacementChannel
    {
        private readonly IEnumerable<IRange> supportedRanges;

        public DisplacementRvdtChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = TerminalConfiguration.Default)
            : base(deviceManager, physicalChannelName, deviceInfo, terminalConfiguration)
        {
            // The cast throws InvalidCastException for parameters of any other sensor type.
            NationalInstruments.InstrumentFramework.AnalogInput.Displacement.SensorParameters displacementParameters = (NationalInstruments.InstrumentFramework.AnalogInput.Displacement.SensorParameters)sensorParameters;
            // With a numerator of 1000, 3 V excitation and a sensitivity of 2 give 1000 / 6 ≈
            // 166.67, so a datasheet bound of 0.5 becomes about 83.33. The LVDT channel uses 1, so
            // the same inputs give results 1000 times larger here.
            double scalingFactor = 1000 / (displacementParameters.ExcitationVoltage * displacementParameters.RatiometricSensitivity);
            // The ranges are stored once and labelled with the sensor parameters' Units, converted
            // to metric units.
            this.supportedRanges = GetDisplacementRanges(scalingFactor, sensorParameters.Units.CreateMetricUnits());
        }

        public override IEnumerable<NationalInstruments.InstrumentFramework.Units> SupportedUnits
        {
            get
            {
                // Uses the RVDT-specific unit list, re-read from the datasheet on each access.
                var supportedUnits = Datasheet.SupportedRvdtUnits;
                return RvdtUnitsConverter.ConvertAndFilterValuesFromDriver(supportedUnits);
            }
        }

        public override NationalInstruments.InstrumentFramework.Units DefaultUnit
        {
            get
            {
                var driverUnit = Datasheet.DefaultRvdtUnit;
                return RvdtUnitsConverter.ConvertValueFromDriver(driverUnit);
            }
        }

        public override IEnumerable<IRange> SupportedRanges => this.supportedRanges;
    }
}
