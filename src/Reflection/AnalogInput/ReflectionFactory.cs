using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Controls;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput
{
    /// <summary>
    /// This class implements the DAQmx plug-in's worker for Reflection Analog input tasks.
    /// </summary>
    [InstrumentFrameworkPackageReference]
    internal class ReflectionFactory : IAnalogInputReflectionFactory
    {
        /// <summary>
        /// Creates an <see cref="ReflectionFactory"/>
        /// </summary>
        /// <param name="deviceManager">The device manager that creates the new device.</param>
        /// <param name="physicalChannelName">The physical channel name you want to use to construct the new device. If you are using a Soft HC, you must have the full resource string including address.</param>
        /// <param name="deviceInfo">The optional parameter that caches presence and device operation properties for the device</param>
        /// <returns>
        /// A new <see cref="IAnalogInputDevice"/> instance.
        /// </returns>
        public IAnalogInputDevice CreateDevice(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
        {
            // deviceInfo is passed through unchanged and may be null, because it is an optional
            // cache of presence and operation properties rather than a requirement for building
            // the device.
            return new Device(deviceManager, physicalChannelName, deviceInfo);
        }

        /// <summary>
        /// Every channel constructor registered below must match this exact parameter order, so the
        /// lookup table can build any sensor kind through one uniform call.
        /// </summary>
        delegate Channel CreateReflectionChannelDelegate(IDeviceManager deviceManager, string source, ISensorParameters sensorParameters, IDAQmxDeviceInformation deviceInfo, TerminalConfiguration terminalConfiguration);

        /// <summary>
        /// Each sensor type maps to exactly one channel class, and the table is read-only so it
        /// cannot be altered after construction. A new SensorType gets no channel until it is added
        /// here; Dictionary initialization throws if the same key is listed twice.
        /// </summary>
        readonly IReadOnlyDictionary<SensorType, CreateReflectionChannelDelegate> createReflectionChannelForSensorType =
            new ReadOnlyDictionary<SensorType, CreateReflectionChannelDelegate>(new Dictionary<SensorType, CreateReflectionChannelDelegate>
        {
            { SensorType.AccelerationCharge, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new AccelerationChargeChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) },
            { SensorType.AccelerationFourWire, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new AccelerationFourWireChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) },
            { SensorType.Accelerometer, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new AccelerometerChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration)},
            { SensorType.BridgeForce, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new BridgeForceChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration)},
            { SensorType.BridgePressure, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new BridgePressureChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration)},
            { SensorType.BridgeStrain, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new BridgeStrainChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration)},
            { SensorType.BridgeTorque, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new BridgeTorqueChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration)},
            { SensorType.Charge, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new ChargeChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration)},
            { SensorType.Current, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new CurrentChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) },
            { SensorType.CustomVoltageWithExcitation, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new CustomVoltageWithExcitationChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration)},
            { SensorType.DynamicForce, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new DynamicForceChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration)},
            { SensorType.EddyCurrentProximityProbe, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new EddyCurrentProximityProbeChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) },
            { SensorType.Lvdt, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new DisplacementLvdtChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) },
            { SensorType.Microphone, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new MicrophoneChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) },
            { SensorType.Resistance, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new ResistanceChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) },
            { SensorType.Rtd, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new RtdChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) },
            { SensorType.Rvdt, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new DisplacementRvdtChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) },
            { SensorType.Thermistor, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new ThermistorChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) },
            { SensorType.Thermocouple, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new ThermocoupleChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) },
            { SensorType.Velocimeter, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new VelocimeterChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) },
            { SensorType.Voltage, (deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) => new VoltageChannel(deviceManager, source, sensorParameters, presenceInfo, terminalConfiguration) },
        });

        /// <summary>
        /// Creates an <see cref="Channel"/>
        /// </summary>
        /// <param name="deviceManager">The device manager that creates the new device.</param>
        /// <param name="physicalChannelName">The physical channel name you want to use to construct the new device. If you are using a Soft HC, you must have the full resource string including address.</param>
        /// <param name="sensorParameters">The sensor that is attached to the channel.</param>
        /// <param name="deviceInfo">The optional parameter that caches presence and device operation properties for the device</param>
        /// <param name="terminalConfiguration">The channel's terminal configuration.</param>
        /// <returns>
        /// A new <see cref="Channel"/> instance.
        /// </returns>
        public Channel CreateChannel(IDeviceManager deviceManager, string physicalChannelName, ISensorParameters sensorParameters, IDAQmxDeviceInformation deviceInfo = null,
            TerminalConfiguration terminalConfiguration = TerminalConfiguration.Default)
        {
            // The indexer throws KeyNotFoundException for any sensor type missing from the table,
            // and a null sensorParameters throws before the lookup happens. No fallback channel is
            // ever created, so unsupported sensors fail here instead of producing a wrongly typed
            // channel.
            return createReflectionChannelForSensorType[sensorParameters.SensorType](deviceManager,
                physicalChannelName, sensorParameters, deviceInfo, terminalConfiguration);
        }
    }
}
