/*
 * Counter-output members of DaqTask that forward to SimulatedDriver with the task's handle, naming
 * each channel property by a string key and handing every returned status to Check. The create
 * call gathers idle state, initial delay, frequency and duty cycle into one property dictionary;
 * the setters and the getter later touch single keys on a named channel.
 */
using NationalInstruments.DAQmx.Simulated;

namespace NationalInstruments.DAQmx.Api.Internal;

/// <summary>
/// The counter-output calls of a task: each passes its status to DaqException.ThrowOnError.
/// </summary>
internal sealed partial class DaqTask
{
    /// <summary>
    /// The four property keys here are the same strings the setters below use, so a value given at
    /// creation and one set later address the same channel property.
    /// </summary>
    public void CreateCOPulseChanFreq(string counter, string nameToAssignToChannel, FrequencyUnits2 units, Level1 idleState, double initialDelay, double freq, double dutyCycle) => Check(SimulatedDriver.CreateChannel(taskHandle, "CO", counter, nameToAssignToChannel, Properties(("COPulseIdleState", idleState), ("COPulseFreqInitialDelay", initialDelay), ("COPulseFreq", freq), ("COPulseDutyCyc", dutyCycle))));

    public void CfgImplicitTiming(AcquisitionType sampleMode, ulong sampsPerChan) => Check(SimulatedDriver.CfgImplicitTiming(taskHandle, sampleMode, sampsPerChan));

    public void SetCOPulseDutyCyc(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "COPulseDutyCyc", data));

    public void SetCOPulseFreq(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "COPulseFreq", data));

    public void SetCOPulseFreqInitialDelay(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "COPulseFreqInitialDelay", data));

    public void SetCOPulseIdleState(string channel, Level1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "COPulseIdleState", data));

    public void GetCOPulseTerm(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "COPulseTerm", out data));

    public void SetCOPulseTerm(string channel, string data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "COPulseTerm", data));
}
