using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.AnalogOutput;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogOutput.Internal
{
    /// <summary>
    /// Provides a reflection of a DAQmx voltage channel. Contains read-only information that is used when
    /// constructing a DAQmx task or setting up a
    /// <see cref="ICollection{DAQChannel}"/> for which to setup other properties.
    /// </summary>
    internal sealed class VoltageChannel : Channel
    {
        /// <summary>
        /// Creates a new instance of the voltage channel class.
        /// </summary>
        /// <param name="physicalChannelName">
        ///   The name of the DAQmx physical channel that the new channel will wrap.
        /// </param>
        public VoltageChannel(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
            : base(deviceManager, physicalChannelName, deviceInfo ?? DAQmxDeviceInformation.DefaultDAQmxDeviceInfo)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<IRange> SupportedRanges
        {
            // Voltage ranges become IRange values in metric volts. The array is taken from the
            // datasheet list before the ranges are built.
            get { return Datasheet.VoltageRanges.ToArray().CreateDoubleRanges(Units.Volts.CreateMetricUnits()); }
        }

        /// <inheritdoc />
        public override IEnumerable<Units> SupportedUnits
        {
            get
            {
                // Voltage units without a mapping are dropped from the result.
                return VoltageUnits2Converter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedVoltageUnits);
            }
        }

        /// <inheritdoc />
        public override Units DefaultUnit
        {
            get
            {
                // A single value, converted without filtering, unlike SupportedUnits.
                return VoltageUnits2Converter.ConvertValueFromDriver(Datasheet.DefaultVoltageUnit);
            }
        }
    }
}
