using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    internal abstract class BaseTaskConstraintsProvider : IProvideTaskConstraints
    {
        protected readonly IDAQmxDatasheetFactory DatasheetFactory;

        /// <summary>
        /// Calculates the minimum rate for the task.
        /// </summary>
        /// <returns>The minimum sample rate supported by the given task.</returns>
        public abstract double QueryMinimumSampleRate(IDeviceManager deviceManager, IDaqTask task);

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseTaskConstraintsProvider" /> class.
        /// </summary>
        public BaseTaskConstraintsProvider(IDAQmxDatasheetFactory datasheetFactory)
        {
            // A null factory falls back to the shared singleton, so DatasheetFactory is never null
            // unless that singleton is.
            DatasheetFactory = datasheetFactory ?? DatasheetFactoryManager.Instance.DatasheetFactory;
        }

        /// <summary>
        /// Determines if the max rate query needs to have the min sample rate set before querying the maximum rate.
        /// </summary>
        public virtual bool TaskRequiresSetMinRateBeforeGetMaxRate(IDeviceManager deviceManager, IDaqTask task)
        {
            // This returns false by default; derived providers that need the minimum rate set
            // before querying the maximum override it.
            return false;
        } 

        /// <summary>
        /// Determines if all of the tasks channels are on slow modules.
        /// </summary>
        public virtual bool TaskContainsAllSlowModules(IDeviceManager deviceManager, IDaqTask task)
        {
            return false;
        }

        /// <summary>
        /// Calculates the maximum rate for the task.
        /// </summary>
        /// <returns>The maximum achievable rate flattened against the lowest rate it can be converted to.</returns>
        public virtual double QueryMaximumRateWithBackConvert(IDeviceManager deviceManager, IDaqTask task)
        {
            // By default the max rate doesn't require a special query.
            return double.PositiveInfinity;
        }

        /// <summary>
        /// Calculates the maximum rate for the task.
        /// </summary>
        /// <returns>The maximum achievable rate flattedned against the higher rate it can be converted to.</returns>
        public virtual double QueryMaximumRateExplicit(IDeviceManager deviceManager, IDaqTask task)
        {
            // By default the max rate doesn't require a special query.
            return double.PositiveInfinity;
        }

        protected IEnumerable<string> GetDeviceManagerDevicesFromTask(IDeviceManager deviceManager, IDaqTask task)
        {
            // Only devices that appear in both the task and this device manager are returned.
            return DAQmxUtility.Devices(task).Intersect(deviceManager.Devices);
        }
    }
}
