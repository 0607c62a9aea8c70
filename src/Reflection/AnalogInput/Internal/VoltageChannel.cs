/*
 * Describes what a voltage channel supports: voltage units, ranges in volts, the default coupling,
 * and IEPE excitation sources and values. Unlike the sensor channels, it caches nothing. Ranges
 * and excitation sources are rebuilt on every read from the channel's voltage ranges and the base
 * IEPE excitation values.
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
    internal sealed class VoltageChannel : Channel
    {
        public VoltageChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            ISensorParameters sensorParameters,
            IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = default(TerminalConfiguration))
        : base(deviceManager, physicalChannelName, terminalConfiguration, deviceInfo)
        {
        }

        /// <summary>
        /// Recomputed on each access from the physical channel and the terminal configuration. The
        /// ranges always carry volts as their unit.
        /// </summary>
        public override IEnumerable<IRange> SupportedRanges
            => DAQmxUtility.CreateDoubleRanges(GetVoltageRanges(PhysicalChannelName, TerminalConfiguration).ToArray(), UnitsFactory.CreateMetricUnits(Units.Volts));

        public override IEnumerable<Units> SupportedUnits
            => VoltageUnits1Converter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedVoltageUnits);

        public override Units DefaultUnit
            => VoltageUnits1Converter.ConvertValueFromDriver(Datasheet.DefaultVoltageUnit);

        public override Coupling DefaultCoupling
            => CouplingConverter.ConvertValueFromDriver(Datasheet.DefaultVoltageCoupling);

        /// <summary>
        /// Return true if the SupportedIepeExcitationValues has more than one value.
        /// </summary>
        public bool SupportsExcitationConfiguration => SupportedIepeExcitationValues.Count() > 1;

        /// <summary>
        /// Gets the supported excitation sources.
        /// </summary>
        public IEnumerable<ExcitationSource> SupportedExcitationSources
        {
            get
            {
                // The order is fixed: None, if present, always comes before Internal.
                var supportedExcitationSources = new List<ExcitationSource>();
                var supportedInternalCurrentExcitationValues = SupportedInternalIepeCurrentExcitationValues;

                // Any zero value in the list adds None.
                if (supportedInternalCurrentExcitationValues.Any(supportedValue => supportedValue == default(double)))
                {
                    supportedExcitationSources.Add(ExcitationSource.None);
                }

                // Any non-zero value adds Internal. So {0, 0.004} gives None then Internal,
                // {0.004} gives only Internal, and an empty list gives no sources.
                if (supportedInternalCurrentExcitationValues.Any(excitationValue => excitationValue != default(double)))
                {
                    supportedExcitationSources.Add(ExcitationSource.Internal);
                }

                return supportedExcitationSources;
            }
        }

        /// <summary>
        /// This is the same list that SupportsExcitationConfiguration counts and
        /// SupportedExcitationSources inspects. Configuration is reported as supported only when
        /// the list holds more than one value, so a lone 0 gives false.
        /// </summary>
        public IEnumerable<double> SupportedIepeExcitationValues => SupportedInternalIepeCurrentExcitationValues;
    }
}
