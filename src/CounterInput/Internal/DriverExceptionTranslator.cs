using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal
{
    /// <summary>
    /// Counter-specific translator for driver errors.
    /// </summary>
    public sealed class DriverExceptionTranslator : BaseDriverExceptionTranslator
    { }
}
