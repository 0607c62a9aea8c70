using System.Collections.Generic;
using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;


namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterOutput
{
	/// <summary>
	/// Represents a counter output device.
	/// </summary>
	internal interface ICounterOutputDevice
	{
		/// <summary>
		/// Gets the physical channels.
		/// </summary>
		/// <value>
		/// The physical channels.
		/// </value>
		IEnumerable<string> PhysicalChannels { get; }

		/// <summary>
		/// Gets the maximum size.
		/// </summary>
		/// <value>
		/// The maximum size.
		/// </value>
		uint MaximumSize { get; }

		/// <summary>
		/// Gets the maximum timebase.
		/// </summary>
		/// <value>
		/// The maximum timebase.
		/// </value>
		int MaximumTimebase { get; }

		/// <summary>
		/// Gets a value indicating whether [bank device].
		/// </summary>
		/// <value>
		///   <c>true</c> if [bank device]; otherwise, <c>false</c>.
		/// </value>
		bool IsBankDevice { get; }

		/// <summary>
		/// Gets the slot number.
		/// </summary>
		/// <value>
		/// The slot number.
		/// </value>
		uint SlotNumber { get; }

		/// <summary>
		/// Gets the name of the product.
		/// </summary>
		/// <value>
		/// The name of the product.
		/// </value>
		string ProductName { get; }

		/// <summary>
		/// Gets the type of the bus.
		/// </summary>
		/// <value>
		/// The type of the bus.
		/// </value>
		BusType BusType { get; }
	}

	/// <summary>
	/// Factory class for creating reflection classes.
	/// </summary>
	internal interface ICounterOutputReflectionFactory
	{
		/// <summary>
		/// Creates an instance of <see cref="ICounterOutputDevice"/>.
		/// </summary>
		/// <param name="deviceManager">The device manager.</param>
		/// <param name="physicalChannelName">The reflection channel.</param>
		/// <param name="deviceInfo">The device information.</param>
		/// <returns>An instance of <see cref="ICounterOutputDevice"/>.</returns>
		ICounterOutputDevice CreateDevice(IDeviceManager deviceManager, string physicalChannelName, NationalInstruments.InstrumentFramework.DAQmx.Internal.IDAQmxDeviceInformation deviceInfo = null);

		/// <summary>
		/// Creates an instance of <see cref="Internal.Channel "/> for the given physical channel.
		/// </summary>
		/// <param name="deviceManager">The device manager.</param>
		/// <param name="physicalChannelName">The reflection channel.</param>
		/// <param name="deviceInfo">The device information.</param>
		/// <returns>An instance of <see cref="Internal.Channel "/> for the given physical channel.</returns>
		Internal.Channel CreateChannel(IDeviceManager deviceManager, string physicalChannelName, NationalInstruments.InstrumentFramework.DAQmx.Internal.IDAQmxDeviceInformation deviceInfo = null);
	}
}
