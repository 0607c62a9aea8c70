/*
 * Counter-output exception translator that adds nothing to BaseDriverExceptionTranslator's
 * behavior.
 */
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterOutput.Internal
{
    public sealed class DriverExceptionTranslator : BaseDriverExceptionTranslator
    {
        #region constructors

        public DriverExceptionTranslator()
        { }

        #endregion constructors
    }
}
