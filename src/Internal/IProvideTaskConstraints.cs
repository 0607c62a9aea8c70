using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// The sample-rate limits a task's devices set on its sample clock.
    /// </summary>
    internal interface IProvideTaskConstraints
    {
        double QueryMinimumSampleRate(IDeviceManager deviceManager, IDaqTask task);

        bool TaskRequiresSetMinRateBeforeGetMaxRate(IDeviceManager deviceManager, IDaqTask task);

        bool TaskContainsAllSlowModules(IDeviceManager deviceManager, IDaqTask task);

        double QueryMaximumRateWithBackConvert(IDeviceManager deviceManager, IDaqTask task);

        double QueryMaximumRateExplicit(IDeviceManager deviceManager, IDaqTask task);
    }
}
