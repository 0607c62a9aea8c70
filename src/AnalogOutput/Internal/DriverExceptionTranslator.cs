using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal
{
    /// <summary>
    /// Uses the base translator unchanged for analog output.
    /// </summary>
    public sealed class DriverExceptionTranslator : BaseDriverExceptionTranslator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverExceptionTranslator"/> class.
        /// </summary>
        public DriverExceptionTranslator()
        {
        }
    }
}
