/*
 * Drives one DAQmx task per instrument. Initialize creates the task through DaqTaskFactory, and
 * the start, stop, verify, abort and export calls act on it. ClearConfiguration replaces it with a
 * fresh task, and Close disposes it and leaves Task null. Each task made by the default factory
 * gets the WarningLogger built from the notification collection, so driver warnings reach those
 * notifications. Timing capabilities and operations come from a strategy that
 * TimingStrategyFactory picks, and subclasses use the channel checks to decide when to
 * reconfigure.
 */
using System;
using System.Linq;
using NationalInstruments.InstrumentFramework.Timing;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;
using Environment = System.Environment;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    internal abstract class BaseDriverOperations : InstrumentFramework.BaseDriverOperations, IDriverOperations
    {
        private Func<string, IDaqTask> daqTaskFactory;

        /// <summary>
        /// The acquisition counts as finished only when the driver reports the task done (flag 1)
        /// and no samples remain unread per channel. A done task with 50 samples still buffered
        /// reports false, so the caller keeps reading.
        /// </summary>
        bool IDriverOperations.IsAcquisitionFinished
        {
            get
            {
                Task.IsTaskDone(out var isDone);
                Task.GetReadAvailSampPerChan(out var availableSamplesPerChannel);
                return isDone == 1 && availableSamplesPerChannel == 0;
            }
        }

        public override IDeviceManager DeviceManager { get; }

        /// <inheritdoc />
        public override ISessionParameters SessionParameters => null;

        /// <summary>
        /// Gets the object that handles DAQmx warning and error events.
        /// </summary>
        public ILogger WarningLogger { get; private set; }

        /// <summary>
        /// Gets the DAQmx task used to control the instrument.
        /// </summary>
        public IDaqTask Task { get; private set; }

        /// <summary>
        /// Falls back to CreateTask the first time it is read if nothing was assigned. Assigning
        /// null returns it to that default on the next read.
        /// </summary>
        internal Func<string, IDaqTask> DaqTaskFactory
        {
            get
            {
                return daqTaskFactory
                    ?? (daqTaskFactory = CreateTask);
            }

            set
            {
                daqTaskFactory = value;
            }
        }

        protected BaseDriverOperations(IDeviceManager deviceManager, IInstrumentNotificationCollection notificationCollection)
        {
            DeviceManager = deviceManager;
            WarningLogger = new WarningLogger(notificationCollection);
        }

        /// <summary>
        /// Must run before Start, Stop and the other task calls, because Task is null until it
        /// does.
        /// </summary>
        public override void Initialize(string taskName, bool reset)
        {
            Task = DaqTaskFactory.Invoke(taskName);
        }

        public override void Start()
        {
            Task.StartTask();
        }

        public override void Stop()
        {
            Task.StopTask();
        }

        public override void ValidateConfiguration()
        {
            Task.TaskControl(TaskMode.TaskVerify);
        }

        /// <summary>
        /// The old task is disposed before its replacement is created, so its configuration is
        /// discarded rather than carried over.
        /// </summary>
        public override void ClearConfiguration(string taskName)
        {
            (Task as IDisposable)?.Dispose();
            Task = DaqTaskFactory.Invoke(taskName);
        }

        /// <summary>
        /// After Close, Task is null, so Initialize must run again before any further task call.
        /// </summary>
        public override void Close()
        {
            (Task as IDisposable)?.Dispose();
            Task = null;
        }

        /// <summary>
        /// Any failure of the abort request is swallowed, even when no task exists, so aborting
        /// never throws.
        /// </summary>
        public override void Abort()
        {
            try
            {
                Task.TaskControl(TaskMode.TaskAbort);
            }
            catch
            {
                // ignored
            }
        }

        public override void ImportConfiguration(string configuration)
        {
            // Not Supported
        }

        /// <summary>
        /// configurationFormat is the enum name of the format used, here JSON, so callers know how
        /// to read the string.
        /// </summary>
        public override void ExportConfiguration(string taskName, out string configuration, out string configurationFormat)
        {
            var format = TaskStringFormat.JSON;
            Task.InternalSaveTaskToString(taskName, format, out configuration);

            configurationFormat = format.ToString();
        }

        public ITimingCapabilities CreateTimingCapabilities(TimingType timingType)
        {
            return TimingStrategyFactory.GetTimingStrategy(this, timingType).CreateTimingCapabilities();
        }

        /// <summary>
        /// Unlike capabilities, operations are bound to the current Task, so this needs Initialize
        /// to have run first.
        /// </summary>
        public ITimingOperations CreateTimingOperations(TimingType timingType, double pollInterval)
        {
            return TimingStrategyFactory.GetTimingStrategy(this, timingType).CreateTimingOperations(Task, pollInterval);
        }

        public abstract ITimingCapabilities CreateSampleClockTimingCapabilities();

        public abstract ITimingOperations CreateSampleClockTimingOperations(double pollInterval);

        protected bool ShouldReconfigureChannel(IUpdateInformation updateInformation, IChannelParameters channelParameters)
        {
            // Checks if any of the following apply:
            // - configuration is newly cleared
            // - channel source/physical channel is not a member of currently configured task
            return updateInformation.ConfigurationCleared
                || updateInformation.AddedChannelSources.Contains(channelParameters.Source)
                || !DoesTaskContainChannel(channelParameters.Name);
        }

        /// <summary>
        /// Matches the name exactly against the task's channel list, using the default string
        /// comparison.
        /// </summary>
        protected bool DoesTaskContainChannel(string channelName)
        {
            return DAQmxUtility.Channels(Task).Contains(channelName);
        }

        private IDaqTask CreateTask(string taskName)
        {
            return new DaqTask(taskName, WarningLogger);
        }
    }
}
