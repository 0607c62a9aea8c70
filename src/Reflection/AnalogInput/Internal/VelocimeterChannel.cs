/*
 * Describes what a velocimeter channel on an IEPE input supports: velocity units and their
 * default, sensitivity units and their default, and the ranges. The ranges are built once in the
 * constructor by the base helper GetIepeRanges. The ConvertRanges and ConvertSensitivity overrides
 * supply velocity conversions for the base class.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Iepe;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using Velocimeter = NationalInstruments.InstrumentFramework.AnalogInput.Iepe.Velocimeter;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class VelocimeterChannel : IepeChannel
    {
        /// <summary>
        /// Passed to GetIepeRanges in the position where the microphone channel passes a range
        /// multiplier of 1000.0.
        /// </summary>
        private const double DefaultSensitivityConstant = 1.0;
        private readonly IEnumerable<IRange> supportedRanges;

        public VelocimeterChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = default(TerminalConfiguration))
            : base(deviceManager, physicalChannelName, sensorParameters, deviceInfo, terminalConfiguration, sensorParameters.Units)
        {
            // Throws InvalidCastException unless velocimeter sensor parameters are given.
            var velocimeterSensorParameters = (Velocimeter.SensorParameters) sensorParameters;

            // DefaultSensitivityUnit is read from the datasheet during construction.
            supportedRanges = GetIepeRanges(
                velocimeterSensorParameters,
                velocimeterSensorParameters.Units,
                DefaultSensitivityUnit,
                DefaultSensitivityConstant);
        }

        /// <summary>
        /// Gets the supported velocity units.
        /// </summary>
        public override IEnumerable<Units> SupportedUnits =>
            VelocimeterUnitsConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedVelocityUnits);

        /// <summary>
        /// Gets the default velocity unit.
        /// </summary>
        public override Units DefaultUnit =>
            VelocimeterUnitsConverter.ConvertValueFromDriver(Datasheet.DefaultVelocityUnit);

        /// <summary>
        /// Gets the supported sensitivity units.
        /// </summary>
        public IEnumerable<Units> SupportedSensitivityUnits =>
            VelocimeterSensitivityUnitsConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedVelocitySensitivityUnits);
        
        /// <summary>
        /// Gets the default sensitivity unit.
        /// </summary>
        public Units DefaultSensitivityUnit =>
            VelocimeterSensitivityUnitsConverter.ConvertValueFromDriver(Datasheet.DefaultVelocitySensitivityUnit);

        /// <summary>
        /// Gets the supported ranges for the channel.
        /// </summary>
        public override IEnumerable<IRange> SupportedRanges => supportedRanges;

        protected override double[] ConvertRanges(ref Units toUnits, double[] ranges)
        {
            // Converts the ranges from DefaultUnit into toUnits with the velocity converter.
            // Because toUnits is passed by reference, DAQmxUtility.ConvertRanges can hand a
            // different target unit back to the caller.
            return DAQmxUtility.ConvertRanges(ranges, DefaultUnit, ref toUnits, UnitConverterUtility.ConvertVelocityUnits);
        }

        /// <summary>
        /// Passes units before sensitivityUnits to the velocity converter, which is the reverse of
        /// this method's parameter order.
        /// </summary>
        protected override double ConvertSensitivity(Units sensitivityUnits, Units units, double sensitivity) =>
            UnitConverterUtility.ConvertVelocityUnits(units, sensitivityUnits, sensitivity);
    }
}
