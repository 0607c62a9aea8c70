/*
 * Declares the calls shared by all kinds of task: digital line channels, channel and device
 * lookups, starting, stopping and controlling the task, sample clock and sample quantity settings,
 * reading and writing digital lines, and saving the task to a string. Queries return their values
 * through out parameters.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// One driver task; every member is one driver call, and a failed call throws DaqException.
    /// </summary>
    internal partial interface IDaqTask
    {
        void CreateDIChan(string lines, string nameToAssignToLines, LineGrouping lineGrouping);

        void CreateDOChan(string lines, string nameToAssignToLines, LineGrouping lineGrouping);

        void GetPhysicalChanName(string channel, out string data);

        void GetTaskChannels(out string data);

        void GetTaskDevices(out string data);

        void GetReadChannelsToRead(out string data);

        void GetReadAvailSampPerChan(out uint data);

        void IsTaskDone(out int isTaskDone);

        void StartTask();

        void StopTask();

        void TaskControl(TaskMode action);

        void ResetSampClkRate();

        void SetSampTimingType(SampleTimingType data);

        void GetSampClkRate(out double data);

        void SetSampClkRate(double data);

        void GetSampClkMaxRate(out double data);

        void SetSampQuantSampMode(AcquisitionType data);

        void SetSampQuantSampPerChan(ulong data);

        /// <summary>
        /// Besides the samples per channel read, reports through numBytesPerSamp how many bytes
        /// each sample takes, which a caller needs to split readArray into samples.
        /// </summary>
        void ReadDigitalLines(int numSampsPerChan, double timeout, FillMode fillMode, byte[] readArray, out int sampsPerChanRead, out int numBytesPerSamp);

        void WriteDigitalLines(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, out int sampsPerChanWritten);

        void InternalSaveTaskToString(string taskName, TaskStringFormat format, out string taskString);
    }
}
