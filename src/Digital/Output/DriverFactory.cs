using NationalInstruments.InstrumentFramework.DAQmx.Digital.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Digital.Output.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.DigitalOutput;

namespace NationalInstruments.InstrumentFramework.DAQmx.Digital.Output
{
    /// <summary>
    /// Registers this factory for the DigitalOutput instrument type under the DAQmx driver name.
    /// </summary>
    [ExportDriverFactory("NationalInstruments.InstrumentFramework.DigitalOutput", "DAQmx", true)]
    public sealed class DriverFactory : BaseDriverFactory
    {
        /// <summary>
        /// One reflection factory is shared by every DeviceCapabilities instance this factory
        /// creates.
        /// </summary>
        private readonly IDigitalOutputReflectionFactory reflectionFactory = new ReflectionFactory();

        /// <summary>
        /// Driver factory constructor for Digital Output driver.
        /// </summary>
        public DriverFactory() : base(new Internal.DiagramMergeScript())
        {
        }

        /// <summary>
        /// Creates the driver operations.
        /// </summary>
        /// <param name="deviceManager">Device manager to inject into driver.</param>
        /// <param name="notificationCollection">Notification collection to inject into driver.</param>
        /// <returns>Driver operation instance.</returns>
        public override IDriverOperations CreateDriverOperations(IDeviceManager deviceManager, IInstrumentNotificationCollection notificationCollection)
        {
            return new DriverOperations(deviceManager, notificationCollection);
        }

        /// <summary>
        /// Each call builds new capabilities tied to the given device manager and creation
        /// information.
        /// </summary>
        protected override IDeviceCapabilities CreateDeviceCapabilities(
            IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation)
        {
            return new Internal.DeviceCapabilities(
                deviceManager, deviceCreationInformation, reflectionFactory);
        }
    }
}
