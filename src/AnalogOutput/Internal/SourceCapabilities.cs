/*
 * Reports what one analog output source supports by querying reflection objects built from the
 * device manager, the source name and the device information. Supported output types are read once
 * at construction, while slot number, timing types and ranges create a fresh reflection object on
 * every read. Test data types follow from timing, and the maximum range is the last range reported
 * for an output type.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.AnalogOutput;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogOutput;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogOutput.Internal;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal
{
    internal sealed class SourceCapabilities: BaseSourceCapabilities, NationalInstruments.InstrumentFramework.AnalogOutput.ISourceCapabilities
    {
        private readonly IEnumerable<OutputType> supportedOutputTypes;
        private readonly IAnalogOutputReflectionFactory reflectionFactory;

        public SourceCapabilities(IDeviceManager deviceManager, string source, IAnalogOutputReflectionFactory reflectionFactory, IDAQmxDeviceInformation deviceInfo)
            : base(deviceManager, source, deviceInfo)
        {
            // Must be stored before the next line, because the ReflectionFactory property used
            // there reads this field.
            this.reflectionFactory = reflectionFactory;
            var device = ReflectionFactory.CreateDevice(deviceManager, source, deviceInfo);
            // Cached once, so SupportedUIInformation reflects the device as seen at construction.
            supportedOutputTypes = device.SupportedOutputTypes;
        }

        public override uint SlotNumber
        {
            // A new device reflection object is created on every read instead of reusing one.
            get { return ReflectionFactory.CreateDevice(DeviceManager, Source, DAQmxDeviceInformation).SlotNumber; }
        }

        /// <summary>
        /// Gets the supported timing types by this source.
        /// </summary>
        public IEnumerable<TimingType> TimingTypes
        {
            get
            {
                var timing = new NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogOutput.Internal.Timing(DeviceManager, Source, DAQmxDeviceInformation);
                return timing.SupportedTimingTypes;
            }
        }

        public IEnumerable<TestDataType> TestDataTypes
        {
            get
            {
                var timingTypes = TimingTypes;
                var dataTypes = new List<TestDataType>() { TestDataType.Constant };
                // Constant is always offered; Sine is added only with sample clock timing, e.g. a
                // source lacking it yields just Constant.
                if(timingTypes.Contains(TimingType.SampleClock))
                {
                    dataTypes.Add(TestDataType.Sine);
                }

                return dataTypes;
            }
        }

        public override IEnumerable<IKeyedEnumValueInformation> SupportedUIInformation
        {
            get
            {
                // The Select is deferred, so each enumeration calls UIInformationProvider again
                // for every output type.
                return supportedOutputTypes.Select(outputType => UIInformationProvider.GetSupportedUIInformation(outputType));
            }
        }

        private IAnalogOutputReflectionFactory ReflectionFactory
        {
            get { return reflectionFactory; }
        }

        public IEnumerable<IRange> RangesForOutputType(OutputType outputType)
        {
            var channel = ReflectionFactory.CreateChannel(DeviceManager, Source, outputType, DAQmxDeviceInformation);
            return channel.SupportedRanges;
        }

        public IRange MaximumRangeForOutputType(OutputType outputType)
        {
            // An empty range list makes Last throw InvalidOperationException.
            return RangesForOutputType(outputType).Last();
        }
    }
}
