/*
 * Reports counter input device capabilities read from a counter input datasheet chosen by hardware
 * identifier. Most properties return datasheet values unchanged, including driver-level types such
 * as the measurement types, the frequency method and the encoder decoding type. Only the counter
 * types are translated to framework measurement types, and physical channel names pass through the
 * base class's FormatChannels.
 */
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.InstrumentFramework.CounterInput;
using NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput.Internal
{
    internal sealed class Device : DAQmxDevice<ICounterInputDatasheet>, ICounterInputDevice
    {
        public Device(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
            : base(deviceManager, physicalChannelName, deviceInfo)
        {
        }

        /// <summary>
        /// A translated view of the same datasheet list that SupportedMeasurementTypes returns raw;
        /// DriverOperations.ConvertAndFilterDriverMeasurementTypes decides which driver measurement
        /// types appear.
        /// </summary>
        public IEnumerable<MeasurementType> SupportedCounterTypes
        {
            get { return DriverOperations.ConvertAndFilterDriverMeasurementTypes(Datasheet.SupportedMeasurementTypes); }
        }

        /// <summary>
        /// Raw driver CIMeasurementType values straight from the datasheet, without the translation
        /// applied above.
        /// </summary>
        public IEnumerable<CIMeasurementType> SupportedMeasurementTypes
        {
            get { return Datasheet.SupportedMeasurementTypes; }
        }

        public bool SupportsMultipleCounters
        {
            get { return Datasheet.SupportsMultipleCounters; }
        }

        public CounterFrequencyMethod FrequencyMeasurementMethod
        {
            get { return Datasheet.FrequencyMeasurementMethod; }
        }

        /// <summary>
        /// Returned as the datasheet lists the values; no ordering or element count is checked
        /// here.
        /// </summary>
        public IEnumerable<double> FrequencyRange
        {
            get { return Datasheet.FrequencyRange; }
        }

        /// <summary>
        /// Angular and linear pulse ratios are separate datasheet defaults, and the caller picks
        /// the one that matches its measurement.
        /// </summary>
        public double DefaultPulseRatioForAngularMeasurement
        {
            get { return Datasheet.AngularDefaultPulseRatio; }
        }

        public double DefaultPulseRatioForLinearMeasurement
        {
            get { return Datasheet.LinearDefaultPulseRatio; }
        }

        public EncoderType2 DefaultDecodingTypeForEncoderMeasurement
        {
            get { return Datasheet.EncoderDefaultDecodingType; }
        }

        /// <summary>
        /// The eight default limits below cover position and velocity, each in angular and linear
        /// form, as a maximum and a minimum. Each is read directly from the datasheet, with no
        /// check that a minimum lies below its maximum.
        /// </summary>
        public double DefaultMaximumValueForAngularPositionMeasurement
        {
            get { return Datasheet.AngularPositionDefaultMaximumValue; }
        }

        public double DefaultMaximumValueForLinearPositionMeasurement
        {
            get { return Datasheet.LinearPositionDefaultMaximumValue; }
        }

        public double DefaultMaximumValueForAngularVelocityMeasurement
        {
            get { return Datasheet.AngularVelocityDefaultMaximumValue; }
        }

        public double DefaultMaximumValueForLinearVelocityMeasurement
        {
            get { return Datasheet.LinearVelocityDefaultMaximumValue; }
        }

        public double DefaultMinimumValueForAngularPositionMeasurement
        {
            get { return Datasheet.AngularPositionDefaultMinimumValue; }
        }

        public double DefaultMinimumValueForLinearPositionMeasurement
        {
            get { return Datasheet.LinearPositionDefaultMinimumValue; }
        }

        public double DefaultMinimumValueForAngularVelocityMeasurement
        {
            get { return Datasheet.AngularVelocityDefaultMinimumValue; }
        }

        public double DefaultMinimumValueForLinearVelocityMeasurement
        {
            get { return Datasheet.LinearVelocityDefaultMinimumValue; }
        }

        public IEnumerable<string> PhysicalChannels
        {
            get { return FormatChannels(Datasheet.PhysicalChannels); }
        }
        
        /// <summary>
        /// MaximumSize and MaximumTimebase are returned as stored, as unsigned and signed integers
        /// respectively.
        /// </summary>
        public uint MaximumSize
        {
            get { return Datasheet.MaximumSize; }
        }

        public int MaximumTimebase
        {
            get { return Datasheet.MaximumTimebase; }
        }

        protected override ICounterInputDatasheet CreateDatasheet(HardwareIdentifier identifier)
        {
            return DatasheetFactory.CreateCounterInputDatasheet(identifier);
        }
    }
}
