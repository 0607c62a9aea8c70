using NationalInstruments.InstrumentFramework.AnalogInput;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    /// <summary>
    /// Timing limits for an analog input module, read from the analog input datasheet of the
    /// identified hardware.
    /// </summary>
    internal sealed class Timing : BaseReflection<IAnalogInputDatasheet>
    {
        public Timing(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
            : base(deviceManager, physicalChannelName, deviceInfo)
        {
            //nop
        }

        /// <summary>
        /// Gets the supported timing types.
        /// </summary>
        public IEnumerable<InstrumentFramework.Timing.TimingType> SupportedTimingTypes =>
            TimingTypeConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedTimingTypes);

        /// <summary>
        /// Gets the poll interval  in seconds for the module.
        /// </summary>
        public double PollInterval => Datasheet.PollInterval;

        /// <summary>
        /// Passed straight through from the datasheet, with no unit conversion.
        /// </summary>
        public double MinimumRate => Datasheet.MinimumRate;

        public double MaximumRate => Datasheet.MaximumRate;

        /// <summary>
        /// Gets whether the module is a slow module.
        /// </summary>
        public bool IsSlowModule => Datasheet.IsSlowModule;

        /// <summary>
        /// Gets the analog input minimum hardware-timed (sample clock) period
        /// to prevent drivers from using retriggerable mode in a slow module.
        /// </summary>
        public double SlowSamplePeriod => Datasheet.SlowSamplePeriod;

        /// <summary>
        /// Selects the analog input datasheet, which every property of this class reads from.
        /// </summary>
        protected override IAnalogInputDatasheet CreateDatasheet(HardwareIdentifier identifier) =>
          DatasheetFactory.CreateAnalogInputDatasheet(identifier);
    }
}
