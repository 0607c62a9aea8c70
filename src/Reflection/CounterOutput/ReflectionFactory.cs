/*
 * Builds counter-output reflection objects. Each call constructs a new Device or Channel, and that
 * construction resolves device information and looks up a datasheet. A null deviceInfo falls back
 * to the default device information.
 */
namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterOutput
{
    using NationalInstruments.InstrumentFramework.DAQmx.Internal;
    using NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterOutput.Internal;

    internal class ReflectionFactory : ICounterOutputReflectionFactory
    {
        public ICounterOutputDevice CreateDevice(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
        {
            return new Device(deviceManager, physicalChannelName, deviceInfo);
        }

        /// <summary>
        /// Returns the concrete Channel so callers can reach DefaultTerminal and Terminals, which
        /// are not part of any interface.
        /// </summary>
        public Channel CreateChannel(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
        {
            return new Channel(deviceManager, physicalChannelName, deviceInfo);
        }
    }
}
