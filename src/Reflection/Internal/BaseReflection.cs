namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal
{
    using NationalInstruments.DAQmx.Datasheet.Internal;

    /// <summary>
    /// Common root of reflection devices and channels. The constructor stores its inputs, fills in
    /// default device information and a datasheet factory, then loads the datasheet once and keeps
    /// it. Subclasses supply CreateDatasheet, which runs from this constructor, so it can only use
    /// members assigned here.
    /// </summary>
    internal abstract class BaseReflection<TDatasheetType>
        where TDatasheetType : IDatasheet
    {
        protected BaseReflection(IDeviceManager deviceManager, string physicalChannelName, NationalInstruments.InstrumentFramework.DAQmx.Internal.IDAQmxDeviceInformation deviceInfo)
        {
            PhysicalChannelName = physicalChannelName;
            DeviceManager = deviceManager;
            // A null deviceInfo is replaced with the default. DeviceInfo must be set before the
            // next line reads its DatasheetFactory.
            DeviceInfo = deviceInfo ?? InstrumentFramework.DAQmx.Internal.DAQmxDeviceInformation.DefaultDAQmxDeviceInfo;
            // If the device information carries no factory, the shared one loaded from the
            // capabilities file is used.
            DatasheetFactory = this.DeviceInfo.DatasheetFactory ?? DatasheetFactoryManager.Instance.DatasheetFactory;
            // This must stay last, because GetDatasheet reads every property assigned above.
            this.Datasheet = GetDatasheet();
        }

        public InstrumentFramework.DAQmx.Internal.IDAQmxDatasheetFactory DatasheetFactory { get; }

        protected string PhysicalChannelName { get; private set; }

        protected TDatasheetType Datasheet { get; }

        private IDeviceManager DeviceManager { get; }

        private InstrumentFramework.DAQmx.Internal.IDAQmxDeviceInformation DeviceInfo { get; }

        private TDatasheetType GetDatasheet()
        {
            uint productId;

            // A product id that differs from the default one is used as given, and the device
            // manager is not queried. Only with the default id is the device manager asked, and if
            // that lookup fails the default id is kept.
            if (this.DeviceInfo.ProductIdentifier != InstrumentFramework.DAQmx.Internal.DAQmxDeviceInformation.DefaultDAQmxDeviceInfo.ProductIdentifier ||
                !InstrumentFramework.DAQmx.Internal.DAQmxUtility.TryGetProductIdentifierFromDeviceManager(DeviceManager, this.PhysicalChannelName, out productId))
            {
                productId = (uint)this.DeviceInfo.ProductIdentifier;
            }

            // The chosen id is passed along with the subclass's CreateDatasheet method.
            return InstrumentFramework.DAQmx.Internal.DAQmxUtility.GetOfflineDatasheet(this.DeviceManager, this.PhysicalChannelName, CreateDatasheet, productId);
        }

        /// <summary>
        /// Implementations are called during base construction, before any derived constructor body
        /// has run.
        /// </summary>
        protected abstract TDatasheetType CreateDatasheet(HardwareIdentifier identifier);
    }
}
