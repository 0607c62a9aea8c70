/*
 * Connects the analog-input instrument interface to a DAQmx task. It configures and queries
 * channels for each sensor type, runs bridge null-offset and shunt calibrations, reads waveforms
 * and raises exceptions for driver-reported faults. ConfigureSensor and QuerySensor look up the
 * sensor type in sensorDelegates and hand the work to that type's configure or query pair. Those
 * handlers share CreateScale, QueryCommonChannelParameters and the coupling and terminal helpers.
 * The two calibrations share the cached filter fields: BridgeCalCacheAndResetFilterSettings must
 * run before BridgeCalApplyCachedFilterSettingsToTask. Start must mark the task's channels as the
 * read channels before Read, which reads whatever ChannelsToRead returns.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Scale;
using NationalInstruments.InstrumentFramework.AnalogInput.Scale.Linear;
using NationalInstruments.InstrumentFramework.AnalogInput.Triggers;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.Timing;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    using IChannelParameters = NationalInstruments.InstrumentFramework.AnalogInput.IChannelParameters;
    using Charge = NationalInstruments.InstrumentFramework.AnalogInput.Charge;
    using Current = NationalInstruments.InstrumentFramework.AnalogInput.Current;
    using LinearScaleParameters = NationalInstruments.InstrumentFramework.AnalogInput.Scale.Linear.ScaleParameters;
    using ShuntElementLocation = NationalInstruments.InstrumentFramework.AnalogInput.ShuntElementLocation;

    internal sealed partial class DriverOperations : DAQmx.Internal.BaseDriverOperations, NationalInstruments.InstrumentFramework.AnalogInput.IDriverOperations
    {
        /// <summary>
        /// Marks the terminal configuration the driver chooses by default.
        /// </summary>
        private const InputTermCfg DefaultTerminalConfiguration = InputTermCfg.DefaultCfg;

        private readonly IDictionary<string, bool> enableNullOffsetForChannel = new Dictionary<string, bool>();
        private readonly IDictionary<string, bool> enableShuntCalibrationForChannel = new Dictionary<string, bool>();

        /// <summary>
        /// Maps each SensorType to its configure and query handlers. It is filled once in the
        /// constructor and only read afterwards. A type with no entry makes the dictionary indexer
        /// throw KeyNotFoundException in ConfigureSensor and QuerySensor.
        /// </summary>
        private readonly IDictionary<SensorType, SensorOperationDelegate> sensorDelegates;

        private readonly IAnalogInputReflectionFactory reflectionFactory;

        /// <summary>
        /// These three fields hold the filter settings captured before a bridge calibration and
        /// written back after it. There is one set of fields for the whole instance, so
        /// calibrations must not interleave. A setting the device does not support is neither read
        /// nor written, so its field keeps its initial value or whatever an earlier calibration
        /// left.
        /// </summary>
        private FilterResponse1 bridgeCalCachedFilterResponse = FilterResponse1.Brickwall;
        private uint bridgeCalCachedFilterOrder;
        private double bridgeCalCachedFilterFrequency;

        public DriverOperations(IDeviceManager deviceManager, IInstrumentNotificationCollection notificationCollection, IAnalogInputReflectionFactory reflectionFactory)
            : base(deviceManager, notificationCollection)
        {
            // Both trigger operation objects get a reference back to this instance.
            StartTriggerOperations = new StartTriggerOperations(this);
            ReferenceTriggerOperations = new ReferenceTriggerOperations(this);
            this.reflectionFactory = reflectionFactory;

            // Holds 21 sensor types, each paired with its configure and query handlers. A new
            // sensor type needs an entry here before ConfigureSensor or QuerySensor can handle it.
            sensorDelegates = new Dictionary<SensorType, SensorOperationDelegate>
            {
                { SensorType.Voltage, new SensorOperationDelegate(ConfigureVoltageSensor, QueryVoltageSensor) },
                { SensorType.Charge, new SensorOperationDelegate(ConfigureChargeSensor, QueryChargeSensor) },
                { SensorType.Current, new SensorOperationDelegate(ConfigureCurrentSensor, QueryCurrentSensor) },
                { SensorType.MeasurementResistance, new SensorOperationDelegate(ConfigureResistanceSensor, QueryResistanceSensor) },
                { SensorType.CustomVoltageExcitation, new SensorOperationDelegate(ConfigureCustomVoltageExcitationSensor, QueryCustomVoltageExcitationSensor) },

                { SensorType.BridgeForce, new SensorOperationDelegate(ConfigureBridgeForceSensor, QueryBridgeForceSensor) },
                { SensorType.BridgePressure, new SensorOperationDelegate(ConfigureBridgePressureSensor, QueryBridgePressureSensor) },
                { SensorType.Strain, new SensorOperationDelegate(ConfigureStrainSensor, QueryStrainSensor) },
                { SensorType.BridgeTorque, new SensorOperationDelegate(ConfigureBridgeTorqueSensor, QueryBridgeTorqueSensor) },

                { SensorType.EddyCurrentProximityProbe, new SensorOperationDelegate(ConfigureEddyCurrentProximityProbeSensor, QueryEddyCurrentProximityProbeSensor) },
                { SensorType.Lvdt, new SensorOperationDelegate(ConfigureLvdtSensor, QueryLvdtSensor) },
                { SensorType.Rvdt, new SensorOperationDelegate(ConfigureRvdtSensor, QueryRvdtSensor) },

                { SensorType.AccelerationCharge, new SensorOperationDelegate(ConfigureAccelerationChargeSensor, QueryAccelerationChargeSensor) },
                { SensorType.AccelerationFourWire, new SensorOperationDelegate(ConfigureAccelerationFourWireSensor, QueryAccelerationFourWireSensor) },
                { SensorType.Accelerometer, new SensorOperationDelegate(ConfigureAccelerometerSensor, QueryAccelerometerSensor) },

                { SensorType.DynamicForce, new SensorOperationDelegate(ConfigureDynamicForceSensor, QueryDynamicForceSensor) },
                { SensorType.Microphone, new SensorOperationDelegate(ConfigureMicrophoneSensor, QueryMicrophoneSensor) },
                { SensorType.Velocimeter, new SensorOperationDelegate(ConfigureVelocimeterSensor, QueryVelocimeterSensor) },

                { SensorType.Thermistor, new SensorOperationDelegate(ConfigureThermistorSensor, QueryThermistorSensor) },
                { SensorType.Thermocouple, new SensorOperationDelegate(ConfigureThermocoupleSensor, QueryThermocoupleSensor) },
                { SensorType.ResistanceTemperatureDetector, new SensorOperationDelegate(ConfigureRtdSensor, QueryRtdSensor) },
            };
        }

        public IEnumerable<string> AvailableSensors
        {
            // Names come from the task's channels, so only sensors that have already been
            // configured on the task are listed.
            get { return Task.Channels(); }
        }

        public ITriggerOperations ReferenceTriggerOperations { get; private set; }

        public ITriggerOperations StartTriggerOperations { get; private set; }

        internal IAnalogInputReflectionFactory ReflectionFactory
        {
            get { return reflectionFactory; }
        }

        public void QuerySensor(string sensor, out bool enabled, out SensorType sensorType)
        {
            // enabled only reports whether the task holds a channel with this name.
            enabled = Task.ContainsChannel(sensor);
            if (!enabled)
            {
                // When the channel is absent, sensorType is Accelerometer whatever the device
                // offers, so callers must look at enabled first.
                sensorType = SensorType.Accelerometer;
                return;
            }

            // The driver's measurement type is converted into the framework's SensorType. The
            // QuerySensor overloads below take that type to pick a query handler.
            Task.GetAIMeasType(sensor, out AIMeasurementType type);
            sensorType = SensorTypeConverter.ConvertValueFromDriver(type);
        }

        public void ConfigureSensor(IChannelParameters channelParameters, ISensorParameters sensorParameters, IUpdateInformation updateInformation)
        {
            // Without a scale the channel gets a disabled identity scale, so that configure and
            // query find one as they do when the host passes a disabled scale.
            ConfigureSensor(channelParameters, sensorParameters, new LinearScaleParameters(1.0, 0.0), updateInformation);
        }

        public void ConfigureSensor(IChannelParameters channelParameters, ISensorParameters sensorParameters, IScaleParameters scaleParameters, IUpdateInformation updateInformation)
        {
            // A disabled channel is skipped entirely: nothing is created on or changed in the task
            // for it.
            if (!channelParameters.Enabled)
                return;

            sensorDelegates[sensorParameters.SensorType].ConfigureSensor(channelParameters, sensorParameters, scaleParameters, updateInformation);
        }

        public void QuerySensor(string sensorName, SensorType sensorType, out IChannelParameters channelParameters, out ISensorParameters sensorParameters)
        {
            IScaleParameters scaleParameters;
            // The scale result is discarded, for callers that only need the channel and sensor
            // parameters.
            QuerySensor(sensorName, sensorType, out channelParameters, out sensorParameters, out scaleParameters);
        }

        public void QuerySensor(string sensorName, SensorType sensorType, out IChannelParameters channelParameters, out ISensorParameters sensorParameters, out IScaleParameters scaleParameters)
        {
            // The handler is chosen by the sensorType the caller passes, not by the channel's
            // measured type. Getting the type from the first QuerySensor overload keeps the two
            // consistent.
            sensorDelegates[sensorType].QuerySensor(sensorName, out channelParameters, out sensorParameters, out scaleParameters);
        }

        public void PerformNullOffsetCalibration(string sensor, out double initialVoltage)
        {
            // Filter settings are cached and reset before nulling. The finally block restores them
            // even if the calibration throws.
            BridgeCalCacheAndResetFilterSettings(sensor);

            try
            {
                Task.PerformBridgeOffsetNullingCalEx(sensor, 1);
                // The initial bridge voltage is read only after the nulling calibration has run.
                Task.GetAIBridgeInitialVoltage(sensor, out initialVoltage);
            }
            finally
            {
                BridgeCalApplyCachedFilterSettingsToTask(sensor);
            }
        }

        public void PerformShuntCalibration(string sensor, SensorType sensorType, double shuntCalibrationResistance, ShuntElementLocation shuntElementLocation, out double gainAdjustment)
        {
            // The location is converted before any filter state is touched, so a failed conversion
            // leaves the filter settings as they were.
            var location = ShuntElementLocationConverter.ConvertValueToDriver(shuntElementLocation);

            BridgeCalCacheAndResetFilterSettings(sensor);

            try
            {
                // Strain channels use the strain shunt calibration, which takes no bridge
                // resistance. Every other sensor type goes through the bridge shunt calibration,
                // with the resistance supplied by QueryBridgeResistance.
                if (sensorType == SensorType.Strain)
                {
                    Task.PerformStrainShuntCal(sensor, shuntCalibrationResistance, location, 1);
                }
                else
                {
                    double bridgeResistance;
                    QueryBridgeResistance(sensor, out bridgeResistance);
                    Task.PerformBridgeShuntCal(sensor, shuntCalibrationResistance, location, bridgeResistance, 1);
                }

                // The gain adjustment is read the same way after either calibration path.
                Task.GetAIBridgeShuntCalGainAdjust(sensor, out gainAdjustment);
            }
            finally
            {
                BridgeCalApplyCachedFilterSettingsToTask(sensor);
            }
        }

        public void ConfigureSensorRange(IChannelParameters channelParameters, double minimum, double maximum)
        {
            // The range is addressed by the channel's Name, and the maximum is written before the
            // minimum.
            Task.SetAIMax(channelParameters.Name, maximum);
            Task.SetAIMin(channelParameters.Name, minimum);
        }

        public override void Start()
        {
            // Every channel in the task is marked for reading before the base Start runs, so later
            // Read calls return data for all channels.
            Task.GetTaskChannels(out var taskChannelNames);
            Task.SetReadChannelsToRead(taskChannelNames);
            base.Start();
        }

        public void Read(ITimingOperations timingOperations, long sampleCount, out string[] sensors, out DateTime[] startTimes, out double[] sampleIntervalsInSeconds, out double[][] samples)
        {
            var channels = Task.ChannelsToRead();
            var waveforms = new Waveform[channels.Count];

            // The sample rate is expected to be the rate of one division with the global sample clock.
            // But even while filling up the initial buffer waiting for the sample clock to get started,
            // we already read samples with that rate from the buffer. 
            var baseTimingOperations = (BaseTimingOperations)timingOperations;
            // The cast requires the timing operations to derive from BaseTimingOperations; any
            // other ITimingOperations throws InvalidCastException. The number of samples read
            // comes from AvailableSamplesPerChannel.
            var availableSamplesPerChannel = baseTimingOperations.AvailableSamplesPerChannel;
            var expectedRate = baseTimingOperations.SampleRate;
            // Each channel gets the same interval, taken from the configured rate. For example,
            // 1000 Hz gives 0.001 s. A rate of zero yields positive infinity from the double
            // division.
            var sampleIntervalInSeconds = (1.0)/expectedRate;

            int numSamplesAvailable;
            var actualSampleCount = (int) availableSamplesPerChannel;
            // The flat buffer holds one block per channel. For example, 500 samples and 4 channels
            // give 2000 doubles.
            var readData = new Double[actualSampleCount*channels.Count];
            // GroupByChannel stores each channel's samples contiguously, so channel i occupies one
            // block of the buffer. WaitInfinitely blocks until the requested samples arrive.
            Task.InternalReadAnalogWaveform(actualSampleCount, Constants.WaitInfinitely, FillMode.GroupByChannel, waveforms, readData, out numSamplesAvailable);

            sensors = channels.ToArray();
            startTimes = new DateTime[channels.Count];
            sampleIntervalsInSeconds = new Double[channels.Count];
            samples = new Double[channels.Count][];
            for (int i = 0; i != channels.Count; ++i)
            {
                var waveform = waveforms[i];
                startTimes[i] = new DateTime(waveform.t0);
                sampleIntervalsInSeconds[i] = sampleIntervalInSeconds;
                samples[i] = new Double[numSamplesAvailable];
                // numSamplesAvailable is the stride between channel blocks. For example, with 3
                // channels and 100 samples, channel 2 is copied from index 200 through 299.
                Array.Copy(readData, i * numSamplesAvailable, samples[i], 0, numSamplesAvailable);
            }

            // The fault checks run after the data has been copied, so a detected fault reaches the
            // caller as an exception from Read.
            CheckForDiagnosticsFaults();
        }

        public override ITimingCapabilities CreateSampleClockTimingCapabilities()
        {
            return new SampleClockTimingCapabilities(DeviceManager, Task, ReflectionFactory, null);
        }

        public override ITimingOperations CreateSampleClockTimingOperations(double pollInterval)
        {
            return new SampleClockTimingOperations(Task, WarningLogger);
        }

        private void CheckForDiagnosticsFaults()
        {
            // The checks run in this order and the first fault found throws. Only one kind of
            // fault is reported per call, and the later checks are skipped.
            CheckForPowerSupplyFaults();
            CheckForInputLimitsFaults();
            CheckForOvercurrentFaults();
        }

        private void CheckForPowerSupplyFaults()
        {
            // The flag starts at 0, so a device that throws DaqException for this attribute is
            // treated as having no fault. A nonzero flag makes the code fetch the channel list and
            // append it to the message after a newline.
            var powerSupplyFaultChansExist = 0;
            try
            {
                Task.GetReadPowerSupplyFaultChansExist(out powerSupplyFaultChansExist);
            }
            catch (DaqException)
            {
                // Not all devices support this attribute, and DAQmx throws here.
            }

            if (powerSupplyFaultChansExist != 0)
            {
                Task.GetReadPowerSupplyFaultChans(out string channelNames);
                throw new InstrumentFrameworkException("A power supply fault has been detected on the following channels:\n" + channelNames);
            }
        }

        private void CheckForInputLimitsFaults()
        {
            // Follows the same pattern as the power supply check. A device without the attribute
            // counts as fault-free, and a nonzero flag throws with the affected channels listed.
            var inputLimitsFaultChansExist = 0;
            try
            {
                Task.GetReadInputLimitsFaultChansExist(out inputLimitsFaultChansExist);
            }
            catch (DaqException)
            {
                // Not all devices support this attribute, and DAQmx throws here.
            }

            if (inputLimitsFaultChansExist != 0)
            {
                Task.GetReadInputLimitsFaultChans(out string channelNames);
                throw new InstrumentFrameworkException("A data threshold fault has been detected on the following channels:\n" + channelNames);
            }
        }

        private void CheckForOvercurrentFaults()
        {
            // Follows the same pattern as the other checks. The exception names the channels the
            // driver reports as overcurrent.
            var overcurrentChansExist = 0;
            try
            {
                Task.GetReadOvercurrentChansExist(out overcurrentChansExist);
            }
            catch (DaqException)
            {
                // Not all devices support this attribute, and DAQmx throws here.
            }

            if (overcurrentChansExist != 0)
            {
                Task.GetReadOvercurrentChans(out string channelNames);
                throw new InstrumentFrameworkException("An overcurrent fault has been detected on the following channels:\n" + channelNames);
            }
        }

        private void BridgeCalCacheAndResetFilterSettings(string sensor)
        {
            // A device reflection built from the physical channel decides which filter attributes
            // exist, so unsupported ones are never read or reset.
            Task.GetPhysicalChanName(sensor, out string physicalChannelName);
            var deviceReflection = ReflectionFactory.CreateDevice(DeviceManager, physicalChannelName, null);
            if (deviceReflection.SupportsFilterResponse)
            {
                // All supported values are cached before any reset. Calling this twice without
                // restoring in between would overwrite the cached values with the reset ones.
                Task.GetAIFilterResponse(sensor, out FilterResponse1 filterResponse);
                bridgeCalCachedFilterResponse = filterResponse;
            }

            if (deviceReflection.SupportsFilterOrder)
            {
                Task.GetAIFilterOrder(sensor, out uint filterOrder);
                bridgeCalCachedFilterOrder = filterOrder;
            }

            if (deviceReflection.SupportsFilterFrequency)
            {
                Task.GetAIFilterFreq(sensor, out double filterFrequency);
                bridgeCalCachedFilterFrequency = filterFrequency;
            }

            // Reset by hand because the reset VIs always update the hardware
            if (deviceReflection.SupportsFilterFrequency)
            {
                // The resets run in the reverse order of the caching: frequency, then order, then
                // response.
                Task.ResetAIFilterFreq(sensor);
            }

            // Reset by hand because the reset VIs always update the hardware
            if (deviceReflection.SupportsFilterOrder)
            {
                Task.ResetAIFilterOrder(sensor);
            }

            // Reset by hand because the reset VIs always update the hardware
            if (deviceReflection.SupportsFilterResponse)
            {
                Task.ResetAIFilterResponse(sensor);
            }
        }

        private void BridgeCalApplyCachedFilterSettingsToTask(string sensor)
        {
            // A fresh device reflection is built for the same physical channel, so the set of
            // restored attributes matches the set that was cached and reset.
            Task.GetPhysicalChanName(sensor, out string physicalChannelName);
            var deviceReflection = ReflectionFactory.CreateDevice(DeviceManager, physicalChannelName, null);
            if (deviceReflection.SupportsFilterResponse)
            {
                // The settings are restored as response, then order, then frequency.
                Task.SetAIFilterResponse(sensor, bridgeCalCachedFilterResponse);
            }

            if (deviceReflection.SupportsFilterOrder)
            {
                Task.SetAIFilterOrder(sensor, bridgeCalCachedFilterOrder);
            }

            if (deviceReflection.SupportsFilterFrequency)
            {
                Task.SetAIFilterFreq(sensor, bridgeCalCachedFilterFrequency);
            }
        }

        private string CreateScale<T>(string channelName, IScaleParameters parameters, UnitsPreScaled prescaledUnit, ref T driverUnits)
            where T : struct, IConvertible
        {
            // No scale gives an empty scale name and leaves driverUnits unchanged.
            if (parameters.ScaleType == ScaleType.None)
                return string.Empty;
            if (parameters.ScaleType == ScaleType.Linear)
            {
                // The cast throws InvalidCastException if ScaleType says Linear but the object is
                // not linear scale parameters. Any other scale type falls through to an empty
                // name.
                var linearScaleParameters = (LinearScaleParameters)parameters;
                return CreateLinearScale(channelName, linearScaleParameters.Slope, linearScaleParameters.YIntercept, prescaledUnit, ref driverUnits);
            }
            return string.Empty;
        }

        private string GetCustomLinearScaleName(string sensor)
        {
            Task.GetTaskName(out string taskName);
            // For example, task "Task1" and sensor "ai0" give "Task1/ai0/CustomLinearScale". Each
            // task and sensor pair therefore has one fixed scale name, and reconfiguring reuses
            // it.
            return string.Format("{0}/{1}/CustomLinearScale", taskName, sensor);
        }

        // This creates custom scales for linear scales.
        // For channels with tabular scales, a custom scale is not needed since the user sets the custom scale to the tabular scale to the input in the UI.
        // The tabular scale is specified during DAQmx Channel creation.
        private string CreateLinearScale<T>(string sensor, double slope, double yIntercept, UnitsPreScaled prescaledUnit, ref T driverUnit)
            where T : struct, IConvertible
        {
            var scaleName = GetCustomLinearScaleName(sensor);
            // The scaled unit text is driverUnit.ToString() taken before the unit is changed
            // below. Swapping these two steps would name the scale after FromCustomScale.
            DaqSystem.CreateLinScale(scaleName, slope, yIntercept, prescaledUnit, driverUnit.ToString(), WarningLogger);

            if (typeof(T) != typeof(TemperatureUnits))
            {
                // Non-temperature units are switched to their FromCustomScale member so the
                // channel reports scaled values. Enum.TryParse sets driverUnit to default(T) when
                // T has no such member. Temperature units keep their original value.
                Enum.TryParse<T>("FromCustomScale", out driverUnit);
            }

            return scaleName;
        }

        private void QueryCommonChannelParameters(string sensorName, out string source, out bool enabled, out double minimum, out double maximum, out TerminalConfiguration terminalConfiguration, out Coupling coupling)
        {
            Task.GetPhysicalChanName(sensorName, out source);
            // enabled is always true here, since the handlers are only called for channels the
            // task holds. source is the physical channel name.
            enabled = true;
            
            Task.GetAIMin(sensorName, out minimum);
            Task.GetAIMax(sensorName, out maximum);

            QueryCoupling(sensorName, out coupling);

            Task.GetAITermCfg(sensorName, out InputTermCfg inputTermCfg);
            terminalConfiguration = TerminalConfigurationConverter.ConvertValueFromDriver(inputTermCfg);
        }

        #region Charge Sensors

        private void ConfigureChargeSensor(IChannelParameters channelParameters, ISensorParameters baseSensorParameters, IScaleParameters scaleParameters, IUpdateInformation updateInformation)
        {
            var sensorParameters = (Charge.SensorParameters)baseSensorParameters;
            var driverUnit = ChargeUnitsConverter.ConvertValueToDriver(sensorParameters.Units);

            // CreateScale can change driverUnit to FromCustomScale and creates the DAQmx scale
            // even when scaling is disabled.
            var scaleName = CreateScale(channelParameters.Name, scaleParameters, UnitsPreScaled.Coulombs, ref driverUnit);

            // A disabled scale discards the scale name and converts the units again, undoing any
            // FromCustomScale change.
            if (!scaleParameters.Enabled)
            {
                scaleName = string.Empty;
                driverUnit = ChargeUnitsConverter.ConvertValueToDriver(sensorParameters.Units);
            }

            // ShouldReconfigureChannel chooses between creating the channel anew and updating the
            // existing one in place. The update path addresses the channel by its physical Source.
            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                var driverTerminalConfiguration = TerminalConfigurationConverter.ConvertValueToDriver(channelParameters.TerminalConfiguration);
                Task.CreateAIChargeChan(channelParameters.Source, channelParameters.Name, driverTerminalConfiguration, sensorParameters.Minimum, sensorParameters.Maximum, driverUnit, scaleName);
                SetCustomScaleNameExplicitly(channelParameters.Source, scaleName);
            }
            else
            {
                ConfigureTerminalConfiguration(channelParameters);

                // The custom scale name is reset and then set to the new value. That value is
                // empty when no scale is used.
                Task.ResetAICustomScaleName(channelParameters.Source);
                Task.SetAICustomScaleName(channelParameters.Source, scaleName);

                Task.SetAIChargeUnits(channelParameters.Source, driverUnit);

                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);
            }

            // Coupling is applied after both paths, so it is set whether the channel was created
            // or updated.
            ConfigureCoupling(channelParameters);
        }

        private void QueryChargeSensor(string sensorName, out IChannelParameters channelParameters, out ISensorParameters sensorParameters, out IScaleParameters scaleParameters)
        {
            QueryCommonChannelParameters(sensorName, out string source, out bool enabled, out double minimum, out double maximum, out TerminalConfiguration terminalConfiguration, out Coupling coupling);

            Task.GetAIChargeUnits(sensorName, out ChargeUnits chargeUnits);
            var units = ChargeUnitsConverter.ConvertValueFromDriver(chargeUnits);

            channelParameters = new ChannelParameters(sensorName, enabled, source, terminalConfiguration, coupling);

            // units is passed by reference to QueryLinearScale before the sensor parameters are
            // built, so they carry the units as that call leaves them.
            scaleParameters = QueryLinearScale(sensorName, ChargeUnitsConverter, ref units);

            sensorParameters = new Charge.SensorParameters(minimum, maximum, units);
        }

        #endregion

        #region Current Sensors

        private void ConfigureCurrentSensor(IChannelParameters channelParameters, ISensorParameters baseSensorParameters, IScaleParameters scaleParameters, IUpdateInformation updateInformation)
        {
            var sensorParameters = (Current.SensorParameters)baseSensorParameters;
            var internalUnits = CurrentUnits2Converter.ConvertValueToDriver(sensorParameters.Units);
            // The shunt location starts as External and becomes Internal only when the parameters
            // ask for it.
            var shuntLocation = CurrentShuntResistorLocation1.External;
            var shuntValue = sensorParameters.ShuntValue;

            if (sensorParameters.ShuntLocation == ShuntLocation.Internal)
            {
                shuntLocation = CurrentShuntResistorLocation1.Internal;
            }

            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                var driverTerminalConfiguration = TerminalConfigurationConverter.ConvertValueToDriver(channelParameters.TerminalConfiguration);
                // Current channels get no custom scale: the scale parameters are ignored and an
                // empty scale name is passed.
                Task.CreateAICurrentChan(channelParameters.Source, channelParameters.Name, driverTerminalConfiguration, sensorParameters.Minimum, sensorParameters.Maximum, internalUnits, shuntLocation, shuntValue, string.Empty);
            }
            else
            {
                ConfigureTerminalConfiguration(channelParameters);

                // The converted units are cast to the CurrentUnits1 type the setter expects.
                Task.SetAICurrentUnits(channelParameters.Source, (CurrentUnits1)internalUnits);

                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);

                Task.SetAICurrentShuntLoc(channelParameters.Source, shuntLocation);
                Task.SetAICurrentShuntResistance(channelParameters.Source, shuntValue);
            }

            ConfigureCoupling(channelParameters);
        }

        private void QueryCurrentSensor(string sensorName, out IChannelParameters channelParameters, out ISensorParameters sensorParameters, out IScaleParameters scaleParameters)
        {
            QueryCommonChannelParameters(sensorName, out string source, out bool enabled, out double minimum, out double maximum, out TerminalConfiguration terminalConfiguration, out Coupling coupling);

            Task.GetAICurrentShuntLoc(sensorName, out CurrentShuntResistorLocation1 currentShuntResistorLocation);
            var shuntLocation = ShuntLocationConverter.ConvertValueFromDriver(currentShuntResistorLocation);

            Task.GetAICurrentShuntResistance(sensorName, out double shuntResistance);

            Task.GetAICurrentUnits(sensorName, out CurrentUnits1 currentUnits);
            var units = CurrentUnits1Converter.ConvertValueFromDriver(currentUnits);

            channelParameters = new ChannelParameters(sensorName, enabled, source, terminalConfiguration, coupling);
            sensorParameters = new Current.SensorParameters(minimum, maximum, units, shuntLocation, shuntResistance);
            // Current sensors report no scale, so callers of the five-argument QuerySensor receive
            // null here.
            scaleParameters = null;
        }

        #endregion
    }
}
