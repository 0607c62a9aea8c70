/*
 * Builds an eddy current proximity probe channel's distance ranges. It divides the voltage ranges
 * queried for this physical channel and terminal configuration by the probe sensitivity, then
 * converts the results from the datasheet's default proximity unit to the units in the sensor
 * parameters. The ranges are computed once in the constructor. Unit and sensitivity-unit lists and
 * defaults are read from the datasheet's proximity probe entries through converters on each
 * access.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.EddyCurrentProximityProbe;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class EddyCurrentProximityProbeChannel : Channel
    {
        private readonly IEnumerable<IRange> supportedRanges;

        public EddyCurrentProximityProbeChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = TerminalConfiguration.Default)
            : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
            // The cast throws InvalidCastException unless proximity probe parameters are passed.
            var proximityProbeParameters = (NationalInstruments.InstrumentFramework.AnalogInput.EddyCurrentProximityProbe.SensorParameters)sensorParameters;
            // Materialized once so its Length can size the result array.
            var ranges = GetVoltageRanges(PhysicalChannelName, TerminalConfiguration).ToArray();

            var displacementRanges = new double[ranges.Length];
            for (int i = 0; i < ranges.Length; i++)
            {
                // Dividing voltage by sensitivity gives distance: a 10 V bound with a sensitivity
                // of 200 yields 0.05.
                displacementRanges[i] = ranges[i] / proximityProbeParameters.Sensitivity;
            }

            // DefaultUnit is read during construction, and ConvertDistanceUnits is supplied to
            // move the bounds from it into sensorParameters.Units.
            this.supportedRanges = DAQmxUtility.CreateDoubleRanges(
                displacementRanges, DefaultUnit, sensorParameters.Units, UnitConverterUtility.ConvertDistanceUnits);
        }

        public override IEnumerable<IRange> SupportedRanges => this.supportedRanges;

        public override IEnumerable<NationalInstruments.InstrumentFramework.Units> SupportedUnits
        {
            get
            {
                var supportedUnits = Datasheet.SupportedProximityProbeUnits;
                return ProximityProbeUnitsConverter.ConvertAndFilterValuesFromDriver(supportedUnits);
            }
        }

        public override NationalInstruments.InstrumentFramework.Units DefaultUnit
        {
            get
            {
                var driverUnits = Datasheet.DefaultProximityProbeUnit;
                return ProximityProbeUnitsConverter.ConvertValueFromDriver(driverUnits);
            }
        }

        public IEnumerable<NationalInstruments.InstrumentFramework.Units> SupportedSensitivityUnits
        {
            get
            {
                var supportedSensitivityUnits = Datasheet.SupportedProximityProbeSensitvityUnits;
                // Sensitivity units go through their own converter, separate from the measurement
                // units above.
                return ProximityProbeSensitivityUnitsConverter.ConvertAndFilterValuesFromDriver(supportedSensitivityUnits);
            }
        }

        public NationalInstruments.InstrumentFramework.Units DefaultSensitivityUnit
        {
            get
            {
                var driverSensitivityUnits = Datasheet.DefaultProximityProbeSensitivityUnit;
                return ProximityProbeSensitivityUnitsConverter.ConvertValueFromDriver(driverSensitivityUnits);
            }
        }
    }
}
