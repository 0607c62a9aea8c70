/*
 * Abstract base for IEPE channels. It sets AC as the default coupling, exposes IEPE current
 * excitation choices and provides GetIepeRanges. Subclasses call GetIepeRanges from their
 * constructors and implement the two abstract hooks. GetIepeRanges uses the hooks to bring the
 * sensitivity into the default sensitivity unit and to convert the scaled ranges into the target
 * unit.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput.Iepe;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal abstract class IepeChannel : Channel, IExcitationChannel
    {
        protected abstract double[] ConvertRanges(ref Units toUnits, double[] ranges);
        protected abstract double ConvertSensitivity(Units sensitivityUnits, Units units, double sensitivity);

        public IepeChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo,
            TerminalConfiguration terminalConfiguration,
            Units units)
            : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
        }

        /// <summary>
        /// Overrides the base default so IEPE channels start AC-coupled.
        /// </summary>
        public override InstrumentFramework.AnalogInput.Coupling DefaultCoupling => InstrumentFramework.AnalogInput.Coupling.AC;

        public IEnumerable<InstrumentFramework.AnalogInput.ExcitationSource> SupportedExcitationSources => this.SupportedIepeCurrentExcitationSources;

        public IEnumerable<double> SupportedExcitationValues => this.SupportedInternalIepeCurrentExcitationValues;

        protected IEnumerable<IRange> GetIepeRanges(NationalInstruments.InstrumentFramework.AnalogInput.SensorParameters sensorParameters, Units units, Units defaultSensitivityUnits, double rangeUnitsMultiplier = 1000)
        {
            var iepeParameters = (NationalInstruments.InstrumentFramework.AnalogInput.Iepe.SensorParameters)sensorParameters;

            double convertedSensitivity = iepeParameters.Sensitivity;

            // Sensitivity is converted only when the sensor's units differ from the default;
            // otherwise the raw value is used.
            if (defaultSensitivityUnits != iepeParameters.SensitivityUnits)
            {
                convertedSensitivity = ConvertSensitivity(iepeParameters.SensitivityUnits, defaultSensitivityUnits, iepeParameters.Sensitivity);
            }

            // With the default multiplier of 1000 and a sensitivity of 100, the factor is 10, so a
            // 5 V datasheet range becomes 50 before unit conversion.
            double scalingFactor = rangeUnitsMultiplier / convertedSensitivity;

            // ToArray fixes the datasheet sequence, so Any and the Select below read the same
            // values.
            IEnumerable<double> ranges = Datasheet.IepeVoltageRanges.ToArray();
            if (!ranges.Any())
            {
                // If the iepe voltage ranges are not defined in the datasheet, default to the voltage ranges
                ranges = Datasheet.VoltageRanges;
            }
            double[] supportedRanges = ranges.Select(range => range * scalingFactor).ToArray();
            // ConvertRanges may replace units through the ref parameter, and the final ranges are
            // labelled with the unit it leaves there.
            supportedRanges = ConvertRanges(ref units, supportedRanges);
            return DAQmxUtility.CreateDoubleRanges(supportedRanges, units.CreateMetricUnits());
        }
    }
}
