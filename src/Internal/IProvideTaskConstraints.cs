using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// The sample-rate limits a task's devices set on its sample clock.
    /// </summary>
    internal interface IProvideTaskConstraints
    {
        /// <summary>
        /// Gets the lowest sample rate that every device of the task can run at.
        /// </summary>
        double QueryMinimumSampleRate(IDeviceManager deviceManager, IDaqTask task);

        /// <summary>
        /// Gets whether the task's minimum rate must be set before its maximum rate can be read.
        /// </summary>
        bool TaskRequiresSetMinRateBeforeGetMaxRate(IDeviceManager deviceManager, IDaqTask task);

        /// <summary>
        /// Gets whether every device of the task with channels is a slow module.
        /// </summary>
        bool TaskContainsAllSlowModules(IDeviceManager deviceManager, IDaqTask task);

        /// <summary>
        /// Gets the highest sample rate that the task's slow modules allow on the backplane clock.
        /// </summary>
        double QueryMaximumRateWithBackConvert(IDeviceManager deviceManager, IDaqTask task);

        /// <summary>
        /// Gets the highest sample rate that the datasheets of the task's devices give.
        /// </summary>
        double QueryMaximumRateExplicit(IDeviceManager deviceManager, IDaqTask task);
    }
}
