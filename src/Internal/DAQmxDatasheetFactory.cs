/*
 * Exposes a datasheet factory built from the given JSON path through the DAQmx datasheet factory
 * interface.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    internal sealed class DAQmxDatasheetFactory : DatasheetFactory, IDAQmxDatasheetFactory
    {
        public DAQmxDatasheetFactory(string jsonPath)
            : base(jsonPath)
        {
        }
    }
}
