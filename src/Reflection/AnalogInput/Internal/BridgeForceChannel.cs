/*
 * Describes a bridge channel that measures force through a load cell. Its ranges are computed once
 * in the constructor from the sensor's ratiometric sensitivity and units, while its units come
 * from the datasheet's bridge force lists.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using ForceUnits = NationalInstruments.DAQmx.Api.Internal.ForceUnits;
using SensorParameters = NationalInstruments.InstrumentFramework.AnalogInput.Bridge.LoadCell.SensorParameters;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class BridgeForceChannel : BridgeChannel
    {
        /// <summary>
        /// Computed only in the constructor and then returned as is, so later changes to the sensor
        /// parameters object do not alter these ranges.
        /// </summary>
        private readonly IEnumerable<IRange> supportedRanges;

        public BridgeForceChannel(IDeviceManager deviceManager, string physicalChannelName, InstrumentFramework.AnalogInput.ISensorParameters sensorParameters, IDAQmxDeviceInformation deviceInfo = null, InstrumentFramework.AnalogInput.TerminalConfiguration terminalConfiguration = InstrumentFramework.AnalogInput.TerminalConfiguration.Undefined) : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
            var loadCellParameters = (SensorParameters) sensorParameters;
            // With a RatiometricSensitivity of 2, the factor is 1000 / 2 = 500, so a bridge value
            // of 0.004 becomes a range value of 2. A sensitivity of 0 gives an infinite factor.
            var scalingFactor = 1000.0 / loadCellParameters.RatiometricSensitivity;//we need to convert milivolts to voltage

            // The cast to LoadCell.SensorParameters throws InvalidCastException for other sensor
            // parameter types.
            supportedRanges = GetBridgeRanges(scalingFactor, loadCellParameters, UnitsFactory.CreateMetricUnits(sensorParameters.Units));
        }

        public override IEnumerable<Units> SupportedUnits
        {
            get
            {
                var values = Datasheet.SupportedBridgeForceUnits;
                return ForceUnitsConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }

        public override Units DefaultUnit
        {
            get
            {
                var value = Datasheet.DefaultBridgeForceUnit;
                return ForceUnitsConverter.ConvertValueFromDriver(value);
            }
        }

        public override IEnumerable<IRange> SupportedRanges
        {
            get { return supportedRanges; }
        }
    }
}
