/*
 * Creates digital-input devices only. Each call constructs a new Device, which loads its datasheet
 * during construction.
 */
namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.DigitalInput
{
    using NationalInstruments.InstrumentFramework.DAQmx.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Reflection.DigitalInput.Internal;

    internal class ReflectionFactory : IDigitalInputReflectionFactory
    {
        public IDigitalInputDevice CreateDevice(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
        {
            return new Device(deviceManager, physicalChannelName, deviceInfo);
        }
    }
}
