/*
 * Holds the frequency, duty cycle, initial delay and idle state of a pulse generator channel as
 * plain settable properties with no validation.
 */
namespace NationalInstruments.InstrumentFramework.DAQmx.CounterOutput.Internal
{
    internal sealed class PulseGeneratorChannelParameters
    {
        public double Frequency
        {
            get;
            set;
        }

        public double DutyCycle
        {
            get;
            set;
        }

        public double InitialDelay
        {
            get;
            set;
        }

        public global::NationalInstruments.DAQmx.Api.Internal.Level1 IdleState
        {
            get;
            set;
        }
    }
}
