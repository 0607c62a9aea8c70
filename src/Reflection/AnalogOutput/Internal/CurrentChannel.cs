using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogOutput.Internal
{
    /// <summary>
    /// Provides a reflection of a DAQmx current channel. Contains read-only information that is used when constructing
    /// a DAQmx task or setting up a <see cref="ICollection{DAQChannel}"/> for which to setup other properties.
    /// </summary>
    internal sealed class CurrentChannel : Channel
    {
        /// <summary>
        /// Creates a new instance of the current channel class.
        /// </summary>
        /// <param name="physicalChannelName">
        ///   The name of the DAQmx physical channel that the new channel will wrap.
        /// </param>
        public CurrentChannel(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
            : base(deviceManager, physicalChannelName, deviceInfo)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<IRange> SupportedRanges
        {
            // The datasheet current ranges become IRange values in metric amperes. This is the
            // same data that Device.CurrentRanges exposes as a flat list of doubles.
            get { return this.Datasheet.CurrentRanges.ToArray().CreateDoubleRanges(UnitsFactory.CreateMetricUnits(Units.Amperes)); }
        }

        /// <summary>
        /// Gets a list of the units supported by the DAQmx physical channel that this <see cref="CurrentChannel"/> wraps.
        /// </summary>
        public override IEnumerable<Units> SupportedUnits
        {
            get
            {
                // Driver current units without a mapping are filtered out, so this list may be
                // shorter than the datasheet's.
                return CurrentUnits1Converter.ConvertAndFilterValuesFromDriver(this.Datasheet.SupportedCurrentUnits);
            }
        }

        /// <summary>
        /// Gets the units that are configured by default on the DAQmx physical channel that this
        /// <see cref="CurrentChannel"/> wraps.
        /// </summary>
        public override Units DefaultUnit
        {
            get
            {
                // Unlike SupportedUnits, this converts a single value with no filtering step; how
                // an unmapped default unit is handled is left to ConvertValueFromDriver.
                return CurrentUnits1Converter.ConvertValueFromDriver(this.Datasheet.DefaultCurrentUnit);
            }
        }
    }
}
