/*
 * Describes what a microphone channel on an IEPE input supports: sound pressure units and their
 * default, sensitivity units and their default, and the measurement ranges. The ranges are
 * computed once in the constructor by the base helper GetIepeRanges from the microphone sensor
 * parameters and the default sensitivity unit, then returned unchanged by SupportedRanges. The
 * unit lists are read from the device datasheet and passed through converters that map driver
 * values to framework units.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Iepe;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using Microphone = NationalInstruments.InstrumentFramework.AnalogInput.Iepe.Microphone;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class MicrophoneChannel : IepeChannel
    {
        private readonly IEnumerable<IRange> supportedRanges;

        public MicrophoneChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = default(TerminalConfiguration))
            : base(deviceManager, physicalChannelName, sensorParameters, deviceInfo, terminalConfiguration, sensorParameters.Units)
        {
            // The cast throws InvalidCastException if parameters of another sensor type are
            // passed, so this channel must be built with microphone sensor parameters.
            var microphoneSensorParameters = (Microphone.SensorParameters) sensorParameters;

            // DefaultSensitivityUnit is read from the datasheet here, during construction, so the
            // datasheet must be reachable once the base constructor returns. The multiplier passed
            // is 1000.0, where the velocimeter channel passes 1.0 in the same position.
            supportedRanges = GetIepeRanges(
                microphoneSensorParameters,
                microphoneSensorParameters.Units,
                DefaultSensitivityUnit,
                rangeUnitsMultiplier: 1000.0);
        }

        /// <summary>
        /// Gets the supported units for the channel.
        /// </summary>
        public override IEnumerable<Units> SupportedUnits =>
            MicrophoneUnitsConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedSoundPressureUnits);

        /// <summary>
        /// Gets the default unit for the channel.
        /// </summary>
        public override Units DefaultUnit => MicrophoneUnitsConverter.ConvertValueFromDriver(Datasheet.DefaultSoundPressureUnit);

        /// <summary>
        /// Gets the supported sensitivity units.
        /// </summary>
        public IEnumerable<Units> SupportedSensitivityUnits => 
            MicrophoneSensitivityUnitsConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedSoundPressureSensitivityUnits);

        /// <summary>
        /// Gets the default sensitivity unit.
        /// </summary>
        public Units DefaultSensitivityUnit => 
            MicrophoneSensitivityUnitsConverter.ConvertValueFromDriver(Datasheet.DefaultSoundPressureSensitivityUnit);

        /// <summary>
        /// Gets the supported ranges for the channel.
        /// </summary>
        public override IEnumerable<IRange> SupportedRanges => supportedRanges;

        protected override double[] ConvertRanges(ref Units toUnits, double[] ranges)
        {
            // Ranges are returned as given and toUnits is left untouched, unlike the velocimeter
            // channel, which converts from its default unit.
            return ranges; //no conversion needed
        }

        /// <summary>
        /// Passes units before sensitivityUnits to the pressure converter, which is the reverse of
        /// this method's parameter order.
        /// </summary>
        protected override double ConvertSensitivity(Units sensitivityUnits, Units units, double sensitivity) =>
            UnitConverterUtility.ConvertPressureUnits(units, sensitivityUnits, sensitivity);
    }
}
