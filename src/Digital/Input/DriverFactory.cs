using NationalInstruments.InstrumentFramework.DAQmx.Digital.Input.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Digital.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.DigitalInput;

namespace NationalInstruments.InstrumentFramework.DAQmx.Digital.Input
{
    /// <summary>
    /// Managed .NET service for IDriverFactory interface.
    /// Creates a driver capabilities or driver operations instance and provides information about driver plugin library.
    /// </summary>
    [ExportDriverFactory("NationalInstruments.InstrumentFramework.DigitalInput", "DAQmx", true)]
    public sealed class DriverFactory : BaseDriverFactory
    {
        #region fields

        /// <summary>
        /// One reflection factory per driver factory, shared by every capabilities object it
        /// creates.
        /// </summary>
        private readonly IDigitalInputReflectionFactory reflectionFactory = new ReflectionFactory();

        #endregion fields

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverFactory"/> class.
        /// </summary>
        public DriverFactory()
            : base(new Internal.DiagramMergeScript(typeof(DriverFactory), "MergeScript.gvi"))
        { }

        #endregion constructors

        #region methods

        /// <summary>
        /// Create a driver operations object for the specified device manager.
        /// </summary>
        /// <param name="deviceManager">The device manager provides methods to create a collection of devices.</param>
        /// <param name="notificationCollection">The collection of instrument event notifications.</param>
        /// <returns>The driver operations instance.</returns>
        public override IDriverOperations CreateDriverOperations(IDeviceManager deviceManager, IInstrumentNotificationCollection notificationCollection)
        {
            // Digital input and output share one operations class, which handles both reads and
            // writes.
            return new Digital.Internal.DriverOperations(deviceManager, notificationCollection);
        }

        protected override IDeviceCapabilities CreateDeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation)
        {
            return new Internal.DeviceCapabilities(deviceManager, deviceCreationInformation, this.reflectionFactory);
        }

        #endregion methods
    }
}
