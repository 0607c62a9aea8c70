using NationalInstruments.DAQmx.Api;
using NationalInstruments.InstrumentFramework.AnalogInput;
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
    /// uses a Accelerometer based sensor
    /// </summary>
    /// <seealso cref="IepeChannel" />
    [InstrumentFrameworkPackageReference]
    internal sealed class AccelerometerChannel : IepeChannel
    {
        /// <summary>
        /// The supported ranges
        /// </summary>
        readonly IEnumerable<IRange> supportedRanges;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccelerometerChannel"/> class.
        /// </summary>
        /// <param name="deviceManager">The device manager that creates the new device.</param>
        /// <param name="physicalChannelName">The physical channel name you want to use to construct the new device. If you are using a Soft HC, you must have the full resource string including address.</param>
        /// <param name="sensorParameters">The sensor that is attached to the channel.</param>
        /// <param name="deviceInfo">The optional parameter that caches presence and device operation properties for the device</param>
        /// <param name="terminalConfiguration">The channel's terminal configuration.</param>
        public AccelerometerChannel(IDeviceManager deviceManager, 
            String physicalChannelName, 
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = TerminalConfiguration.Default) :
            base(deviceManager, physicalChannelName, sensorParameters, deviceInfo, terminalConfiguration, sensorParameters.Units)
        {
            // This direct cast throws if the parameters are not accelerometer parameters. Note
            // that the base constructor has already run by this point, using
            // sensorParameters.Units.
            var accelerometerParameters = (NationalInstruments.InstrumentFramework.AnalogInput.Iepe.Accelerometer.SensorParameters)sensorParameters;
            // The ranges are computed once, at construction, so later changes to sensitivity or
            // units are not reflected. The 1000 scale factor matches the four-wire channel's
            // per-millivolt convention, and the sensitivity unit used is the datasheet default.
            supportedRanges = GetIepeRanges(accelerometerParameters, accelerometerParameters.Units, DefaultSensitivityUnit, 1000);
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
        /// Gets the units corresponding to the acceleration's sensitivity.
        /// </summary>
        /// <value>
        /// The supported sensitivity units units.
        /// </value>
        public IEnumerable<Units> SupportedSensitivityUnits
        {
            get
            {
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
        /// be used to set the <see cref="IRangeableChannel{T}.Range"/>.
        /// </summary>
        /// <value>
        /// The supported ranges.
        /// </value>
        public override IEnumerable<IRange> SupportedRanges => supportedRanges;

        /// <summary>
        /// Converts a set of ranges to new units, if specified
        /// </summary>
        /// <param name="toUnits">conversion units.</param>
        /// <param name="ranges">The ranges.</param>
        /// <returns>The converted ranges</returns>
        protected override double[] ConvertRanges(ref Units toUnits, double[] ranges)
        {
            // Ranges are treated as being in the channel's DefaultUnit. The converter may rewrite
            // toUnits, and the caller receives that change through the ref parameter.
            return
                DAQmxUtility.ConvertRanges(ranges,
                    DefaultUnit, ref toUnits, UnitConverterUtility.ConvertAccelerationUnits);
        }

        /// <summary>
        /// Converts the sensitivity from a given unit type to the desired unit of the channel
        /// </summary>
        /// <param name="sensitivityUnits">The sensitivity units.</param>
        /// <param name="units">The units.</param>
        /// <param name="sensitivity">The sensitivity.</param>
        /// <returns>The converted sensitivity</returns>
        protected override double ConvertSensitivity(Units sensitivityUnits, Units units, double sensitivity)
        {
            // The argument order is swapped relative to this method's parameters: the target units
            // come first, then the source sensitivity units.
            return 
                UnitConverterUtility.ConvertAccelerationUnits(units, sensitivityUnits, sensitivity);
        }
    }
}
