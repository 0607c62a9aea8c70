/*
 * Describes an analog input channel that measures charge. It keeps the sensor parameters and
 * converts the datasheet's charge ranges from the default charge unit into the sensor's unit each
 * time SupportedRanges is read. Couplings come from the charge-specific datasheet list, and the
 * default is the first of them or DC.
 */
using System.Collections.Generic;
using System.Linq;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal sealed class ChargeChannel : Channel
    {
        /// <summary>
        /// Stored by reference and read on each SupportedRanges access, so the ranges follow the
        /// Units value the object holds at that moment.
        /// </summary>
        private readonly InstrumentFramework.AnalogInput.ISensorParameters sensorParameters;

        public ChargeChannel(IDeviceManager deviceManager, string physicalChannelName, InstrumentFramework.AnalogInput.ISensorParameters sensorParameters, IDAQmxDeviceInformation deviceInfo = null, InstrumentFramework.AnalogInput.TerminalConfiguration terminalConfiguration = InstrumentFramework.AnalogInput.TerminalConfiguration.Undefined) : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
            this.sensorParameters = sensorParameters;
        }

        public override IEnumerable<IRange> SupportedRanges
        {
            get
            {
                var ranges = Datasheet.ChargeRanges.ToArray();
                var targetUnit = sensorParameters.Units;

                // Converts from DefaultUnit into the sensor's unit. targetUnit is passed by ref,
                // so ConvertRanges may change it, and the unit handed to CreateMetricUnits is
                // whatever value it holds afterwards, keeping the labels consistent with the
                // converted numbers.
                ranges = ranges.ConvertRanges(DefaultUnit, ref targetUnit, UnitConverterUtility.ConvertChargeUnits);
                return ranges.CreateDoubleRanges(UnitsFactory.CreateMetricUnits(targetUnit));
            }
        }

        public override IEnumerable<Units> SupportedUnits
        {
            get
            {
                var values = Datasheet.SupportedChargeUnits;
                return ChargeUnitsConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }

        public override Units DefaultUnit
        {
            get
            {
                var value = Datasheet.DefaultChargeUnit;
                return ChargeUnitsConverter.ConvertValueFromDriver(value);
            }
        }

        public override InstrumentFramework.AnalogInput.Coupling DefaultCoupling
        {
            get
            {
                var couplings = SupportedCouplings;
                // An empty charge coupling list yields DC instead of the base class's fixed AC;
                // otherwise the first coupling in datasheet order wins.
                return couplings.Any() ? couplings.First() : InstrumentFramework.AnalogInput.Coupling.DC;
            }
        }

        /// <summary>
        /// Replaces the base's general coupling list with the datasheet's charge-specific one,
        /// which is also the list DefaultCoupling draws from.
        /// </summary>
        public override IEnumerable<InstrumentFramework.AnalogInput.Coupling> SupportedCouplings
        {
            get
            {
                var values = Datasheet.SupportedChargeCouplings;
                return CouplingConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }
    }
}
