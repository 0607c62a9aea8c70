/*
 * Reports analog output device capabilities by reading them from an analog output datasheet that
 * is chosen by hardware identifier. Output types are translated from driver values through a
 * converter, and physical channel names go through the base class's FormatChannels. Current ranges
 * are handed back exactly as the datasheet lists them.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.InstrumentFramework.AnalogOutput;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;
using OutputType = NationalInstruments.InstrumentFramework.AnalogOutput.OutputType;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogOutput.Internal
{
    internal sealed class Device : DAQmxDevice<IAnalogOutputDatasheet>, IAnalogOutputDevice
    {
        public Device(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
            : base(deviceManager, physicalChannelName, deviceInfo)
        {
        }

        public IEnumerable<OutputType> SupportedOutputTypes
        {
            // Driver output-type values pass through OutputTypeConverter, so the result is in
            // framework OutputType terms rather than raw driver values.
            get { return OutputTypeConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedOutputTypes); }
        }

        public IEnumerable<double> CurrentRanges
        {
            get { return Datasheet.CurrentRanges; }
        }

        public IEnumerable<string> PhysicalChannels
        {
            get { return FormatChannels(Datasheet.PhysicalChannels); }
        }

        protected override IAnalogOutputDatasheet CreateDatasheet(HardwareIdentifier identifier)
        {
            return DatasheetFactory.CreateAnalogOutputDatasheet(identifier);
        }
    }
}
