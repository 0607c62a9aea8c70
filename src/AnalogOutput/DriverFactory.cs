using NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput
{
    /// <summary>
    /// Exported as the DAQmx driver factory for analog output. Generated diagram code is produced
    /// by the composite merge script, which picks single or multiple samples.
    /// </summary>
    [ExportDriverFactory("NationalInstruments.InstrumentFramework.AnalogOutput", "DAQmx", true)]
    public sealed class DriverFactory : BaseDriverFactory
    {
        /// <summary>The reflection factory used to create the required device and channel instances.</summary>
        private readonly Reflection.AnalogOutput.IAnalogOutputReflectionFactory reflectionFactory = new Reflection.AnalogOutput.ReflectionFactory();

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverFactory"/> class.
        /// </summary>
        public DriverFactory()
            : base(new CompositeDiagramMergeScript())
        {
        }

        #region Plugin manager calls these methods

        /// <summary>
        /// Plugin manager calls this method to create a Driver Operations for this node.
        /// </summary>
        /// <param name="deviceManager">Acquisition Device manager.</param>
        /// <param name="notificationCollection">Notification collection.</param>
        /// <returns>Driver Operations.</returns>
        public override IDriverOperations CreateDriverOperations(
            IDeviceManager deviceManager,
            IInstrumentNotificationCollection notificationCollection)
        {
            // A new driver operations object is made for each request; nothing is shared between
            // calls.
            return new DriverOperations(deviceManager, notificationCollection);
        }

        /// <summary>
        /// Plugin manager calls this method to create a Device Capabilities object.
        /// </summary>
        /// <param name="deviceManager">Acquisition Device manager.</param>
        /// <param name="deviceCreationInformation">Device creation information.</param>
        /// <returns>Device Capabilities.</returns>
        protected override IDeviceCapabilities CreateDeviceCapabilities(
            IDeviceManager deviceManager,
            IDeviceCreationInformation deviceCreationInformation)
        {
            // Hands over the shared reflection factory so every device capabilities object
            // reflects through the same instance.
            return new DeviceCapabilities(deviceManager, deviceCreationInformation, reflectionFactory);
        }

        #endregion
    }
}
