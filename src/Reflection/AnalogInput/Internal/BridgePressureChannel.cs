/*
 * Describes a load-cell bridge channel reporting pressure. It builds its ranges the same way as
 * the force channel, fixed at construction from ratiometric sensitivity and sensor units, and
 * takes its units from the datasheet's bridge pressure lists.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using PressureUnits = NationalInstruments.DAQmx.Api.Internal.PressureUnits;
using SensorParameters = NationalInstruments.InstrumentFramework.AnalogInput.Bridge.LoadCell.SensorParameters;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class BridgePressureChannel : BridgeChannel
    {
        /// <summary>
        /// Filled once in the constructor and never recomputed, so the ranges reflect the sensor
        /// parameters as they were at construction.
        /// </summary>
        private readonly IEnumerable<IRange> supportedRanges;

        public BridgePressureChannel(IDeviceManager deviceManager, string physicalChannelName, InstrumentFramework.AnalogInput.ISensorParameters sensorParameters, IDAQmxDeviceInformation deviceInfo = null, InstrumentFramework.AnalogInput.TerminalConfiguration terminalConfiguration = InstrumentFramework.AnalogInput.TerminalConfiguration.Undefined) : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
            var loadCellParameters = (SensorParameters) sensorParameters;
            // Dividing 1000 by the sensitivity gives the multiplier applied to every bridge range;
            // for example, a sensitivity of 4 gives 250. A sensitivity of 0 produces an infinite
            // multiplier.
            var scalingFactor = 1000.0 / loadCellParameters.RatiometricSensitivity;//we need to convert milivolts to voltage

            // The argument must be a LoadCell.SensorParameters, or the cast above throws
            // InvalidCastException.
            supportedRanges = GetBridgeRanges(scalingFactor, loadCellParameters, UnitsFactory.CreateMetricUnits(sensorParameters.Units));
        }

        public override IEnumerable<Units> SupportedUnits
        {
            get
            {
                var values = Datasheet.SupportedBridgePressureUnits;
                return PressureUnitsConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }

        public override Units DefaultUnit
        {
            get
            {
                var value = Datasheet.DefaultBridgePressureUnit;
                return PressureUnitsConverter.ConvertValueFromDriver(value);
            }
        }

        public override IEnumerable<IRange> SupportedRanges
        {
            get { return supportedRanges; }
        }
    }
}
