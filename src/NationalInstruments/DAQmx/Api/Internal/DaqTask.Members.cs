/*
 * Core of DaqTask: the constructor obtains a handle from SimulatedDriver.CreateTask, every later
 * call passes that handle to the driver and routes the returned status through Check, and Dispose
 * clears the task. Channel creation bundles its settings with Properties, while getters and
 * setters name task or channel properties by string key. Calls belong after a successful
 * constructor and before Dispose, since Dispose zeroes the shared handle.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DAQmx.Simulated;

namespace NationalInstruments.DAQmx.Api.Internal;

/// <summary>
/// The driver calls of a task: each passes its status to DaqException.ThrowOnError.
/// </summary>
internal sealed partial class DaqTask
{
    private readonly ILogger logger;
    /// <summary>
    /// Handle shared by every member; zero marks a disposed task.
    /// </summary>
    private nuint taskHandle;

    public DaqTask(string taskName, ILogger logger)
    {
        this.logger = logger;
        // If Check throws here, construction fails and no DaqTask exists to dispose.
        Check(SimulatedDriver.CreateTask(taskName, out taskHandle));
    }

    public void Dispose()
    {
        // The zero check makes a second Dispose do nothing; ClearTask's status is not passed to
        // Check.
        if (taskHandle != 0)
        {
            SimulatedDriver.ClearTask(taskHandle);
            taskHandle = 0;
        }
    }

    private void Check(int status) => DaqException.ThrowOnError(status, logger);

    private static Dictionary<string, object> Properties(params (string Name, object Value)[] properties)
    {
        // Keys compare case-insensitively and the indexer overwrites, so duplicates keep the last
        // value: ("COPulseFreq", 1.0) then ("copulsefreq", 2.0) yields one entry holding 2.0.
        var dictionary = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach (var (name, value) in properties)
        {
            dictionary[name] = value;
        }

        return dictionary;
    }

    public void CreateDIChan(string lines, string nameToAssignToLines, LineGrouping lineGrouping) => Check(SimulatedDriver.CreateChannel(taskHandle, "DI", lines, nameToAssignToLines, Properties(("DILineGrouping", lineGrouping))));

    public void CreateDOChan(string lines, string nameToAssignToLines, LineGrouping lineGrouping) => Check(SimulatedDriver.CreateChannel(taskHandle, "DO", lines, nameToAssignToLines, Properties(("DOLineGrouping", lineGrouping))));

    public void GetPhysicalChanName(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "PhysicalChanName", out data));

    public void GetTaskChannels(out string data) => Check(SimulatedDriver.GetTaskChannels(taskHandle, out data));

    public void GetTaskDevices(out string data) => Check(SimulatedDriver.GetTaskDevices(taskHandle, out data));

    public void GetReadChannelsToRead(out string data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "ReadChannelsToRead", out data));

    public void GetReadAvailSampPerChan(out uint data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "ReadAvailSampPerChan", out data));

    public void IsTaskDone(out int isTaskDone) => Check(SimulatedDriver.IsTaskDone(taskHandle, out isTaskDone));

    public void StartTask() => Check(SimulatedDriver.StartTask(taskHandle));

    public void StopTask() => Check(SimulatedDriver.StopTask(taskHandle));

    /// <summary>
    /// The driver receives the enum member's name minus its first four characters, so a member
    /// named TaskCommit would send Commit; any name shorter than four characters makes Substring
    /// throw.
    /// </summary>
    public void TaskControl(TaskMode action) => Check(SimulatedDriver.TaskControl(taskHandle, action.ToString().Substring("Task".Length)));

    public void ResetSampClkRate() => Check(SimulatedDriver.ResetTaskProperty(taskHandle, "SampClkRate"));

    public void SetSampTimingType(SampleTimingType data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "SampTimingType", data));

    public void GetSampClkRate(out double data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "SampClkRate", out data));

    public void SetSampClkRate(double data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "SampClkRate", data));

    public void GetSampClkMaxRate(out double data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "SampClkMaxRate", out data));

    public void SetSampQuantSampMode(AcquisitionType data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "SampQuantSampMode", data));

    public void SetSampQuantSampPerChan(ulong data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "SampQuantSampPerChan", data));

    public void ReadDigitalLines(int numSampsPerChan, double timeout, FillMode fillMode, byte[] readArray, out int sampsPerChanRead, out int numBytesPerSamp)
    {
        // Set before the read, so the reported size is one byte per line sample whatever the
        // driver returns.
        numBytesPerSamp = 1;
        Check(SimulatedDriver.ReadDigitalLines(taskHandle, numSampsPerChan, readArray, out sampsPerChanRead));
    }

    /// <summary>
    /// Any nonzero autoStart, such as 1 or -1, becomes true for the driver.
    /// </summary>
    public void WriteDigitalLines(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, out int sampsPerChanWritten) => Check(SimulatedDriver.WriteDigitalLines(taskHandle, numSampsPerChan, autoStart != 0, writeArray, out sampsPerChanWritten));

    public void InternalSaveTaskToString(string taskName, TaskStringFormat format, out string taskString) => Check(SimulatedDriver.SaveTask(taskHandle, out taskString));
}
