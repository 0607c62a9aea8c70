using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Triggers;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.Timing;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    /// <summary>
    /// Source Capabilities class.
    /// </summary>
    internal sealed class SourceCapabilities : BaseSourceCapabilities, NationalInstruments.InstrumentFramework.AnalogInput.ISourceCapabilities, ISourceCapabilities
    {
        /// <summary>
        /// Captured once at construction; later device changes are not reflected.
        /// </summary>
        private readonly IEnumerable<SensorType> supportedSensorTypes;
        private readonly IAnalogInputReflectionFactory reflectionFactory;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="deviceManager">Manages Devices.</param>
        /// <param name="source">Source device/channel name.</param>
        /// <param name="deviceInfo">The IDAQmxDeviceInformation service.</param>
        /// <param name="reflectionFactory">IAnalogInputReflectionFactory.</param>
        public SourceCapabilities(IDeviceManager deviceManager, string source, IDAQmxDeviceInformation deviceInfo, IAnalogInputReflectionFactory reflectionFactory)
            : base(deviceManager, source, deviceInfo)
        {
            this.reflectionFactory = reflectionFactory;
            // The device is queried once here, and only its sensor types and terminal
            // configurations are kept.
            IAnalogInputDevice device = this.reflectionFactory.CreateDevice(this.DeviceManager, this.Source, this.DAQmxDeviceInformation);
            this.supportedSensorTypes = device.SupportedSensorTypes;
            this.SupportedTerminalConfigurations = device.SupportedTerminalConfigurations;
        }

        /// <summary>
        /// Gets the slot number.
        /// </summary>
        public override uint SlotNumber
        {
            // A new device object is created on every read instead of reusing the constructor's
            // device.
            get { return this.reflectionFactory.CreateDevice(this.DeviceManager, this.Source, this.DAQmxDeviceInformation).SlotNumber; }
        }

        /// <summary>
        /// Gets the supported UI info.
        /// </summary>
        public override IEnumerable<IKeyedEnumValueInformation> SupportedUIInformation
        {
            // The query is deferred, so the provider is called again on every enumeration.
            get { return this.supportedSensorTypes.Select(sensor => UIInformationProvider.GetSupportedUIInformation(sensor)); }
        }

        /// <summary>
        /// Gets the terminal configurations supported by the device. Each device supports a default terminal configuration,
        /// which is <see cref="TerminalConfiguration"/>.Default.
        /// </summary>
        public IEnumerable<TerminalConfiguration> SupportedTerminalConfigurations
        {
            get;
        }

        private IAnalogInputReflectionFactory ReflectionFactory
        {
            get { return this.reflectionFactory; }
        }

        /// <summary>
        /// Timing Types.
        /// </summary>
        /// <param name="deviceManager">Device manager.</param>
        /// <param name="source">Source device name.</param>
        /// <param name="deviceInfo">The IDAQmxDeviceInformation service.</param>
        /// <returns>List of supported conversion of timing types per acquisition type.</returns>
        public static IEnumerable<TimingType> TimingTypes(IDeviceManager deviceManager, string source, IDAQmxDeviceInformation deviceInfo)
        {
            // A new timing reflection object is built on each call; nothing is cached.
            NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal.Timing timing = new NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal.Timing(deviceManager, source, deviceInfo);
            return timing.SupportedTimingTypes;
        }

        /// <summary>
        /// Poll Interval.
        /// </summary>
        /// <param name="deviceManager">Device manager.</param>
        /// <param name="source">Source device name.</param>
        /// <param name="deviceInfo">The IDAQmxDeviceInformation service.</param>
        /// <returns>Polling interval.</returns>
        public static double PollInterval(IDeviceManager deviceManager, string source, IDAQmxDeviceInformation deviceInfo)
        {
            NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal.Timing timing = new NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal.Timing(deviceManager, source, deviceInfo);
            return timing.PollInterval;
        }

        /// <summary>
        /// Ranges For Sensor.
        /// </summary>
        /// <param name="channelParameters">Channel parameters.</param>
        /// <param name="sensorParameters">Sensor parameters</param>
        /// <returns>List of supported conversion of range.</returns>
        public IEnumerable<IRange> RangesForSensor(NationalInstruments.InstrumentFramework.AnalogInput.IChannelParameters channelParameters, ISensorParameters sensorParameters)
        {
           // The range depends on the channel's own source and terminal configuration, not
           // this.Source.
           return this.reflectionFactory.CreateChannel(
               this.DeviceManager,
               channelParameters.Source,
               sensorParameters,
               this.DAQmxDeviceInformation,
               channelParameters.TerminalConfiguration)
            .SupportedRanges;
        }

        /// <summary>
        /// Default Coupling for Sensor.
        /// </summary>
        /// <param name="channelParameters">Channel parameters.</param>
        /// <param name="sensorParameters">Sensor parameters</param>
        /// <returns>Default Coupling.</returns>
        public Coupling DefaultCouplingForSensor(NationalInstruments.InstrumentFramework.AnalogInput.IChannelParameters channelParameters, ISensorParameters sensorParameters)
        {
            // This uses the same channel construction as RangesForSensor, so coupling follows the
            // channel's terminal configuration.
            return this.reflectionFactory.CreateChannel(
                this.DeviceManager,
                channelParameters.Source,
                sensorParameters,
                this.DAQmxDeviceInformation,
                channelParameters.TerminalConfiguration)
                .DefaultCoupling;
        }

        /// <summary>
        /// Supported Couplings For Sensor.
        /// </summary>
        /// <param name="channelParameters">Channel parameters.</param>
        /// <param name="sensorParameters">Sensor parameters</param>
        /// <returns>List of supported conversion of couplings.</returns>
        public IEnumerable<Coupling> SupportedCouplingsForSensor(NationalInstruments.InstrumentFramework.AnalogInput.IChannelParameters channelParameters, ISensorParameters sensorParameters)
        {
            return this.reflectionFactory.CreateChannel(
                this.DeviceManager,
                channelParameters.Source,
                sensorParameters,
                this.DAQmxDeviceInformation,
                channelParameters.TerminalConfiguration)
                .SupportedCouplings;
        }

        /// <summary>
        /// Discrete Excitation Values For Sensor.
        /// </summary>
        /// <param name="sensorParameters">Sensor parameters</param>
        /// <returns>List of supported discrete excitation values.</returns>
        public IEnumerable<double> GetDiscreteExcitationValuesForSensor(ISensorParameters sensorParameters)
        {
            // It uses this.Source with the default terminal configuration. The cast throws
            // InvalidCastException if the channel built for this sensor does not implement
            // IExcitationChannel.
            return ((IExcitationChannel)this.reflectionFactory.CreateChannel(
                this.DeviceManager,
                this.Source,
                sensorParameters,
                this.DAQmxDeviceInformation,
                TerminalConfiguration.Default))
                .SupportedExcitationValues;
        }

        /// <summary>
        /// Get Default Shunt Value.
        /// </summary>
        /// <param name="sensorParameters">Sensor parameters</param>
        /// <returns>Default value for the sensor.</returns>
        public double GetDefaultShuntValue(ISensorParameters sensorParameters)
        {
            // Non-current sensors get 0 rather than an error, so the cast is only attempted for
            // Current.
            return sensorParameters.SensorType == SensorType.Current ?
                   ((CurrentChannel)this.reflectionFactory.CreateChannel(
                   this.DeviceManager,
                   this.Source,
                   sensorParameters,
                   this.DAQmxDeviceInformation,
                   TerminalConfiguration.Default))
                   .DefaultShuntValue : 0;
        }

        /// <summary>
        /// Get Supported Shunt Locations.
        /// </summary>
        /// <param name="sensorParameters">Sensor parameters</param>
        /// <returns>Supported values for the sensor.</returns>
        public IEnumerable<ShuntLocation> GetSupportedShuntLocations(ISensorParameters sensorParameters)
        {
            // Non-current sensors get an empty sequence, which avoids the CurrentChannel cast.
            return sensorParameters.SensorType == SensorType.Current ?
                   ((CurrentChannel)this.reflectionFactory.CreateChannel(
                   this.DeviceManager,
                   this.Source,
                   sensorParameters,
                   this.DAQmxDeviceInformation,
                   TerminalConfiguration.Default))
                   .SupportedShuntResistorLocations : Enumerable.Empty<ShuntLocation>();
        }

        /// <summary>
        /// Shunt Calibration Resistances For Sensor.
        /// </summary>
        /// <param name="sensorParameters">Sensor parameters</param>
        /// <returns>List of supported discrete shunt calibration resistance values.</returns>
        public IEnumerable<double> GetShuntCalibrationResistancesForSensor(ISensorParameters sensorParameters)
        {
            // Both the channel cast and the sensorParameters cast require bridge types; any other
            // sensor throws InvalidCastException.
            return ((BridgeChannel)this.reflectionFactory.CreateChannel(
                this.DeviceManager,
                this.Source,
                sensorParameters,
                this.DAQmxDeviceInformation,
                TerminalConfiguration.Default))
                .GetSupportedShuntCalibrationResistances((NationalInstruments.InstrumentFramework.AnalogInput.Bridge.SensorParameters)sensorParameters);
        }

        /// <summary>
        /// Shunt Calibration Sources For Sensor.
        /// </summary>
        /// <param name="sensorParameters">Sensor parameters</param>
        /// <returns>List of supported discrete shunt calibration source values.</returns>
        public IEnumerable<ShuntCalibrationSource> GetShuntCalibrationSourcesForSensor(ISensorParameters sensorParameters)
        {
            // The same bridge-only precondition as the shunt resistances applies: the casts throw
            // for other sensors.
            return ((BridgeChannel)this.reflectionFactory.CreateChannel(
                this.DeviceManager,
                this.Source,
                sensorParameters,
                this.DAQmxDeviceInformation,
                TerminalConfiguration.Default))
                .GetSupportedShuntCalibrationSources((NationalInstruments.InstrumentFramework.AnalogInput.Bridge.SensorParameters)sensorParameters);
        }

        /// <summary>
        /// Discrete Excitation Sources For Sensor.
        /// </summary>
        /// <param name="sensorParameters">Sensor parameters</param>
        /// <returns>List of supported discrete current excitation source values.</returns>
        public IEnumerable<ExcitationSource> GetSupportedCurrentExcitationSourcesForSensor(ISensorParameters sensorParameters)
        {
            // This throws InvalidCastException if the channel lacks excitation support.
            return ((IExcitationChannel)this.reflectionFactory.CreateChannel(
                this.DeviceManager,
                this.Source,
                sensorParameters,
                this.DAQmxDeviceInformation,
                TerminalConfiguration.Default))
                .SupportedExcitationSources;
        }
    }
}
