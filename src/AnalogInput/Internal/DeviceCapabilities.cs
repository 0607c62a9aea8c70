using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.Core;
using NationalInstruments.InstrumentFramework.Timing;
using System.Collections.Concurrent;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using VoltageSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.Voltage.SensorCapabilities;
using ChargeSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.Charge.SensorCapabilities;
using CurrentSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.Current.SensorCapabilities;
using ResistanceSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.Resistance.SensorCapabilities;
using ThermocoupleSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple.SensorCapabilities;
using ThermocoupleType = NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple.ThermocoupleType;
using AccelerationChargeSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.AccelerationCharge.SensorCapabilities;
using FourWireAccelerometerSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.AccelerationFourWire.SensorCapabilities;
using IepeAccelerometerSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.Iepe.Accelerometer.SensorCapabilities;
using BridgeStrainSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.Bridge.Strain.SensorCapabilities;
using LoadCellSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.Bridge.LoadCell.SensorCapabilities;
using CustomSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.Bridge.Custom.SensorCapabilities;
using BridgeConfiguration = NationalInstruments.InstrumentFramework.AnalogInput.Bridge.BridgeConfiguration;
using VelocimeterSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.Iepe.Velocimeter.SensorCapabilities;
using DynamicForceSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.Iepe.DynamicForce.SensorCapabilities;
using MicrophoneSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.Iepe.Microphone.SensorCapabilities;
using EddyCurrentProximityProbeSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.EddyCurrentProximityProbe.SensorCapabilities;
using DisplacementSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.Displacement.SensorCapabilities;
using RtdSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.Rtd.SensorCapabilities;
using ThermistorSensorCapabilities = NationalInstruments.InstrumentFramework.AnalogInput.Thermistor.SensorCapabilities;
using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;
using ExcitationSource = NationalInstruments.InstrumentFramework.AnalogInput.ExcitationSource;
using ShuntElementLocation = NationalInstruments.InstrumentFramework.AnalogInput.ShuntElementLocation;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    /// <summary>
    /// This class encapsulates DAQmx function calls used to retrieve the
    /// AI portion of capabilities.xml.
    /// </summary>
    internal sealed class DeviceCapabilities : BaseDeviceCapabilities, global::NationalInstruments.InstrumentFramework.AnalogInput.IDeviceCapabilities, global::NationalInstruments.InstrumentFramework.Timing.IDeviceCapabilities
    {
        #region Private and Protected Instance Variables

        private readonly IDictionary<SensorType, CreateSensorCapabilitiesDelegate> factoryForSensorCapabilities;
        private readonly Dictionary<string, IEnumerable<string>> measurementSourcesCache = new Dictionary<string, IEnumerable<string>>();
        private readonly bool digitalTriggeringSupported;
        private readonly bool analogTriggeringSupported;
        private readonly bool supportsTimeTriggers;

        private readonly IEnumerable<string> supportedDigitalReferenceTerminals;
        private readonly IEnumerable<string> supportedDigitalStartTerminals;
        private readonly IEnumerable<string> supportedAnalogTerminals;

        private readonly IAnalogInputReflectionFactory reflectionFactory;
        private readonly Dictionary<Tuple<SensorType, string>, ISensorCapabilities> sensorCapabilitiesDictionary = new Dictionary<Tuple<SensorType, string>, ISensorCapabilities>();
        private readonly Object dictionaryLock = new object();

        #endregion

        #region Constructor

        /// <summary>
        /// Create an instance. It maps to a particular device.
        /// </summary>       
        public DeviceCapabilities(IDeviceManager deviceManager,
                                           IDeviceCreationInformation deviceCreationInformation,
                                           IAnalogInputReflectionFactory reflectionFactory,
                                           IDAQmxDatasheetFactory datasheetFactory = null)
            : base(deviceManager, deviceCreationInformation, datasheetFactory)
        {
            this.reflectionFactory = reflectionFactory;

            // Get the supported sensor types and the default sensor type
            IEnumerable<AIMeasurementType> supportedDriverValues = this.GetSupportedMeasurementTypes();
            // Measurement types the converter cannot map to a SensorType are dropped. This list
            // decides which sensor types CapabilitiesForSensorType builds and which ones get the
            // default object.
            this.SupportedSensorTypes = DriverOperations.SensorTypeConverter.ConvertAndFilterValuesFromDriver(supportedDriverValues);			

            IAnalogInputDevice sourceDevice = this.ReflectionFactory.CreateDevice(this.DeviceManager, this.DeviceName, DAQmxDeviceInformation);

            // Cache the terminals
            Terminals = GetTerminals();		
            
            // DefaultSensorType is taken from the device only when some sensor type is supported.
            // Otherwise it keeps the enum's zero value.
            if (this.SupportedSensorTypes.Any())
            {
                DefaultSensorType = sourceDevice.DefaultSensorType;
            }
            // Trigger support and trigger terminals are read once per instance. The Get* and
            // Supports* methods below return these values for any sources argument.
            this.digitalTriggeringSupported = sourceDevice.DigitalTriggersSupported;
            this.analogTriggeringSupported = sourceDevice.AnalogTriggersSupported;
            this.supportsTimeTriggers = sourceDevice.TimeTriggersSupported;

            this.supportedDigitalReferenceTerminals = sourceDevice.SupportedDigitalReferenceTerminals;
            this.supportedDigitalStartTerminals = sourceDevice.SupportedDigitalStartTerminals;
            this.supportedAnalogTerminals = sourceDevice.SupportedAnalogTerminals;
            // Maps each SensorType to the method that builds its capabilities. A sensor type that
            // has no entry here but appears in SupportedSensorTypes makes
            // CapabilitiesForSensorType throw.
            this.factoryForSensorCapabilities = new Dictionary<SensorType, CreateSensorCapabilitiesDelegate>()
            {
                { SensorType.AccelerationCharge, CreateAccelerationChargeSensorCapabilities },
                { SensorType.AccelerationFourWire, CreateAccelerationFourWireSensorCapabilities },
                { SensorType.Accelerometer, CreateAccelerometerSensorCapabilities },
                { SensorType.BridgeForce, CreateBridgeForceCapabilities },
                { SensorType.BridgePressure, CreateBridgePressureCapabilities },
                { SensorType.BridgeStrainGage, CreateBridgeStrainGageCapabilities },
                { SensorType.BridgeTorque, CreateBridgeTorqueCapabilities },
                { SensorType.Charge, CreateChargeSensorCapabilities },
                { SensorType.Current, CreateCurrentSensorCapabilities },
                { SensorType.CustomVoltageWithExcitation, CreateCustomVoltageExcitationCapabilities },
                { SensorType.DynamicForce, CreateDynamicForceSensorCapabilities },
                { SensorType.EddyCurrentProximityProbe, CreateEddyCurrentProximityProbeSensorCapabilities },
                { SensorType.Lvdt, CreateLvdtSensorCapabilities },
                { SensorType.Microphone, CreateMicrophoneSensorCapabilities },
                { SensorType.Resistance, CreateResistanceSensorCapabilities },
                { SensorType.Rtd, CreateRtdSensorCapabilities },
                { SensorType.Rvdt, CreateRvdtSensorCapabilities },
                { SensorType.Thermistor, CreateThermistorCapabilities },
                { SensorType.Thermocouple, CreateThermocoupleSensorCapabilities },
                { SensorType.Velocimeter, CreateVelocimeterSensorCapabilities },
                { SensorType.Voltage, CreateVoltageSensorCapabilities },
            };
        }

        #endregion

        #region Private and Protected Methods

        /// <summary>
        /// Builds the capabilities for one sensor type, using the given physical channel to query
        /// the per-channel values.
        /// </summary>
        private delegate ISensorCapabilities CreateSensorCapabilitiesDelegate(string source);

        /// <summary>
        /// Clears the cached sensor capabilities and supported sources and
        /// refreshes the terminals, since updates may change the underlying hardware.
        /// </summary>
        protected override void UpdateDeviceCapabilities()
        {
            lock (dictionaryLock)
            {
                // Cached sensor capabilities hold source lists, so both caches are cleared
                // together to keep them consistent.
                this.sensorCapabilitiesDictionary.Clear();
                this.measurementSourcesCache.Clear();

                // Cache the terminals
                Terminals = GetTerminals();
            }
        }

        protected override IEnumerable<string> GetSources()
        {
            // The physical channel names of the device, taken from a new reflection device on each
            // call.
            return this.ReflectionFactory.CreateDevice(this.DeviceManager, DeviceName, DAQmxDeviceInformation).PhysicalChannels;
        }

        /// <summary>
        /// Test whether the device is bank device.
        /// </summary>  
        protected override bool IsBankDevice()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).IsBankDevice;
        }

        /// <summary>
        /// Get the device product name.
        /// </summary>
        protected override string GetProductNameFromDatasheets()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).ProductName;
        }

        /// <summary>
        /// Get the device bus type.
        /// </summary>
        protected override BusType GetBusTypeFromDatasheets()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).BusType;
        }

        /// <summary>
        /// Create a DAQmx specific voltage sensor capabilities object which
        /// is cached for single reads with a voltage channel.
        /// </summary>
        private ISensorCapabilities CreateVoltageSensorCapabilities(string source)
        {
            // Get the list of sources that support measurement type voltage
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.Voltage);

            //Use VoltageChannel-specific functions to get the voltage specific range info
            VoltageChannel channel = (VoltageChannel)ReflectionFactory.CreateChannel(DeviceManager, source, VoltageSensorCapabilities.DefaultSensorParameters,
                DAQmxDeviceInformation, TerminalConfiguration.Differential);
            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            bool supportsExcitation = channel.SupportsExcitationConfiguration;
            IEnumerable<ExcitationSource> supportedExcitationSources = channel.SupportedExcitationSources;
            IEnumerable<double> supportedIepeExcitationValues = channel.SupportedIepeExcitationValues;

            return new VoltageSensorCapabilities(supportedSources, supportedUnits, supportsExcitation, supportedExcitationSources, supportedIepeExcitationValues);
        }

        /// <summary>
        /// Create a DAQmx specific voltage charge capabilities object which
        /// is cached for single reads with a charge channel.
        /// </summary>
        private ISensorCapabilities CreateChargeSensorCapabilities(string source)
        {
            // Get the list of sources that support charge
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.Charge);
            IEnumerable<Units> supportedUnits = this.ReflectionFactory.CreateChannel(DeviceManager, source, ChargeSensorCapabilities.DefaultSensorParameters,
                DAQmxDeviceInformation, TerminalConfiguration.Differential).SupportedUnits;

            return new ChargeSensorCapabilities(supportedSources, supportedUnits);
        }

        /// <summary>
        /// Create a DAQmx specific current sensor capabilities object which
        /// is cached for single reads with a current channel.
        /// </summary>
        private ISensorCapabilities CreateCurrentSensorCapabilities(string source) 
        {
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.Current);
            IEnumerable<Units> supportedUnits = this.ReflectionFactory.CreateChannel(DeviceManager, source, CurrentSensorCapabilities.DefaultSensorParameters, 
                DAQmxDeviceInformation, TerminalConfiguration.Differential).SupportedUnits;

            return new CurrentSensorCapabilities(supportedSources, supportedUnits);
        }

        /// <summary>
        /// Create a DAQmx specific resistance sensor capabilities object which
        /// is cached for single reads with a resistance channel.
        /// </summary>   
        private ISensorCapabilities CreateResistanceSensorCapabilities(string source)
        {
            // Get the list of sources that support resistance measurements
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.Resistance);

            // A resistance channel with default parameters is created so its connection types and
            // excitation options can be read.
            ResistanceChannel channel = (ResistanceChannel)this.ReflectionFactory.CreateChannel(DeviceManager, source, ResistanceSensorCapabilities.DefaultSensorParameters,
                DAQmxDeviceInformation, TerminalConfiguration.Differential);
            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ResistanceConnectionType> supportedConnectionTypes = channel.SupportedResistanceConnectionTypes;
            IEnumerable<ExcitationSource> supportedExcitationSources = channel.SupportedExcitationSources;
            IEnumerable<double> supportedExcitationValues = channel.SupportedExcitationValues;

            return new ResistanceSensorCapabilities(supportedSources, supportedUnits, supportedConnectionTypes, supportedExcitationSources, supportedExcitationValues);
        }

        /// <summary>
        /// Create a DAQmx specific thermocouple sensor capabilities object which
        /// is cached for single reads with a thermocouple channel.
        /// </summary>  
        private ISensorCapabilities CreateThermocoupleSensorCapabilities(string source)
        {
            // Get the list of sources that support thermocouple measurements
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.Thermocouple);

            // A thermocouple channel is created with default parameters. Its default range is
            // passed on with the supported types and CJC sources.
            ThermocoupleChannel channel =
                (ThermocoupleChannel)this.ReflectionFactory.CreateChannel(
                    DeviceManager, source, ThermocoupleSensorCapabilities.DefaultSensorParameters, DAQmxDeviceInformation, TerminalConfiguration.Differential);
            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ThermocoupleType> supportedThermocoupleTypes = channel.SupportedThermocoupleTypes;
            IEnumerable<CjcSource> supportedCjcSources = channel.SupportedCjcSources;
            IRange defaultRange = channel.DefaultRange;

            return new ThermocoupleSensorCapabilities(supportedSources, supportedUnits, supportedThermocoupleTypes, supportedCjcSources, defaultRange);
        }

        /// <summary>
        /// Create a DAQmx specific acceleration charge sensor capabilities object which
        /// is cached for single reads with a acceleration charge channel.
        /// </summary>
        private ISensorCapabilities CreateAccelerationChargeSensorCapabilities(string source)
        {
            // Get the sources that support acceleration charge
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.AccelerationCharge);

            IEnumerable<Units> supportedUnits = this.ReflectionFactory.CreateChannel(DeviceManager, source, 
                AccelerationChargeSensorCapabilities.DefaultSensorParameters, DAQmxDeviceInformation, TerminalConfiguration.Differential)
                .SupportedUnits;
            return new AccelerationChargeSensorCapabilities(supportedSources, supportedUnits);
        }

        /// <summary>
        /// Create a DAQmx specific acceleration four wire sensor capabilities object which
        /// is cached for single reads with a acceleration four wire channel.
        /// </summary>  
        private ISensorCapabilities CreateAccelerationFourWireSensorCapabilities(string source)
        {
            // Get the sources that support four-wire accelerometers
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.AccelerationFourWireDCVoltage);

            AccelerationFourWireChannel channel = 
                (AccelerationFourWireChannel)this.ReflectionFactory.CreateChannel(DeviceManager, source, FourWireAccelerometerSensorCapabilities.DefaultSensorParameters,
                DAQmxDeviceInformation, TerminalConfiguration.Differential);

            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ExcitationSource>  excitationSources = channel.SupportedExcitationSources;
            IEnumerable<Units> sensitivityUnits = channel.SupportedSensitivityUnits;
            IEnumerable<double> excitationValues = channel.SupportedExcitationValues;

            return new FourWireAccelerometerSensorCapabilities(supportedSources, supportedUnits, excitationSources, excitationValues, sensitivityUnits);
        }

        /// <summary>
        /// Create a DAQmx specific acceleration sensor capabilities object which
        /// is cached for single reads with a acceleration channel.
        /// </summary>  	
        private ISensorCapabilities CreateAccelerometerSensorCapabilities(string source)
        {
            // Get the sources that support accelerometers
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.Accelerometer);
            AccelerometerChannel channel = 
                (AccelerometerChannel)this.ReflectionFactory.CreateChannel(DeviceManager, source, IepeAccelerometerSensorCapabilities.DefaultSensorParameters,
                DAQmxDeviceInformation, TerminalConfiguration.Differential);
            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ExcitationSource> excitationSources = channel.SupportedExcitationSources;
            IEnumerable<double> excitationValues = channel.SupportedExcitationValues;

            return new IepeAccelerometerSensorCapabilities(supportedSources, supportedUnits, excitationSources, excitationValues);
        }

        /// <summary>
        /// Create a DAQmx specific strain bridge sensor capabilities object which
        /// is cached for single reads with a strain bridge channel.
        /// </summary>  
        private ISensorCapabilities CreateBridgeStrainGageCapabilities(string source)
        {
            // Get the list of sources that support strain gage measurements
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.StrainGage);

            BridgeStrainChannel channel = 
                (BridgeStrainChannel)this.ReflectionFactory.CreateChannel(DeviceManager, source, BridgeStrainSensorCapabilities.DefaultSensorParameters,
                DAQmxDeviceInformation, TerminalConfiguration.Differential);

            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ExcitationSource> excitationSources = channel.SupportedExcitationSources;
            // Excitation values are reported only when internal excitation is available. With only
            // external excitation, the list is empty.
            IEnumerable<double> excitationValues = excitationSources.Contains(ExcitationSource.Internal) ? channel.SupportedExcitationValues : Enumerable.Empty<double>();
            IEnumerable<BridgeConfiguration> supportedBridgeConfigurations = channel.SupportedStrainBridgeConfigurations;

            bool supportsShuntCalibration = channel.SupportsShuntCalibration;
            IEnumerable<ShuntCalibrationSelect> supportedShuntCalibrationSelectValues = channel.SupportedShuntCalibrationSelectValues;
            IEnumerable<ShuntElementLocation> supportedShuntElementLocations = channel.SupportedShuntElementLocations;

            double defaultBridgeResistance = channel.DefaultBridgeResistance;

            return new BridgeStrainSensorCapabilities(supportedSources, supportedUnits, supportedBridgeConfigurations, excitationSources,
                excitationValues, supportsShuntCalibration, supportedShuntCalibrationSelectValues, supportedShuntElementLocations, defaultBridgeResistance);
        }

        /// <summary>
        /// Create a DAQmx specific load cell sensor capabilities object which
        /// is cached for single reads with a load cell channel.
        /// </summary>   
        private ISensorCapabilities CreateBridgeForceCapabilities(string source)
        {
            // Get the list of sources that support force measurements
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.ForceBridge);

            BridgeForceChannel channel = 
                (BridgeForceChannel)this.ReflectionFactory.CreateChannel(DeviceManager, source, LoadCellSensorCapabilities.GetDefaultSensorParameters(SensorType.BridgeForce),
                DAQmxDeviceInformation, TerminalConfiguration.Differential);

            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ExcitationSource> excitationSources = channel.SupportedExcitationSources;
            // Internal excitation gates the excitation values here, just as it does for strain
            // gages.
            IEnumerable<double> excitationValues = excitationSources.Contains(ExcitationSource.Internal) ? channel.SupportedExcitationValues : Enumerable.Empty<double>();
            IEnumerable<BridgeConfiguration> supportedBridgeConfigurations = channel.SupportedBridgeConfigurations;

            bool supportsShuntCalibration = channel.SupportsShuntCalibration;
            IEnumerable<ShuntCalibrationSelect> supportedShuntCalibrationSelectValues = channel.SupportedShuntCalibrationSelectValues;
            IEnumerable<ShuntElementLocation> supportedShuntElementLocations = channel.SupportedShuntElementLocations;

            double defaultBridgeResistance = channel.DefaultBridgeResistance;

            return new LoadCellSensorCapabilities(supportedSources, supportedUnits, supportedBridgeConfigurations, excitationSources, excitationValues, supportsShuntCalibration, supportedShuntCalibrationSelectValues, supportedShuntElementLocations, defaultBridgeResistance);
        }

        /// <summary>
        /// Create a DAQmx specific torque bridge sensor capabilities object which
        /// is cached for single reads with a load cell channel.
        /// </summary>   
        private ISensorCapabilities CreateBridgeTorqueCapabilities(string source)
        {
            // Get the list of sources that support torque measurements
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.TorqueBridge);

            BridgeTorqueChannel channel = 
                (BridgeTorqueChannel)this.ReflectionFactory.CreateChannel(DeviceManager, source, LoadCellSensorCapabilities.GetDefaultSensorParameters(SensorType.BridgeTorque),
                DAQmxDeviceInformation, TerminalConfiguration.Differential);
            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ExcitationSource> excitationSources = channel.SupportedExcitationSources;
            // Excitation values are listed only when internal excitation is supported.
            IEnumerable<double> excitationValues = excitationSources.Contains(ExcitationSource.Internal) ? channel.SupportedExcitationValues : Enumerable.Empty<double>();
            IEnumerable<BridgeConfiguration> supportedBridgeConfigurations = channel.SupportedBridgeConfigurations;

            bool supportsShuntCalibration = channel.SupportsShuntCalibration;
            IEnumerable<ShuntCalibrationSelect> supportedShuntCalibrationSelectValues = channel.SupportedShuntCalibrationSelectValues;
            IEnumerable<ShuntElementLocation> supportedShuntElementLocations = channel.SupportedShuntElementLocations;

            double defaultBridgeResistance = channel.DefaultBridgeResistance;

            return new LoadCellSensorCapabilities(supportedSources, supportedUnits, supportedBridgeConfigurations, excitationSources, excitationValues, supportsShuntCalibration, supportedShuntCalibrationSelectValues, supportedShuntElementLocations, defaultBridgeResistance);
        }

        /// <summary>
        /// Create a DAQmx specific pressure sensor capabilities object which
        /// is cached for single reads with a load cell channel.
        /// </summary>   
        private ISensorCapabilities CreateBridgePressureCapabilities(string source)
        {
            // Get the list of sources that support pressure bridge measurements
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.PressureBridge);

            BridgePressureChannel channel = 
                (BridgePressureChannel)this.ReflectionFactory.CreateChannel(DeviceManager, source, LoadCellSensorCapabilities.GetDefaultSensorParameters(SensorType.BridgePressure),
                DAQmxDeviceInformation, TerminalConfiguration.Differential);

            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ExcitationSource> excitationSources = channel.SupportedExcitationSources;
            // With no internal excitation source, no excitation values are offered.
            IEnumerable<double> excitationValues = excitationSources.Contains(ExcitationSource.Internal) ? channel.SupportedExcitationValues : Enumerable.Empty<double>();
            IEnumerable<BridgeConfiguration> supportedBridgeConfigurations = channel.SupportedBridgeConfigurations;

            bool supportsShuntCalibration = channel.SupportsShuntCalibration;
            IEnumerable<ShuntCalibrationSelect> supportedShuntCalibrationSelectValues = channel.SupportedShuntCalibrationSelectValues;
            IEnumerable<ShuntElementLocation> supportedShuntElementLocations = channel.SupportedShuntElementLocations;

            double defaultBridgeResistance = channel.DefaultBridgeResistance;

            return new LoadCellSensorCapabilities(supportedSources, supportedUnits, supportedBridgeConfigurations, excitationSources,
                excitationValues, supportsShuntCalibration, supportedShuntCalibrationSelectValues, supportedShuntElementLocations, defaultBridgeResistance);
        }

        /// <summary>
        /// Create a DAQmx specific velocimeter sensor capabilities object which
        /// is cached for single reads with a velocimeter channel.
        /// </summary>  	
        private ISensorCapabilities CreateVelocimeterSensorCapabilities(string source)
        {
            // Get the list of sources that support velocimeter
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.VelocityIepeSensor);

            VelocimeterChannel channel = (VelocimeterChannel)this.ReflectionFactory.CreateChannel(DeviceManager, source, 
                VelocimeterSensorCapabilities.DefaultSensorParameters, DAQmxDeviceInformation, TerminalConfiguration.Differential);
            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ExcitationSource> supportedExcitationSources = channel.SupportedExcitationSources;
            IEnumerable<double> supportedExcitationValues = channel.SupportedExcitationValues;

            return new VelocimeterSensorCapabilities(supportedSources, supportedUnits, supportedExcitationSources, supportedExcitationValues);
        }

        /// <summary>
        /// Create a DAQmx specific eddy current sensor capabilities object which
        /// is cached for single reads with an eddy current proximity probe channel.
        /// </summary>
        private ISensorCapabilities CreateEddyCurrentProximityProbeSensorCapabilities(string source)
        {
            // Get the list of sources that support eddy current proximity probe
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.EddyCurrentProximityProbe);
            IEnumerable<Units> supportedUnits = this.ReflectionFactory.CreateChannel(DeviceManager, source, EddyCurrentProximityProbeSensorCapabilities.DefaultSensorParameters, 
                DAQmxDeviceInformation, TerminalConfiguration.Differential).SupportedUnits;

            return new EddyCurrentProximityProbeSensorCapabilities(supportedSources, supportedUnits);
        }

        /// <summary>
        /// Create a DAQmx specific LVDT sensor capabilities object which
        /// is cached for single reads with a LVDT sensor channel.
        /// </summary>
        private ISensorCapabilities CreateLvdtSensorCapabilities(string source)
        {
            // Get the list of sources that support LVDT measurements
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.Lvdt);

            DisplacementLvdtChannel channel = 
                (DisplacementLvdtChannel)this.ReflectionFactory.CreateChannel(DeviceManager, source, DisplacementSensorCapabilities.GetDefaultSensorParameters(SensorType.Lvdt),
                DAQmxDeviceInformation, TerminalConfiguration.Differential);

            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ExcitationSource> excitationSources = channel.SupportedExcitationSources;
            // Excitation values are listed only when internal excitation is supported, and are
            // empty otherwise.
            IEnumerable<double> excitationValues = excitationSources.Contains(ExcitationSource.Internal) ? channel.SupportedExcitationValues : Enumerable.Empty<double>();
            IEnumerable<ExcitationWireMode> excitationWireModes = channel.SupportedExcitationWireModes;

            return new DisplacementSensorCapabilities(supportedSources, supportedUnits, excitationSources, excitationValues, excitationWireModes);
        }

        /// <summary>
        /// Create a DAQmx specific RVDT sensor capabilities object which
        /// is cached for single reads with a RVDT sensor channel.
        /// </summary>
        private ISensorCapabilities CreateRvdtSensorCapabilities(string source)
        {
            // Get the list of sources that support RVDT measurements
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.Rvdt);

            DisplacementRvdtChannel channel = 
                (DisplacementRvdtChannel)this.ReflectionFactory.CreateChannel(DeviceManager, source, DisplacementSensorCapabilities.GetDefaultSensorParameters(SensorType.Rvdt),
                DAQmxDeviceInformation, TerminalConfiguration.Differential);

            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ExcitationSource> excitationSources = channel.SupportedExcitationSources;
            // Excitation values are filled in only when internal excitation is supported.
            IEnumerable<double> excitationValues = excitationSources.Contains(ExcitationSource.Internal) ? channel.SupportedExcitationValues : Enumerable.Empty<double>();
            IEnumerable<ExcitationWireMode> excitationWireModes = channel.SupportedExcitationWireModes;

            return new DisplacementSensorCapabilities(supportedSources, supportedUnits, excitationSources, excitationValues, excitationWireModes);
        }

        /// <summary>
        /// Create a DAQmx specific dynamic force sensor capabilities object which
        /// is cached for single reads with a dynamic force channel.
        /// </summary>
        private ISensorCapabilities CreateDynamicForceSensorCapabilities(string source)
        {
            // Get the list of sources that support dynamic force sensor
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.ForceIepeSensor);

            DynamicForceChannel channel = (DynamicForceChannel)this.ReflectionFactory.CreateChannel(DeviceManager, source, DynamicForceSensorCapabilities.DefaultSensorParameters,
                DAQmxDeviceInformation, TerminalConfiguration.Differential);
            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ExcitationSource> excitationSources = channel.SupportedExcitationSources;
            IEnumerable<double> excitationValues = channel.SupportedExcitationValues;

            return new DynamicForceSensorCapabilities(supportedSources, supportedUnits, excitationSources, excitationValues);
        }

        /// <summary>
        /// Create a DAQmx specific microphone sensor capabilities object which
        /// is cached for single reads with a microphone channel.
        /// </summary>
        private ISensorCapabilities CreateMicrophoneSensorCapabilities(string source)
        {
            // Get the list of sources that support a microphone sensor
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.Microphone);

            MicrophoneChannel channel = (MicrophoneChannel)this.ReflectionFactory.CreateChannel(DeviceManager, source, MicrophoneSensorCapabilities.DefaultSensorParameters,
                DAQmxDeviceInformation, TerminalConfiguration.Differential);
            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ExcitationSource> excitationSources = channel.SupportedExcitationSources;
            IEnumerable<double> excitationValues = channel.SupportedExcitationValues;

            return new MicrophoneSensorCapabilities(supportedSources, supportedUnits, excitationSources, excitationValues);
        }

        /// <summary>
        /// Create a DAQmx specific RTD sensor capabilities object which
        /// is cached for single reads with a RTD sensor channel.
        /// </summary>
        private ISensorCapabilities CreateRtdSensorCapabilities(string source)
        {
            // Get the list of sources that support RTD measurements
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.Rtd);

            RtdChannel channel = (RtdChannel)this.ReflectionFactory.CreateChannel(DeviceManager, source, RtdSensorCapabilities.DefaultSensorParameters,
                DAQmxDeviceInformation, TerminalConfiguration.Differential);
            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ResistanceConnectionType> supportedConnectionTypes = channel.SupportedResistanceConnectionTypes;
            IEnumerable<ExcitationSource> supportedExcitationSources = channel.SupportedExcitationSources;
            IEnumerable<RtdType> supportedRtdTypes = channel.SupportedRtdTypes;
            IEnumerable<double> supportedExcitationValues = channel.SupportedExcitationValues;
            IRange defaultRange = channel.DefaultRange;

            return new RtdSensorCapabilities(supportedSources, supportedUnits, supportedConnectionTypes, supportedExcitationSources, supportedRtdTypes, supportedExcitationValues, defaultRange);
        }

        /// <summary>
        /// Create a DAQmx specific thermistor sensor capabilities object which
        /// is cached for single reads with a thermistor sensor channel.
        /// </summary>
        private ISensorCapabilities CreateThermistorCapabilities(string source)
        {
            // Get the list of sources that support a thermistor sensor
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.Thermistor);

            ThermistorChannel channel = (ThermistorChannel)this.ReflectionFactory.CreateChannel(DeviceManager, source, ThermistorSensorCapabilities.DefaultSensorParameters,
                DAQmxDeviceInformation, TerminalConfiguration.Differential);
            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ResistanceConnectionType> supportedConnectionTypes = channel.SupportedResistanceConnectionTypes;
            // Thermistors report current and voltage excitation sources separately, and both are
            // passed through.
            IEnumerable<ExcitationSource> supportedIexExcitationSources = channel.SupportedIexExcitationSources;
            IEnumerable<ExcitationSource> supportedVexExcitationSources = channel.SupportedVexExcitationSources;
            IRange defaultRange = channel.DefaultRange;

            return new ThermistorSensorCapabilities(supportedSources, supportedUnits, supportedConnectionTypes, supportedIexExcitationSources, supportedVexExcitationSources, defaultRange);
        }

        /// <summary>
        /// Create a DAQmx specific Voltage Excitation Sensor capabilities object which
        /// is cached for single reads with a Voltage sensor channel.
        /// </summary>
        private ISensorCapabilities CreateCustomVoltageExcitationCapabilities(string source)
        {
            // Get the list of sources that support Voltage Excitation measurements
            IEnumerable<string> supportedSources = this.GetSupportedSourcesForMeasurementType(AIMeasurementType.VoltageCustomWithExcitation);

            CustomVoltageWithExcitationChannel channel =
                (CustomVoltageWithExcitationChannel)this.ReflectionFactory.CreateChannel(
                    DeviceManager, source, CustomSensorCapabilities.DefaultSensorParameters, DAQmxDeviceInformation, TerminalConfiguration.Differential);
            IEnumerable<Units> supportedUnits = channel.SupportedUnits;
            IEnumerable<ExcitationSource> excitationSources = channel.SupportedExcitationSources;
            IEnumerable<BridgeConfiguration> supportedBridgeConfigurations = channel.SupportedBridgeConfigurations;
            // Excitation values are listed only when internal excitation is supported.
            IEnumerable<double> excitationValues = excitationSources.Contains(ExcitationSource.Internal) ? channel.SupportedExcitationValues : Enumerable.Empty<double>();

            bool supportsShuntCalibration = channel.SupportsShuntCalibration;
            IEnumerable<ShuntCalibrationSelect> supportedShuntCalibrationSelectValues = channel.SupportedShuntCalibrationSelectValues;
            IEnumerable<ShuntElementLocation> supportedShuntElementLocations = channel.SupportedShuntElementLocations;

            return new CustomSensorCapabilities(supportedSources, supportedUnits, supportedBridgeConfigurations, excitationSources,
                excitationValues, supportsShuntCalibration, supportedShuntCalibrationSelectValues, supportedShuntElementLocations);
        }

        /// <summary>
        /// Returns the union of measurement types reported by each physical channel. Union removes
        /// duplicates, and the result is empty when the device has no sources.
        /// </summary>
        private IEnumerable<AIMeasurementType> GetSupportedMeasurementTypes()
        {
            IEnumerable<AIMeasurementType> supportedTypes = Enumerable.Empty<AIMeasurementType>();

            foreach (string source in Sources)
            {
                IEnumerable<AIMeasurementType> measurementTypesForSource = ReflectionFactory.CreateDevice(DeviceManager, source, DAQmxDeviceInformation).SupportedMeasurementTypes;
                // Union is deferred, so the chain is evaluated each time the result is enumerated.
                // The device is created for each source once, here, when the loop runs.
                supportedTypes = supportedTypes.Union(measurementTypesForSource);
            }

            return supportedTypes;
        }

        private IEnumerable<string> GetSupportedSourcesForMeasurementType(AIMeasurementType measurementType)
        {
            IEnumerable<string> supportedSources;
            // One lock guards both caches, so UpdateDeviceCapabilities cannot clear them while a
            // list is being built or read.
            lock (this.dictionaryLock)
            {
                // The key joins the device name, product identifier and measurement type, so
                // entries for different devices or measurement types stay apart.
                this.measurementSourcesCache.TryGetValue(GetKeyForMeasurementType(measurementType), out supportedSources);
                // A cached empty list is still non-null and is returned, so a measurement type
                // with no sources is not queried again until the cache is cleared.
                if (supportedSources != null)
                {
                    return supportedSources;
                }

                // A source is kept when its own reported measurement types contain the requested
                // type. The list follows the order of Sources, and it may be empty.
                List<string> sourcesList = new List<string>();
                foreach (string source in Sources)
                {
                    IEnumerable<AIMeasurementType> measurementTypes = ReflectionFactory.CreateDevice(DeviceManager, source, DAQmxDeviceInformation).SupportedMeasurementTypes;

                    if (measurementTypes.Any(measType => measType.Equals(measurementType)))
                    {
                        sourcesList.Add(source);
                    }
                }
                // Add is safe here because the lookup above missed under the same lock, so the key
                // is absent.
                this.measurementSourcesCache.Add(GetKeyForMeasurementType(measurementType), sourcesList);
                supportedSources = sourcesList;
            }
            return supportedSources;
        }

        private string GetKeyForMeasurementType(AIMeasurementType measurementType)
        {
            // String concatenation calls the enum's ToString, so the key ends in the member name.
            // For example, device "Dev1", product "X" and Voltage give "Dev1XVoltage".
            return DeviceName + ProductIdentifier + measurementType;
        }

        private IEnumerable<string> GetTerminals()
        {
            // The terminals are read from a new reflection device. The constructor and
            // UpdateDeviceCapabilities store them in Terminals.
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).Terminals;
        }
        #endregion Private and Protected Methods

        #region Public Methods

        /// <summary>
        /// Gets the supported digital reference terminals for the specified set of sources.
        /// </summary>
        /// <param name="sources">The sources of the channels.</param>
        public IEnumerable<string> GetSupportedDigitalReferenceTerminals(IEnumerable<string> sources)
        {
            return supportedDigitalReferenceTerminals;
        }

        /// <summary>
        /// Gets the supported digital start terminals for the specified set of sources.
        /// </summary>
        /// <param name="sources">The sources of the channels.</param>
        public IEnumerable<string> GetSupportedDigitalStartTerminals(IEnumerable<string> sources)
        {
            return supportedDigitalStartTerminals;
        }

        /// <summary>
        /// Gets the supported analog terminals for the specified set of sources.
        /// </summary>
        /// <param name="sources">The sources of the channels.</param>
        public IEnumerable<string> GetSupportedAnalogTerminals(IEnumerable<string> sources)
        {
            return supportedAnalogTerminals;
        }

        /// <summary>
        /// Returns true if the specified sources support time based triggering
        /// </summary>
        /// <param name="sources">The sources of the channels.</param>
        public bool SupportsTimeTriggers(IEnumerable<string> sources)
        {
            return supportsTimeTriggers;
        }

        /// <summary>
        /// Returns true if the specified sources support analog triggering.
        /// </summary>
        /// <param name="sources">The sources of the channels.</param>
        public bool SupportsAnalogTriggers(IEnumerable<string> sources)
        {
            return analogTriggeringSupported;
        }

        /// <summary>
        /// Gets the device's capabilities to sense the specified channel type using 
        /// the specified set of channels.
        /// </summary>
        /// <param name="sensorType">The SensorType of the measurement.</param>
        /// <param name="source">A source for the channel.</param>
        public ISensorCapabilities CapabilitiesForSensorType(SensorType sensorType, string source)
        {
            // Unsupported sensor types get an empty capabilities object and are not cached. Every
            // type in SupportedSensorTypes must have an entry in factoryForSensorCapabilities, or
            // the indexer throws KeyNotFoundException.
            if (!SupportedSensorTypes.Contains(sensorType))
            {
                return new DefaultSensorCapabilities();
            }

            ISensorCapabilities sensorCapabilities;

            lock (dictionaryLock)
            {
                Tuple<SensorType, string> tuple = Tuple.Create(sensorType, source);
                // A cached entry for the same sensor type and channel wins. When there is no
                // entry, TryGetValue sets the variable to null and the factory runs.
                sensorCapabilitiesDictionary.TryGetValue(tuple, out sensorCapabilities);

                if (sensorCapabilities != null)
                {
                    return sensorCapabilities;
                }

                // The factory runs while dictionaryLock is held, so two threads asking for the
                // same pair never both add it. The lock stays held for the duration of the driver
                // calls the factory makes.
                try
                {
                    sensorCapabilities = this.factoryForSensorCapabilities[sensorType].Invoke(source);
                    // Add throws on a duplicate key, and the check above under the same lock keeps
                    // a key from being added twice.
                    sensorCapabilitiesDictionary.Add(tuple, sensorCapabilities);
                }
                catch (DaqException)
                {
                    // A physical channel that does not support the sensor type can be passed in.
                    // In this case, nothing is cached.
                }
            }

            // When the factory threw DaqException, this is null, so callers must handle a null
            // result for channels that cannot take this sensor type.
            return sensorCapabilities;
        }
       
        /// <summary>
        /// Gets the TimingTypes supported by the channels specified in a collection.
        /// </summary>
        /// <param name="channels">A set of channels that measure from the device.</param>
        /// <returns>The supported TimingTypes.</returns>
        public IEnumerable<TimingType> SupportedTimingTypes(IEnumerable<IChannel> channels)
        {
            // SampleClock and None are the only timing types this method can return.
            List<TimingType> types = new List<TimingType>();

            types.Add(TimingType.SampleClock);
            types.Add(TimingType.None);

            // Each channel's source yields the timing types DAQmx reports for it, and Aggregate
            // folds them with Intersect, so only types common to every channel survive. For
            // example, {SampleClock, OnDemand} and {SampleClock} give {SampleClock}. With no
            // channels, Aggregate without a seed throws InvalidOperationException.
            IEnumerable<TimingType> supportedFromDAQmx = channels.Select(channel => channel.Source.CurrentValue).Select(source => SourceCapabilities.TimingTypes(DeviceManager, source, DAQmxDeviceInformation)).Aggregate(Enumerable.Intersect);

            // The result is capped to SampleClock and None, so any other type the driver reports
            // is never returned, and the order follows the types list.
            return types.Intersect(supportedFromDAQmx);
        }

        public double GetPollInterval(string source)
        {
            // This queries the driver on each call, and the result is not cached. The datasheet
            // gives seconds; the host's software timing takes milliseconds.
            return SourceCapabilities.PollInterval(DeviceManager, source, DAQmxDeviceInformation) * 1000.0;
        }

        public bool SupportsTriggering(IEnumerable<string> sources)
        {
            // True when either digital or analog triggering is supported, for any sources
            // argument.
            return digitalTriggeringSupported || analogTriggeringSupported;
        }

        public override ISourceCapabilities CapabilitiesForSource(string source)
        {
            // A new SourceCapabilities object is created on each call, and it is not cached.
            return new SourceCapabilities(DeviceManager, source, DAQmxDeviceInformation, ReflectionFactory);
        }

        /// <summary>
        /// Gets the supported sources for a specific SensorType supported by the device.
        /// </summary>
        /// <param name="sensorType">The supported SensorType.</param>
        /// <returns>An enumerable containing suported sources.</returns>
        public IEnumerable<string> GetSupportedSourcesForSensorType(SensorType sensorType)
        {
            // Converts the sensor type to its driver measurement type and reuses the per-type
            // source cache, so repeated calls are served from it until the hardware changes.
            return this.GetSupportedSourcesForMeasurementType(DriverOperations.SensorTypeConverter.ConvertValueToDriver(sensorType));
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the default SensorType.
        /// </summary>
        public SensorType DefaultSensorType { get; private set; }

        /// <summary>
        /// Gets the SensorTypes supported by the device.
        /// </summary>
        public IEnumerable<SensorType> SupportedSensorTypes { get; private set; }

        /// <summary>
        /// Gets the sample clock timing type. Hardware sample clock timing type is the only sample clock
        /// timing type supported by this driver.
        /// 
        /// This property is being phased out to allow drivers to support multiple default sample clock timing types.
        /// Callers should migrate usages of this property to ISampleClockTimingCapabilities.DefaultSampleClockTimingType and
        /// ISourceCapabilities.DefaultSampleClockTiming Type.
        /// </summary>
        public TimingType DefaultSampleTimingType => TimingType.SampleClock;

        /// <summary>
        /// Gets the terminals on a device.
        /// </summary>
        public IEnumerable<string> Terminals { get; private set; }

        /// <summary>
        /// Set once in the constructor, and all driver reflection in this class goes through it.
        /// </summary>
        private IAnalogInputReflectionFactory ReflectionFactory => reflectionFactory;

        #endregion
    }
}
