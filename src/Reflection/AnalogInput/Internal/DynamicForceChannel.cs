/*
 * Represents an IEPE dynamic force channel. The constructor has the IepeChannel base compute
 * ranges from the sensor sensitivity, using the datasheet's default force sensitivity unit as the
 * reference, and stores them. The two overrides supply force-unit conversion to that base
 * computation: one converts range bounds from DefaultUnit to the requested unit, and the other
 * converts sensitivity between sensitivity units. Unit lists and defaults are read from the
 * datasheet's dynamic force entries on each access.
 */
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Iepe.DynamicForce;
using NationalInstruments.DAQmx.Api.Internal;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using System.Collections.Generic;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class DynamicForceChannel : IepeChannel
    {
        private readonly IEnumerable<IRange> supportedRanges;

        public DynamicForceChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = TerminalConfiguration.Default)
            : base(deviceManager, physicalChannelName, sensorParameters, deviceInfo, terminalConfiguration, sensorParameters.Units)
        {
            // The cast throws InvalidCastException if the parameters are not dynamic force
            // parameters.
            NationalInstruments.InstrumentFramework.AnalogInput.Iepe.DynamicForce.SensorParameters dynamicForceParameters = (NationalInstruments.InstrumentFramework.AnalogInput.Iepe.DynamicForce.SensorParameters)sensorParameters;
            // DefaultSensitivityUnit and the ConvertRanges and ConvertSensitivity overrides are
            // all used inside this call. As a result, they read Datasheet before this constructor
            // finishes.
            this.supportedRanges = GetIepeRanges(dynamicForceParameters, dynamicForceParameters.Units, DefaultSensitivityUnit);
        }

        public override IEnumerable<NationalInstruments.InstrumentFramework.Units> SupportedUnits
        {
            get
            {
                var supportedUnits = Datasheet.SupportedDynamicForceUnits;
                return ForceUnits1Converter.ConvertAndFilterValuesFromDriver(supportedUnits);
            }
        }

        public override NationalInstruments.InstrumentFramework.Units DefaultUnit
        {
            get
            {
                var driverUnits = Datasheet.DefaultDynamicForceUnit;
                return ForceUnits1Converter.ConvertValueFromDriver(driverUnits);
            }
        }

        public IEnumerable<NationalInstruments.InstrumentFramework.Units> SupportedSensitivityUnits
        {
            get
            {
                var supportedSensitivityUnits = Datasheet.SupportedDynamicForceSensitivityUnits;
                // Sensitivity units are mapped through their own converter, separate from the
                // measurement units above.
                return ForceIepeSensorSensitivityUnitsConverter.ConvertAndFilterValuesFromDriver(supportedSensitivityUnits);
            }
        }

        public NationalInstruments.InstrumentFramework.Units DefaultSensitivityUnit
        {
            get
            {
                var driverSensitivityUnits = Datasheet.DefaultDynamicForceSensitivityUnit;
                return ForceIepeSensorSensitivityUnitsConverter.ConvertValueFromDriver(driverSensitivityUnits);
            }
        }


        public override IEnumerable<IRange> SupportedRanges => this.supportedRanges;

        protected override double[] ConvertRanges(ref NationalInstruments.InstrumentFramework.Units toUnits, double[] ranges)
        {
            // Bounds are converted from DefaultUnit to the requested unit with ConvertForceUnits.
            // Because toUnits is passed by ref, the helper can change it, and GetIepeRanges labels
            // the ranges with whatever unit comes back.
            return DAQmxUtility.ConvertRanges(ranges, DefaultUnit, ref toUnits, UnitConverterUtility.ConvertForceUnits);
        }

        protected override double ConvertSensitivity(NationalInstruments.InstrumentFramework.Units sensitivityUnits, NationalInstruments.InstrumentFramework.Units units, double sensitivity)
        {
            // GetIepeRanges passes the sensor's units as sensitivityUnits and the datasheet
            // default as units. They reach ConvertForceUnits in the order units, sensitivityUnits,
            // value.
            return UnitConverterUtility.ConvertForceUnits(units, sensitivityUnits, sensitivity);
        }
    }
}
