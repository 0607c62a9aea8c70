using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.DAQmx;
using NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    /// <summary>
    /// Represents a channel that will use DAQmx Reflection Tasks and
    /// uses a Acceleration 4 Wire sensor
    /// </summary>
    /// <seealso cref="Channel" />
    [InstrumentFrameworkPackageReference]
    internal sealed class AccelerationFourWireChannel : Channel
    {
        /// <summary>
        /// The acceleration based sensor parameters associated with the channel
        /// </summary>
        readonly NationalInstruments.InstrumentFramework.AnalogInput.AccelerationFourWire.SensorParameters accelerationFourWireParameters;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccelerationFourWireChannel"/> class.
        /// </summary>
        /// <param name="deviceManager">The device manager that creates the new device.</param>
        /// <param name="physicalChannelName">The physical channel name you want to use to construct the new device. If you are using a Soft HC, you must have the full resource string including address.</param>
        /// <param name="sensorParameters">The sensor that is attached to the channel.</param>
        /// <param name="deviceInfo">The optional parameter that caches presence and device operation properties for the device</param>
        /// <param name="terminalConfiguration">The channel's terminal configuration.</param>
        public AccelerationFourWireChannel( 
            IDeviceManager deviceManager, 
            String physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = TerminalConfiguration.Default) :
            base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
            // The direct cast throws InvalidCastException when the parameters are not four-wire
            // acceleration parameters.
            accelerationFourWireParameters = (NationalInstruments.InstrumentFramework.AnalogInput.AccelerationFourWire.SensorParameters)sensorParameters;
        }

        /// <summary>
        /// Gets the supported units corresponding to the <see cref="IAnalogInputChannel" />.
        /// </summary>
        /// <value>
        /// The supported acceleration units.
        /// </value>
        /// <remarks>
        /// All channels of a given physical channel type must support the same units.
        /// </remarks>
        public override IEnumerable<Units> SupportedUnits
        {
            get
            {
                var supportedUnits = Datasheet.SupportedAccelerometerUnits;
                return AccelerometerUnitsConverter.ConvertAndFilterValuesFromDriver(supportedUnits);
            }
        }

        /// <summary>
        /// Gets the default units corresponding to the <see cref="IAnalogInputChannel" />.
        /// </summary>
        /// <value>
        /// The default acceleration unit.
        /// </value>
        /// <remarks>
        /// All channels of a given physical channel type must have the same default unit.
        /// </remarks>
        public override Units DefaultUnit
        {
            get
            {
                var driverDefaultUnit = Datasheet.DefaultAccelerometerUnit;
                return AccelerometerUnitsConverter.ConvertValueFromDriver(driverDefaultUnit);
            }
        }

        /// <summary>
        /// Gets the supported excitation sources corresponding to this channel
        /// </summary>
        /// <value>
        /// The supported excitation sources corresponding to this channel.
        /// </value>
        public IEnumerable<ExcitationSource> SupportedExcitationSources => SupportedVoltageExcitationSources;

        /// <summary>
        /// Gets the supported excitation values corresponding to this channel.
        /// </summary>
        /// <value>
        /// The supported excitation values corresponding to this channel
        /// </value>
        public IEnumerable<double> SupportedExcitationValues => Datasheet.SupportedInternalVoltageExcitationValues;

        /// <summary>
        /// Gets the units corresponding to the acceleration's sensitivity.
        /// </summary>
        /// <value>
        /// The supported sensitivity units units.
        /// </value>
        public IEnumerable<Units> SupportedSensitivityUnits
        {
            get
            {
                // Sensitivity units are filtered the same way as measurement units, which means
                // driver values with no framework equivalent are dropped.
                var driverSensitivityUnits = Datasheet.SupportedAccelerometerSensitivityUnits;
                return AccelerometerSensitivityUnitsConverter.ConvertAndFilterValuesFromDriver(driverSensitivityUnits);
            }
        }

        /// <summary>
        /// Gets the units corresponding to the acceleration's sensitivity.
        /// </summary>
        /// <value>
        /// The supported sensitivity units units.
        /// </value>
        public Units DefaultSensitivityUnit
        {
            get
            {
                var driverDefaultUnit = Datasheet.DefaultAccelerometerSensitivityUnit;
                return AccelerometerSensitivityUnitsConverter.ConvertValueFromDriver(driverDefaultUnit);
            }
        }

        /// <summary>
        /// Gets the supported source signal ranges corresponding to the specified physical channel, can
        /// be used to set the <see cref="IRangeableChannel{T}.Range" />.
        /// </summary>
        /// <value>
        /// The supported ranges.
        /// </value>
        public override IEnumerable<IRange> SupportedRanges
        {
            get
            {
                double sensitivity = accelerationFourWireParameters.Sensitivity;
                Units sensitivityUnits = accelerationFourWireParameters.SensitivityUnits;
                Units desiredRangeUnits = accelerationFourWireParameters.Units;
                /* To get the correct scale we want our sensitivity in volts per desired acceleration unit 
                 * Need to remove the sensitivity units and convert to the desired units of the range. */
                double correctedSensitivity = UnitConverterUtility.ConvertAccelerationUnits(desiredRangeUnits, sensitivityUnits, sensitivity);

                var driverRanges = Datasheet.VoltageRanges.ToArray() ;
                // The factor of 1000 assumes the sensitivity is expressed per millivolt while the
                // driver ranges are in volts. For example, a 10 V limit with a sensitivity of 100
                // gives 10 × 1000 / 100 = 100 units. A sensitivity of zero makes the factor
                // infinite.
                double driverRangeScalingFactor = (1000 / correctedSensitivity);

                // Scaling is multiplicative here, whereas charge channels divide. Both produce
                // limits in desiredRangeUnits, which are wrapped as metric units.
                return DAQmxUtility.CreateDoubleRanges(driverRanges.Select(range => range * driverRangeScalingFactor).ToArray(), UnitsFactory.CreateMetricUnits(desiredRangeUnits));
            }
        }
    }
}
