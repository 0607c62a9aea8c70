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
    /// uses a Acceleration Charge (IEPE) sensor
    /// </summary>
    /// <seealso cref="Channel" />
    [InstrumentFrameworkPackageReference]
    internal sealed class AccelerationChargeChannel : Channel
    {
        /// <summary>
        /// The acceleration based sensor parameters associated with the channel
        /// </summary>
        readonly NationalInstruments.InstrumentFramework.AnalogInput.AccelerationCharge.SensorParameters accelerationChargeParameters;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccelerationChargeChannel"/> class.
        /// </summary>
        /// <param name="deviceManager">The device manager that creates the new device.</param>
        /// <param name="physicalChannelName">The physical channel name you want to use to construct the new device. If you are using a Soft HC, you must have the full resource string including address.</param>
        /// <param name="sensorParameters">The sensor that is attached to the channel.</param>
        /// <param name="deviceInfo">The optional parameter that caches presence and device operation properties for the device</param>
        /// <param name="terminalConfiguration">The channel's terminal configuration.</param>
        public AccelerationChargeChannel(
            IDeviceManager deviceManager,
            String physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = TerminalConfiguration.Default) :
            base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
            // This is a direct cast, not "as", so passing parameters for any other sensor kind
            // throws InvalidCastException at construction instead of failing later when ranges are
            // read.
            accelerationChargeParameters = (NationalInstruments.InstrumentFramework.AnalogInput.AccelerationCharge.SensorParameters)sensorParameters;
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
                // Units come from the device datasheet, and the converter keeps only the driver
                // values this framework can represent, so the result may hold fewer entries than
                // the driver lists.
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
                var driverDefaultUnits = Datasheet.DefaultAccelerometerUnit;
                return AccelerometerUnitsConverter.ConvertValueFromDriver(driverDefaultUnits);
            }
        }

        /// <summary>
        /// Gets the supported source signal ranges corresponding to the specified physical channel, can
        /// be used to set the <see cref="IRangeableChannel{T}.Range"/>.
        /// </summary>
        /// <value>
        /// The supported ranges.
        /// </value>
        public override IEnumerable<IRange> SupportedRanges
        {
            get
            {
                // Sensitivity, its units and the range units are all read on every access, so the
                // ranges follow any later change to the sensor parameters rather than being fixed
                // at construction.
                double sensitivity = accelerationChargeParameters.Sensitivity;
                Units sensitivityUnits = accelerationChargeParameters.SensitivityUnits;
                Units desiredRangeUnits = accelerationChargeParameters.Units;
                // The sensitivity is rescaled into the range's acceleration unit so that charge
                // divided by it yields that unit directly.
                double correctedSensitivity = UnitConverterUtility.ConvertAccelerationUnits(desiredRangeUnits, sensitivityUnits, sensitivity);

                var driverRanges = Datasheet.ChargeRanges.ToArray();
                // Driver charge ranges are given in the datasheet's default charge unit and are
                // normalized to coulombs below. The coulomb variable is passed by ref, so the
                // converter may replace it.
                Units driverRangeUnits = ChargeUnitsConverter.ConvertValueFromDriver(Datasheet.DefaultChargeUnit);
                Units coulomb = Units.Coulombs;
                // Each charge limit in coulombs is divided by the corrected sensitivity. For
                // example, a 1e-9 C limit with a sensitivity of 1e-11 C per unit gives 100 units.
                // A zero sensitivity produces infinite limits instead of throwing.
                return
                    DAQmxUtility.CreateDoubleRanges(
                        DAQmxUtility
                            .ConvertRanges(driverRanges, driverRangeUnits, ref coulomb,
                                UnitConverterUtility.ConvertChargeUnits)
                            .Select(range => range / correctedSensitivity)
                            .ToArray(),
                        UnitsFactory.CreateMetricUnits(desiredRangeUnits));
            }
        }

        /// <summary>
        /// Gets the default coupling mode for the channel.
        /// </summary>
        /// <value>
        /// The default coupling mode.
        /// </value>
        public override Coupling DefaultCoupling
        {
            get
            {
                var modes = SupportedCouplings;
                // Falls back to DC when the device reports no charge couplings, so the default is
                // always defined, even on hardware without coupling options.
                return modes.Any() ? modes.First() : Coupling.DC;
            }
        }

        /// <summary>
        /// Gets the supported coupling modes for the channel. These will only work
        /// for charge based channels
        /// </summary>
        /// <value>
        /// The supported coupling modes.
        /// </value>
        public override IEnumerable<Coupling> SupportedCouplings
        {
            get
            {
                // These couplings come from the charge coupling list, not the general one, so they
                // reflect what the device allows for charge measurements.
                var couplings = Datasheet.SupportedChargeCouplings;
                return CouplingConverter.ConvertAndFilterValuesFromDriver(couplings);
            }
        }
    }
}
