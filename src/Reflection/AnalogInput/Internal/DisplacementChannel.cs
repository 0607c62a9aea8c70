/*
 * Shared base for the displacement channels. It supplies excitation choices from the datasheet and
 * a helper that turns the datasheet displacement range into scaled ranges. Subclasses compute a
 * scaling factor from their sensor parameters and call GetDisplacementRanges from their
 * constructors.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using ExcitationSource = NationalInstruments.InstrumentFramework.AnalogInput.ExcitationSource;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal abstract class DisplacementChannel : Channel, IExcitationChannel
    {
        protected DisplacementChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            IDAQmxDeviceInformation deviceInfo,
            TerminalConfiguration terminalConfiguration)
            : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
        }

        public IEnumerable<ExcitationSource> SupportedExcitationSources => SupportedVoltageExcitationSources;

        /// <summary>
        /// First() throws InvalidOperationException when no voltage excitation source is listed;
        /// otherwise the first listed source becomes the default.
        /// </summary>
        public ExcitationSource DefaultExcitationSource => this.SupportedExcitationSources.First();

        public IEnumerable<double> SupportedExcitationValues => Datasheet.SupportedInternalVoltageExcitationValues;

        public IEnumerable<ExcitationWireMode> SupportedExcitationWireModes
        {
            get
            {
                // Wire modes are taken from the AC excitation wire-mode list and mapped through
                // ExcitationWireModeConverter.
                var supportedModes = Datasheet.SupportedACExcitationWireModes;
                return ExcitationWireModeConverter.ConvertAndFilterValuesFromDriver(supportedModes);
            }
        }

        protected IEnumerable<IRange> GetDisplacementRanges(double scalingFactor, IUnits units)
        {
            // Every datasheet displacement bound is multiplied by the same factor; ToArray below
            // evaluates the deferred Select once.
            var ranges = Datasheet.DisplacementRange.Select(range => range * scalingFactor);
            return DAQmxUtility.CreateDoubleRanges(ranges.ToArray(), units);
        }
    }
}
