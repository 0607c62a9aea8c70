/*
 * Creates digital-output devices only. Each call constructs a new Device, which loads its
 * datasheet during construction.
 */
namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.DigitalOutput
{
    using NationalInstruments.InstrumentFramework.DAQmx.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Reflection.DigitalOutput.Internal;

    internal class ReflectionFactory : IDigitalOutputReflectionFactory
    {
        public IDigitalOutputDevice CreateDevice(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
        {
            return new Device(deviceManager, physicalChannelName, deviceInfo);
        }
    }
}
