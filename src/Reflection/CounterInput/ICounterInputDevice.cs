using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.CounterInput;
using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput
{
	/// <summary>
	/// Represents a counter input device.
	/// </summary>
	internal interface ICounterInputDevice
	{
		/// <summary>
		/// Gets the supported counter measurement types.
		/// </summary>
		/// <value>
		/// The supported counter measurement types.
		/// </value>
		IEnumerable<MeasurementType> SupportedCounterTypes { get; }

		/// <summary>
		/// Gets the supported measurement types.
		/// </summary>
		/// <value>
		/// The supported measurement types.
		/// </value>
		IEnumerable<NationalInstruments.DAQmx.Api.Internal.CIMeasurementType> SupportedMeasurementTypes { get; }

		/// <summary>
		/// Gets a value indicating whether [supports multiple counters].
		/// </summary>
		/// <value>
		///   <c>true</c> if [supports multiple counters]; otherwise, <c>false</c>.
		/// </value>
		bool SupportsMultipleCounters { get; }

		/// <summary>
		/// Gets the method of frequency measurement used by the device.
		/// </summary>
		/// <value>
		/// The method of frequency measurement.
		/// </value>
		NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod FrequencyMeasurementMethod { get; }

		/// <summary>
		/// Gets the frequency range of the device.
		/// </summary>
		/// <value>
		/// The frequency range of the device.
		/// </value>
		IEnumerable<double> FrequencyRange { get; }

		/// <summary>
		/// Gets the default pulse ratio value for angular measurement.
		/// </summary>
		/// <value>
		/// The default pulse ratio value for angular measurement.
		/// </value>
		double DefaultPulseRatioForAngularMeasurement { get; }

		/// <summary>
		/// Gets the default pulse ratio value for linear measurement.
		/// </summary>
		/// <value>
		/// The default pulse ratio value for linear measurement.
		/// </value>
		double DefaultPulseRatioForLinearMeasurement { get; }

		/// <summary>
		/// Gets the default decoding type for encoder measurement.
		/// </summary>
		/// <value>
		/// The default encoder type for encoder measurement.
		/// </value>
		NationalInstruments.DAQmx.Api.Internal.EncoderType2 DefaultDecodingTypeForEncoderMeasurement { get; }

		/// <summary>
		/// Gets the default maximum value for angular position measurement.
		/// </summary>
		/// <value>
		/// The default maximum value for angular position measurement.
		/// </value>
		double DefaultMaximumValueForAngularPositionMeasurement { get; }

		/// <summary>
		/// Gets the default maximum value for linear position measurement.
		/// </summary>
		/// <value>
		/// The default maximum value for linear position measurement.
		/// </value>
		double DefaultMaximumValueForLinearPositionMeasurement { get; }

		/// <summary>
		/// Gets the default maximum value for angular velocity measurement.
		/// </summary>
		/// <value>
		/// The default maximum value for angular velocity measurement.
		/// </value>
		double DefaultMaximumValueForAngularVelocityMeasurement { get; }

		/// <summary>
		/// Gets the default maximum value for linear velocity measurement.
		/// </summary>
		/// <value>
		/// The default maximum value for linear velocity measurement.
		/// </value>
		double DefaultMaximumValueForLinearVelocityMeasurement { get; }

		/// <summary>
		/// Gets the default minimum value for angular position measurement.
		/// </summary>
		/// <value>
		/// The default minimum value for angular position measurement.
		/// </value>
		double DefaultMinimumValueForAngularPositionMeasurement { get; }

		/// <summary>
		/// Gets the default minimum value for linear position measurement.
		/// </summary>
		/// <value>
		/// The default minimum value for linear position measurement.
		/// </value>
		double DefaultMinimumValueForLinearPositionMeasurement { get; }

		/// <summary>
		/// Gets the default minimum value for angular velocity measurement.
		/// </summary>
		/// <value>
		/// The default minimum value for angular velocity measurement.
		/// </value>
		double DefaultMinimumValueForAngularVelocityMeasurement { get; }

		/// <summary>
		/// Gets the default minimum value for linear velocity measurement.
		/// </summary>
		/// <value>
		/// The default minimum value for linear velocity measurement.
		/// </value>
		double DefaultMinimumValueForLinearVelocityMeasurement { get; }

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
	internal interface ICounterInputReflectionFactory
	{
		/// <summary>
		/// Creates an instance of <see cref="ICounterInputDevice"/>.
		/// </summary>
		/// <param name="deviceManager">The device manager.</param>
		/// <param name="physicalChannelName">The reflection channel.</param>
		/// <param name="deviceInfo">The device information.</param>
		/// <returns>An instance of <see cref="ICounterInputDevice"/>.</returns>
		ICounterInputDevice CreateDevice(IDeviceManager deviceManager, string physicalChannelName, NationalInstruments.InstrumentFramework.DAQmx.Internal.IDAQmxDeviceInformation deviceInfo = null);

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
