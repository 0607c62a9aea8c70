/*
 * Describes a load-cell bridge channel reporting torque. Its ranges are fixed at construction from
 * the sensor's ratiometric sensitivity and units through GetBridgeRanges, and its units come from
 * the datasheet's bridge torque lists.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using TorqueUnits = NationalInstruments.DAQmx.Api.Internal.TorqueUnits;
using SensorParameters = NationalInstruments.InstrumentFramework.AnalogInput.Bridge.LoadCell.SensorParameters;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class BridgeTorqueChannel : BridgeChannel
    {
        /// <summary>
        /// Assigned once in the constructor; the getter below returns this same sequence without
        /// recomputing it.
        /// </summary>
        private readonly IEnumerable<IRange> supportedRanges;

        public BridgeTorqueChannel(IDeviceManager deviceManager, string physicalChannelName, InstrumentFramework.AnalogInput.ISensorParameters sensorParameters, IDAQmxDeviceInformation deviceInfo = null, InstrumentFramework.AnalogInput.TerminalConfiguration terminalConfiguration = InstrumentFramework.AnalogInput.TerminalConfiguration.Undefined) : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
            var loadCellParameters = (SensorParameters) sensorParameters;
            // The multiplier is 1000 divided by the sensitivity; for example, a sensitivity of 1.5
            // gives about 666.7, so a bridge value of 0.003 becomes about 2. A sensitivity of 0
            // makes it infinite.
            var scalingFactor = 1000.0/ loadCellParameters.RatiometricSensitivity;//we need to convert milivolts to voltage

            // Passing sensor parameters that are not LoadCell.SensorParameters throws
            // InvalidCastException at the cast above.
            supportedRanges = GetBridgeRanges(scalingFactor, loadCellParameters, UnitsFactory.CreateMetricUnits(sensorParameters.Units));
        }

        public override IEnumerable<Units> SupportedUnits
        {
            get
            {
                var values = Datasheet.SupportedBridgeTorqueUnits;
                return TorqueUnitsConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }

        public override Units DefaultUnit
        {
            get
            {
                var value = Datasheet.DefaultBridgeTorqueUnit;
                return TorqueUnitsConverter.ConvertValueFromDriver(value);
            }
        }

        public override IEnumerable<IRange> SupportedRanges
        {
            get { return supportedRanges; }
        }
    }
}
