using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Creates the datasheet of each kind of channel for a product.
    /// </summary>
    internal interface IDAQmxDatasheetFactory : IDatasheetFactory
    {
        IAnalogInputDatasheet CreateAnalogInputDatasheet(HardwareIdentifier identifier);

        IAnalogOutputDatasheet CreateAnalogOutputDatasheet(HardwareIdentifier identifier);

        IDigitalInputDatasheet CreateDigitalInputDatasheet(HardwareIdentifier identifier);

        IDigitalOutputDatasheet CreateDigitalOutputDatasheet(HardwareIdentifier identifier);

        ICounterInputDatasheet CreateCounterInputDatasheet(HardwareIdentifier identifier);

        ICounterInputDatasheet CreateCounterInputPfiLineDatasheet(HardwareIdentifier identifier);

        ICounterOutputDatasheet CreateCounterOutputDatasheet(HardwareIdentifier identifier);

        ICounterOutputDatasheet CreateCounterOutputPfiLineDatasheet(HardwareIdentifier identifier);
    }
}
