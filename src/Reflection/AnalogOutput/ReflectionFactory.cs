/*
 * Builds analog output reflection objects from a device manager and a physical channel name.
 * Devices are created the same way whatever the output type. Channels are chosen by output type:
 * voltage and current each get their own channel class, and any other output type is rejected with
 * an InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.AnalogOutput;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogOutput.Internal;
using DAQmxDevice = NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogOutput.Internal.Device;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogOutput
{
    internal class ReflectionFactory : IAnalogOutputReflectionFactory
    {
        private readonly List<OutputType> supportedOutputTypes = new List<OutputType>
        {
            OutputType.Current,
            OutputType.Voltage,
        };

        public IAnalogOutputDevice CreateDevice(
            IDeviceManager deviceManager,
            string physicalChannelName,
            IDAQmxDeviceInformation deviceInfo = null)
        {
            return new DAQmxDevice(deviceManager, physicalChannelName, deviceInfo);
        }

        public Internal.Channel CreateChannel(
            IDeviceManager deviceManager,
            string physicalChannelName,
            OutputType outputType,
            IDAQmxDeviceInformation deviceInfo = null)
        {
            switch (outputType)
            {
                case OutputType.Voltage:
                    // VoltageChannel replaces a null deviceInfo with the default device
                    // information, whereas CurrentChannel passes null on to the base class
                    // unchanged.
                    return new VoltageChannel(deviceManager, physicalChannelName, deviceInfo);
                case OutputType.Current:
                    return new CurrentChannel(deviceManager, physicalChannelName, deviceInfo);
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
