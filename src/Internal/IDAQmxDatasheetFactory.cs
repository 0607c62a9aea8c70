using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Creates the datasheet of each kind of channel for a product.
    /// </summary>
    internal interface IDAQmxDatasheetFactory : IDatasheetFactory
    {
        /// <summary>
        /// Creates the analog input datasheet of the identified product and channel.
        /// </summary>
        IAnalogInputDatasheet CreateAnalogInputDatasheet(HardwareIdentifier identifier);

        /// <summary>
        /// Creates the analog output datasheet of the identified product and channel.
        /// </summary>
        IAnalogOutputDatasheet CreateAnalogOutputDatasheet(HardwareIdentifier identifier);

        /// <summary>
        /// Creates the digital input datasheet of the identified product and line.
        /// </summary>
        IDigitalInputDatasheet CreateDigitalInputDatasheet(HardwareIdentifier identifier);

        /// <summary>
        /// Creates the digital output datasheet of the identified product and line.
        /// </summary>
        IDigitalOutputDatasheet CreateDigitalOutputDatasheet(HardwareIdentifier identifier);

        /// <summary>
        /// Creates the counter input datasheet of the identified product and counter.
        /// </summary>
        ICounterInputDatasheet CreateCounterInputDatasheet(HardwareIdentifier identifier);

        /// <summary>
        /// Creates the counter input datasheet of the identified product's PFI line.
        /// </summary>
        ICounterInputDatasheet CreateCounterInputPfiLineDatasheet(HardwareIdentifier identifier);

        /// <summary>
        /// Creates the counter output datasheet of the identified product and counter.
        /// </summary>
        ICounterOutputDatasheet CreateCounterOutputDatasheet(HardwareIdentifier identifier);

        /// <summary>
        /// Creates the counter output datasheet of the identified product's PFI line.
        /// </summary>
        ICounterOutputDatasheet CreateCounterOutputPfiLineDatasheet(HardwareIdentifier identifier);
    }
}
