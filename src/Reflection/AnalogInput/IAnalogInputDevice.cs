using NationalInstruments.InstrumentFramework.AnalogInput;
using System.Collections.Generic;
using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput
{
	/// <summary>
	/// Represents an analog input device.
	/// </summary>
	internal interface IAnalogInputDevice
	{
		/// <summary>
		/// Gets a value indicating whether [analog triggers supported].
		/// </summary>
		/// <value>
		///   <c>true</c> if [analog triggers supported]; otherwise, <c>false</c>.
		/// </value>
		bool AnalogTriggersSupported { get; }

		/// <summary>
		/// Gets a value indicating whether [digital triggers supported].
		/// </summary>
		/// <value>
		///   <c>true</c> if [digital triggers supported]; otherwise, <c>false</c>.
		/// </value>
		bool DigitalTriggersSupported { get; }

		/// <summary>
		/// Gets a value indicating whether device supports chop enable or not
		/// </summary>
		bool SupportsChopEnable { get; }

		/// <summary>
		/// Gets an enumerator listing all subset of supported sensor types.
		/// </summary>
		/// <value>
		/// The supported sensor types.
		/// </value>
		IEnumerable<SensorType> SupportedSensorTypes { get; }

		/// <summary>
		/// Gets an enumerable listing all supported measurement types.
		/// </summary>
		/// <value>
		/// The supported measurement types.
		/// </value>
		IEnumerable<NationalInstruments.DAQmx.Api.Internal.AIMeasurementType> SupportedMeasurementTypes { get; }
		/// <summary>
		/// Gets an enumerable listing all physical channels.
		/// </summary>
		/// <value>
		/// The supported physical channel names.
		/// </value>
		IEnumerable<string> PhysicalChannels { get; }

		/// <summary>
		/// Gets the default sensor type.
		/// </summary>
		/// <value>
		/// The default sensor type.
		/// </value>
		SensorType DefaultSensorType { get; }

		/// <summary>
		/// Gets an enumerable listing all supported analog input terminals. 
		/// </summary>
		/// <value>
		/// The supported analog input terminals.
		/// </value>
		IEnumerable<string> SupportedAnalogTerminals { get; }

		/// <summary>
		/// Gets an enumerable listing all supported bridge ranges.
		/// </summary>
		/// <value>
		/// Enumeration of bridge ranges.
		/// </value>
		IEnumerable<double> BridgeRanges { get; }

		/// <summary>
		/// Gets a value indicating whether this instance can configure bridge resistance.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance can configure bridge resistance; otherwise, <c>false</c>.
		/// If this value is <c>false</c>, the <see cref="DefaultBridgeResistance"/> can be used instead.
		/// </value>
		bool CanConfigureBridgeResistance { get; }

		/// <summary>
		/// Gets the default bridge resistance.
		/// </summary>
		/// <value>
		/// The default bridge resistance.
		/// </value>
		double DefaultBridgeResistance { get; }

		/// <summary>
		/// Gets a value indicating whether this instance can configure coupling.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can configure coupling; otherwise, <c>false</c>.
		/// </value>
		bool CanConfigureCoupling { get; }

        /// <summary>
        /// Gets an enumerable listing all supported digital reference terminals. 
        /// </summary>
        /// <value>
        /// The supported digital reference terminals.
        /// </value>
        IEnumerable<string> SupportedDigitalReferenceTerminals { get; }

        /// <summary>
        /// Gets an enumerable listing all supported digital start terminals.
        /// </summary>
        /// <value>
        /// The supported digital start terminals.
        /// </value>
        IEnumerable<string> SupportedDigitalStartTerminals { get; }

		/// <summary>
		/// Gets a value indicating whether [can configure lowpass filter cutoff].
		/// </summary>
		/// <value>
		///   <c>true</c> if [can configure lowpass filter cutoff]; otherwise, <c>false</c>.
		/// </value>
		bool CanConfigureLowpassFilterCutoff { get; }

		/// <summary>
		/// Gets the supported lowpass filter cutoffs.
		/// </summary>
		/// <value>
		/// The supported lowpass filter cutoffs.
		/// </value>
		IEnumerable<double> SupportedLowpassFilterCutoffs { get; }

		/// <summary>
		/// Gets a value indicating whether [time triggers supported].
		/// </summary>
		/// <value>
		///   <c>true</c> if [time triggers supported]; otherwise, <c>false</c>.
		/// </value>
		bool TimeTriggersSupported { get; }

		/// <summary>
		/// Gets the terminal names.
		/// </summary>
		/// <value>
		/// The terminals.
		/// </value>
		IEnumerable<string> Terminals { get; }

		/// <summary>
		/// Gets the supported internal current excitation values.
		/// </summary>
		/// <value>
		/// The supported internal current excitation values.
		/// </value>
		IEnumerable<double> SupportedInternalCurrentExcitationValues { get; }

		/// <summary>
		/// Gets the supported iepe current excitation values.
		/// </summary>
		/// <value>
		/// The supported iepe current excitation values.
		/// </value>
		IEnumerable<double> SupportedIepeCurrentExcitationValues { get; }

		/// <summary>
		/// Gets the coupling API disabled coupling.
		/// </summary>
		/// <value>
		/// The coupling API disabled coupling.
		/// </value>
		Coupling CouplingApiDisabledCoupling { get; }

		/// <summary>
		/// Gets the supported terminal configurations.
		/// </summary>
		/// <value>
		/// The supported terminal configurations.
		/// </value>
		IEnumerable<TerminalConfiguration> SupportedTerminalConfigurations { get; }

		/// <summary>
		/// Gets a value indicating whether the rate minimum must be set before the rate maximum is read.
		/// </summary>
		/// <value>
		///   <c>True</c> if rate maximums are dependent on the module configuration, otherwise they are independent.
		/// </value>
		bool RequiresSetMinRateBeforeGetMaxRate { get; }

        /// <summary>
        /// Gets a value indicating whether this device is multiple bank device.
        /// </summary>
        /// <value><c>true</c> if this device is multiple bank device; otherwise, <c>false</c>.</value>
        bool IsBankDevice { get; }

        /// <summary>
        /// Gets the product name of the device.
        /// </summary>
        /// <value>The product name of the device.</value>
        string ProductName { get; }

        /// <summary>
        /// Gets the slot number of a multi-bank device.
        /// N Series, M Series, and Legacy devices return 0
        /// </summary>
        /// <value>The slot number of this device.</value>
        uint SlotNumber { get; }

        /// <summary>
        /// Gets the type of bus used for the device.
        /// </summary>
        /// <value>The type of bus used for the device.</value>
        BusType BusType { get; }

        /// <summary>
        /// Gets the ADC timing modes supported by the device 
        /// </summary>
        /// <value>List of supported ADC timing modes</value>
        IEnumerable<NationalInstruments.DAQmx.Api.Internal.ADCTimingMode> SupportedADCTimingModes { get; }

        /// <summary>
        /// Gets the custom ADC timing modes supported by the device
        /// </summary>
        /// <value> List of custom timing modes supported by the device </value>
        IEnumerable<uint> ADCCustomTimingModeRange { get; }

        /// <summary>
        /// Gets the default value of DAQmx_AI_ADCTimingMode property
        /// </summary>
        /// <value>The default ADC timing mode of the device</value>
        NationalInstruments.DAQmx.Api.Internal.ADCTimingMode DefaultADCTimingMode { get; }

        /// <summary>
        /// Returns true if filter parameters are changeable, 
        /// false otherwise
        /// </summary>
        bool SupportsFilterEnable { get; }

        /// <summary>
        /// Gets default value of filter enable attribute 
        /// </summary>
        bool DefaultFilterEnableValue { get; }

        /// <summary>
        /// Returns true if filter must be enabled 
        /// false otherwise
        /// </summary>
        bool FilterMustBeEnabled { get; }

        /// <summary>
        /// Returns true if filter frequency value is changeable, 
        /// false otherwise
        /// </summary>
        bool SupportsFilterFrequency { get; }

        /// <summary>
        /// Returns true if filter order is changeable 
        /// false otherwise
        /// </summary>
        bool SupportsFilterOrder { get; }

        /// <summary>
        /// Returns all the possible of orders of the Brickwall filter.
        /// </summary>
        IEnumerable<uint> BrickwallFilterOrders { get; }

        /// <summary>
        /// Returns all the possible of orders of the Comb filter.
        /// </summary>
        IEnumerable<uint> CombFilterOrders { get; }

        /// <summary>
        /// Returns all the possible sample rate divisors of the Comb filter.
        /// </summary>
        IEnumerable<double> CombFilterSampleRateDivisors { get; }

        /// <summary>
        /// Returns all the possible of orders of the Butterworth filter.
        /// </summary>
        IEnumerable<uint> ButterworthFilterOrders { get; }

        /// <summary>
        /// Returns all the possible sample clock timebase multipliers of the Butterworth filter.
        /// </summary>
        IEnumerable<double> ButterworthSampleClockTimebaseMultipliers { get; }

        /// <summary>
        /// Returns true if filter response is changeable 
        /// False otherwise 
        /// </summary>
        bool SupportsFilterResponse { get; }

        /// <summary>
        /// Gets the supported filter responses 
        /// </summary>
        IEnumerable<NationalInstruments.DAQmx.Api.Internal.FilterResponse1> SupportedFilterResponses { get; }

        /// <summary>
        /// Gets the default value of filter response 
        /// </summary>
        NationalInstruments.DAQmx.Api.Internal.FilterResponse1 DefaultFilterResponse { get; }
        
        /// <summary>
        /// Gets the supported discrete filter frequencies.
        /// </summary>
        IEnumerable<double> SupportedDiscreteFilterFrequencies { get; }

        /// <summary>
        /// Returns true if one can define per channel filter settings
        /// False otherwise
        /// </summary>
        bool SupportsPerChannelFilterSettings { get; }

        /// <summary>
        /// Retrieves a value indicating whether this <see cref="IAnalogInputDevice"/> supports shunt calibration.
        /// </summary>
        bool SupportsShuntCalibration { get; }

        /// <summary>
        /// Retrieves a value indicating whether this <see cref="IAnalogInputDevice"/> supports shunt source configuration.
        /// </summary>
        bool SupportsShuntCalibrationSourceConfiguration { get; }

        /// <summary>
        /// Retrieves a value indicating whether this <see cref="IAnalogInputDevice"/> supports shunt resistance configuration.
        /// </summary>
        bool SupportsShuntCalibrationResistanceConfiguration { get; }

        /// <summary>
        /// Retrieves the supported shunt resistance values.
        /// </summary>
        IEnumerable<double> SupportedShuntCalibrationResistances { get; }

        /// <summary>
        /// Returns true if power fault detection is supported
        /// </summary>
        bool SupportsPowerFaultDetection { get; }

        /// <summary>
        /// Returns true if current threshold detection is supported
        /// </summary>
        bool SupportsCurrentThresholdDetection { get; }
    }

    /// <summary>
    /// Factory class for creating reflection classes.
    /// </summary>
    internal interface IAnalogInputReflectionFactory
	{
		/// <summary>
		/// Creates an instance of <see cref="IAnalogInputDevice"/>.
		/// </summary>
		/// <param name="deviceManager">The device manager.</param>
		/// <param name="source">The reflection channel.</param>
		/// <param name="deviceInfo">The device information</param>
		/// <returns>An instance of <see cref="IAnalogInputDevice"/>.</returns>
		IAnalogInputDevice CreateDevice(IDeviceManager deviceManager, string source, NationalInstruments.InstrumentFramework.DAQmx.Internal.IDAQmxDeviceInformation deviceInfo = null);

		/// <summary>
		/// Creates an instance of <see cref="Internal.Channel"/> for the given physical channel.
		/// </summary>
		/// <param name="deviceManager">The device manager.</param>
		/// <param name="physicalChannelName">The reflection channel.</param>
		/// <param name="sensorParameters">The sensor parameters.</param>
		/// <param name="deviceInfo">The device information.</param>
		/// <param name="terminalConfiguration">Terminal configuration of each channel.</param>
		/// <returns>An instance of <see cref="Internal.Channel"/> for the given physical channel.</returns>
		Internal.Channel CreateChannel(IDeviceManager deviceManager, string physicalChannelName,
            ISensorParameters sensorParameters,
            NationalInstruments.InstrumentFramework.DAQmx.Internal.IDAQmxDeviceInformation deviceInfo = null, TerminalConfiguration terminalConfiguration = TerminalConfiguration.Differential);
    }
}
