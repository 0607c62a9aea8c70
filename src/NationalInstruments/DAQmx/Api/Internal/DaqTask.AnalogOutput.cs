/*
 * Passes analog output calls for the task in taskHandle to SimulatedDriver, and each call's status
 * goes through Check. The two Create methods register an "AO" channel with a property bag built by
 * Properties. The setters and the getter each address a single named property, and WriteAnalogF64
 * hands a sample buffer to WriteAnalog.
 */
using NationalInstruments.DAQmx.Simulated;

namespace NationalInstruments.DAQmx.Api.Internal;

/// <summary>
/// The driver calls of the analog output factory.
/// </summary>
internal sealed partial class DaqTask
{
    /// <summary>
    /// "AOMin" and "AOMax" are the same keys that SetAOMin and SetAOMax write later, so the strings
    /// must stay in step on both sides.
    /// </summary>
    public void CreateAOVoltageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, VoltageUnits2 units, string customScaleName) => Check(SimulatedDriver.CreateChannel(taskHandle, "AO", physicalChannel, nameToAssignToChannel, Properties(("AOOutputType", AOOutputChannelType.Voltage), ("AOMin", minVal), ("AOMax", maxVal), ("AOVoltageUnits", units), ("AOCustomScaleName", customScaleName))));

    public void CreateAOCurrentChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, CurrentUnits2 units, string customScaleName) => Check(SimulatedDriver.CreateChannel(taskHandle, "AO", physicalChannel, nameToAssignToChannel, Properties(("AOOutputType", AOOutputChannelType.Current), ("AOMin", minVal), ("AOMax", maxVal), ("AOCurrentUnits", units), ("AOCustomScaleName", customScaleName))));

    public void SetAOMin(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AOMin", data));

    public void SetAOMax(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AOMax", data));

    public void GetSampTimingType(out SampleTimingType data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "SampTimingType", out data));

    /// <summary>
    /// autoStart is an int flag turned into a bool: 0 gives false, and any other value, such as 1
    /// or -1, gives true.
    /// </summary>
    public void WriteAnalogF64(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, double[] writeArray, out int sampsPerChanWritten) => Check(SimulatedDriver.WriteAnalog(taskHandle, numSampsPerChan, autoStart != 0, writeArray, out sampsPerChanWritten));
}
