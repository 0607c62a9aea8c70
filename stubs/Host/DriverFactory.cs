// Stand-in for the measurement host program's driver plug-in framework (NationalInstruments.InstrumentFramework):
// the factory, operations and device types the plug-in uses, with the host's plain implementations.
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.Document.SourceModel;

namespace NationalInstruments.InstrumentFramework
{
    /// <summary>
    /// Marks a driver factory for discovery by the host.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportDriverFactoryAttribute : Attribute
    {
        public ExportDriverFactoryAttribute(string instrumentTypeId, string driverName, bool supportsOfflineDevices)
        {
            InstrumentTypeId = instrumentTypeId;
            DriverName = driverName;
            SupportsOfflineDevices = supportsOfflineDevices;
        }

        public string InstrumentTypeId { get; }

        public string DriverName { get; }

        public bool SupportsOfflineDevices { get; }
    }

    /// <summary>
    /// Base of every driver factory the host loads.
    /// </summary>
    public abstract class BaseDriverFactory
    {
        protected BaseDriverFactory(IMergeScript mergeScript)
        {
            DiagramMergeScript = mergeScript;
        }

        /// <summary>
        /// The merge script that generates the diagram code of a task.
        /// </summary>
        public IMergeScript DiagramMergeScript { get; }

        public abstract IDriverUtility DriverUtility { get; }

        public abstract IDriverOperations CreateDriverOperations(IDeviceManager deviceManager, IInstrumentNotificationCollection notificationCollection);

        public virtual IDriverAttributeFactory CreateDriverAttributeFactory()
        {
            return null;
        }

        public abstract INameValidator CreateNameValidator();

        public abstract string CreatePanelMergeScript(string taskName, string configuration, ICeipLogger logger);

        public abstract IExceptionTranslator CreateDriverExceptionTranslator();

        public abstract IDriverDeployment CreateDriverDeployment();

        public virtual void InitializeNewTask(ITask task)
        {
        }

        /// <summary>
        /// The host's way to ask a factory for the capabilities of a device.
        /// </summary>
        public IDeviceCapabilities GetDeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation)
        {
            return CreateDeviceCapabilities(deviceManager, deviceCreationInformation);
        }

        protected abstract IDeviceCapabilities CreateDeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation);
    }

    public interface IDriverOperations
    {
        IDeviceManager DeviceManager { get; }

        ISessionParameters SessionParameters { get; }

        bool IsAcquisitionFinished { get; }

        void Initialize(string taskName, bool reset);

        void Start();

        void Stop();

        void ValidateConfiguration();

        void ClearConfiguration(string taskName);

        void Close();

        void Abort();

        void ImportConfiguration(string configuration);

        void ExportConfiguration(string taskName, out string configuration, out string configurationFormat);

        Timing.ITimingCapabilities CreateTimingCapabilities(Timing.TimingType timingType);

        Timing.ITimingOperations CreateTimingOperations(Timing.TimingType timingType, double pollInterval);
    }

    /// <summary>
    /// Base of the driver operations; the host holds one per task session.
    /// </summary>
    public abstract class BaseDriverOperations
    {
        public abstract IDeviceManager DeviceManager { get; }

        public abstract ISessionParameters SessionParameters { get; }

        public abstract void Initialize(string taskName, bool reset);

        public abstract void Start();

        public abstract void Stop();

        public abstract void ValidateConfiguration();

        public abstract void ClearConfiguration(string taskName);

        public abstract void Close();

        public abstract void Abort();

        public abstract void ImportConfiguration(string configuration);

        public abstract void ExportConfiguration(string taskName, out string configuration, out string configurationFormat);
    }

    public interface ISessionParameters
    {
    }

    public interface IDriverUtility
    {
    }

    public sealed class NullDriverUtility : IDriverUtility
    {
    }

    public interface IDriverAttributeFactory
    {
        IEnumerable<IDriverAttribute> CreateDriverChannelAttributes();

        IEnumerable<IDriverAttribute> CreateDelayedDriverChannelAttributes();
    }

    public interface IChannelParameters
    {
        string Name { get; }

        string Source { get; }

        bool Enabled { get; }
    }

    public class BaseChannelParameters : IChannelParameters
    {
        public BaseChannelParameters(string name, bool enabled, string source)
        {
            Name = name;
            Enabled = enabled;
            Source = source;
        }

        public string Name { get; }

        public string Source { get; }

        public bool Enabled { get; }
    }

    public interface IUpdateInformation
    {
        bool ConfigurationCleared { get; }

        IEnumerable<string> AddedChannelSources { get; }
    }

    /// <summary>
    /// The host's record of what changed in a configuration since the last one.
    /// </summary>
    public sealed class UpdateInformation : IUpdateInformation
    {
        public UpdateInformation(bool configurationCleared, params string[] addedChannelSources)
        {
            ConfigurationCleared = configurationCleared;
            AddedChannelSources = addedChannelSources;
        }

        public bool ConfigurationCleared { get; }

        public IEnumerable<string> AddedChannelSources { get; }
    }
}
