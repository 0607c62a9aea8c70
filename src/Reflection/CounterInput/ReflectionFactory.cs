/*
 * Builds counter-input reflection objects from a device manager, a physical channel name and
 * optional device information. Each call constructs a new object and nothing is cached.
 */
namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput
{
    using NationalInstruments.DAQmx.Datasheet.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput.Internal;

    internal class ReflectionFactory : ICounterInputReflectionFactory
    {
        /// <summary>
        /// The device is returned through its interface, but CreateChannel returns the concrete
        /// Channel type.
        /// </summary>
        public ICounterInputDevice CreateDevice(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
        {
            return new Device(deviceManager, physicalChannelName, deviceInfo);
        }

        public Channel CreateChannel(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
        {
            return new Channel(deviceManager, physicalChannelName, deviceInfo);
        }
    }
}
