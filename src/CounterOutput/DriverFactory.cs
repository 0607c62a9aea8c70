using NationalInstruments.InstrumentFramework.DAQmx.CounterOutput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterOutput;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterOutput
{
    /// <summary>
    /// Managed .NET service for IDriverFactory interface.
    /// Creates a driver capabilities or driver operations instance and provides information about driver plugin library.
    /// </summary>
    [ExportDriverFactory("NationalInstruments.InstrumentFramework.CounterOutput", "DAQmx", true)]
    public sealed class DriverFactory : BaseDriverFactory
    {
        #region fields

        /// <summary>
        /// One reflection factory per driver factory, shared by both operations and capabilities.
        /// </summary>
        private readonly ICounterOutputReflectionFactory reflectionFactory = new ReflectionFactory();

        #endregion fields

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverFactory"/> class.
        /// </summary>
        public DriverFactory()
            : base(new NationalInstruments.InstrumentFramework.DAQmx.CounterOutput.Internal.DiagramMergeScript())
        {
        }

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
            // Operations need the reflection factory so they can resolve a channel's default
            // terminal when the preferred terminal source is selected.
            return new NationalInstruments.InstrumentFramework.DAQmx.CounterOutput.Internal.DriverOperations(deviceManager, notificationCollection, this.reflectionFactory);
        }

        protected override IDeviceCapabilities CreateDeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation)
        {
            return new NationalInstruments.InstrumentFramework.DAQmx.CounterOutput.Internal.DeviceCapabilities(deviceManager, deviceCreationInformation, this.reflectionFactory);
        }

        #endregion methods
    }
}
