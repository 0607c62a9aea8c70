/*
 * Declares the analog output calls of a task: creating a voltage or current output channel,
 * setting a channel's output minimum and maximum, reading the task's sample timing type, and
 * writing double samples, with the count written per channel coming back through an out parameter.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// The driver calls of the analog output factory.
    /// </summary>
    internal partial interface IDaqTask
    {
        void CreateAOVoltageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, VoltageUnits2 units, string customScaleName);

        void CreateAOCurrentChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, CurrentUnits2 units, string customScaleName);

        void SetAOMin(string channel, double data);

        void SetAOMax(string channel, double data);

        void GetSampTimingType(out SampleTimingType data);

        void WriteAnalogF64(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, double[] writeArray, out int sampsPerChanWritten);
    }
}
