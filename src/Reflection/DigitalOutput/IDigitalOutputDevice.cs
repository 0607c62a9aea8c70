using System.Collections.Generic;
using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;


namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.DigitalOutput
{
	/// <summary>
	/// Represents a digital output device.
	/// </summary>
	internal interface IDigitalOutputDevice
	{
		/// <summary>
		/// Gets the physical lines.
		/// </summary>
		/// <value>
		/// The physical lines.
		/// </value>
		IEnumerable<string> PhysicalLines { get; }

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
	internal interface IDigitalOutputReflectionFactory
	{
		/// <summary>
		/// Creates an instance of <see cref="IDigitalOutputDevice"/>.
		/// </summary>
		/// <param name="deviceManager">The device manager.</param>
		/// <param name="physicalChannelName">The reflection channel.</param>
		/// <param name="deviceInfo">The device information.</param>
		/// <returns>An instance of <see cref="IDigitalOutputDevice"/>.</returns>
		IDigitalOutputDevice CreateDevice(IDeviceManager deviceManager, string physicalChannelName, NationalInstruments.InstrumentFramework.DAQmx.Internal.IDAQmxDeviceInformation deviceInfo = null);
	}
}
