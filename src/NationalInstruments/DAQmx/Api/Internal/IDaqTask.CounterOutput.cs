/*
 * Declares the counter output calls of a task: creating a pulse channel from a frequency and duty
 * cycle, configuring implicit timing, and setting the pulse's duty cycle, frequency, initial
 * delay, idle state and output terminal. Of these, only the terminal can also be read.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// The counter-output calls of a task.
    /// </summary>
    internal partial interface IDaqTask
    {
        void CreateCOPulseChanFreq(string counter, string nameToAssignToChannel, FrequencyUnits2 units, Level1 idleState, double initialDelay, double freq, double dutyCycle);

        void CfgImplicitTiming(AcquisitionType sampleMode, ulong sampsPerChan);

        void SetCOPulseDutyCyc(string channel, double data);

        void SetCOPulseFreq(string channel, double data);

        void SetCOPulseFreqInitialDelay(string channel, double data);

        void SetCOPulseIdleState(string channel, Level1 data);

        void GetCOPulseTerm(string channel, out string data);

        void SetCOPulseTerm(string channel, string data);
    }
}
