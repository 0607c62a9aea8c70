using NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterInput
{
    /// <summary>
    /// Managed .NET service for IDriverFactory interface.
    /// Creates a driver capabilities or driver operations instance and provides information about driver plugin library.
    /// </summary>
    [ExportDriverFactory("NationalInstruments.InstrumentFramework.CounterInput", "DAQmx", true)]
    public sealed class DriverFactory : BaseDriverFactory
    {
        #region fields

        private readonly ICounterInputReflectionFactory reflectionFactory = new ReflectionFactory();

        #endregion fields

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverFactory"/> class.
        /// </summary>
        public DriverFactory()
            : base(new CompositeDiagramMergeScript())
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
            // Operations receive the shared reflection factory.
            return new NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal.DriverOperations(deviceManager, notificationCollection, this.reflectionFactory);
        }

        protected override IDeviceCapabilities CreateDeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation)
        {
            return new NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal.DeviceCapabilities(deviceManager, deviceCreationInformation, this.reflectionFactory);
        }

        #endregion methods
    }
}
