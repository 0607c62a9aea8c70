using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Creates the datasheet of each kind of channel for a product.
    /// </summary>
    internal interface IDAQmxDatasheetFactory : IDatasheetFactory
    {
        IAnalogOutputDatasheet CreateAnalogOutputDatasheet(HardwareIdentifier identifier);

        IDigitalInputDatasheet CreateDigitalInputDatasheet(HardwareIdentifier identifier);

        IDigitalOutputDatasheet CreateDigitalOutputDatasheet(HardwareIdentifier identifier);
    }
}
