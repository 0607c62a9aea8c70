using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.AnalogOutput;
using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;


namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogOutput
{
	/// <summary>
	/// Represents an analog output device.
	/// </summary>
	internal interface IAnalogOutputDevice
	{
		/// <summary>
		/// Gets a value indicating whether this device is multiple bank device.
		/// </summary>
		/// <value><c>true</c> if this device is multiple bank device; otherwise, <c>false</c>.</value>
		bool IsBankDevice { get; }

		/// <summary>
		/// Gets the slot number of a multi-bank device.
		/// N Series, M Series, and Legacy devices return 0
		/// </summary>
		/// <value>The slot number of this device.</value>
		uint SlotNumber { get; }

		/// <summary>
		/// Gets the product name of the device.
		/// </summary>
		/// <value>The product name of the device.</value>
		string ProductName { get; }

		/// <summary>
		/// Gets the type of bus used for the device.
		/// </summary>
		/// <value>The type of bus used for the device.</value>
		BusType BusType { get; }

		/// <summary>
		/// Gets the supported output types.
		/// </summary>
		/// <value>The supported output types.</value>
		IEnumerable<OutputType> SupportedOutputTypes { get; }

		/// <summary>
		/// Gets the current ranges.
		/// </summary>
		/// <value>The current ranges.</value>
		IEnumerable<double> CurrentRanges { get; }

		/// <summary>
		/// Gets the physical channelNames.
		/// </summary>
		/// <value>The physical channelNames.</value>
		IEnumerable<string> PhysicalChannels { get; }
	}

	/// <summary>
	/// Factory class for creating reflection classes.
	/// </summary>
	internal interface IAnalogOutputReflectionFactory
	{
		/// <summary>
		/// Creates an instance of <see cref="IAnalogOutputDevice"/>.
		/// </summary>
		/// <param name="deviceManager">The device manager.</param>
		/// <param name="physicalChannelName">The reflection channel.</param>
		/// <param name="deviceInfo">The device information</param>
		/// <returns>An instance of <see cref="IAnalogOutputDevice"/>.</returns>
		IAnalogOutputDevice CreateDevice(IDeviceManager deviceManager, string physicalChannelName, NationalInstruments.InstrumentFramework.DAQmx.Internal.IDAQmxDeviceInformation deviceInfo = null);

		/// <summary>
		/// Creates an instance of <see cref="Internal.Channel "/> for the given physical channel.
		/// </summary>
		/// <param name="deviceManager">The device manager.</param>
		/// <param name="physicalChannelName">The reflection channel.</param>
		/// <param name="outputType">The output type.</param>
		/// <param name="deviceInfo">The device information.</param>
		/// <returns>An instance of <see cref="Internal.Channel "/> for the given physical channel.</returns>
		Internal.Channel CreateChannel(IDeviceManager deviceManager, string physicalChannelName, OutputType outputType, NationalInstruments.InstrumentFramework.DAQmx.Internal.IDAQmxDeviceInformation deviceInfo = null);
	}
}
