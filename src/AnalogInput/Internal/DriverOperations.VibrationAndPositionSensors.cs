/*
 * Configures and reads back six vibration and position sensor channel types on the shared DAQmx
 * Task: four-wire DC voltage accelerometers, IEPE accelerometers, IEPE velocimeters, eddy current
 * proximity probes, LVDTs and RVDTs. Each Configure method casts the generic parameters to its
 * sensor's types and converts framework enum values to driver values. It then either creates the
 * channel in one Create call or, for a channel that is kept, sets each property one by one by
 * Source, and finishes with coupling and, for some sensors, terminal configuration. Each Query
 * method does the reverse: it reads the common settings, reads the sensor-specific ones by channel
 * name, converts them back and builds new parameter objects, always with null scale parameters.
 */
using System;
using System.Collections.Concurrent;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Scale;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.Timing;
using ExcitationSource = NationalInstruments.InstrumentFramework.AnalogInput.ExcitationSource;
using TerminalConfiguration = NationalInstruments.InstrumentFramework.AnalogInput.TerminalConfiguration;
using AccelerationFourWire = NationalInstruments.InstrumentFramework.AnalogInput.AccelerationFourWire;
using Iepe = NationalInstruments.InstrumentFramework.AnalogInput.Iepe;
using EddyCurrentProximityProbe = NationalInstruments.InstrumentFramework.AnalogInput.EddyCurrentProximityProbe;
using Displacement = NationalInstruments.InstrumentFramework.AnalogInput.Displacement;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    using IChannelParameters = NationalInstruments.InstrumentFramework.AnalogInput.IChannelParameters;

    /// <summary>
    /// DriverOperations encapsulates the interactions with the DAQmx API and contains
    /// implementations of functionality declared by the framework for analog input instruments.
    /// </summary>
    internal sealed partial class DriverOperations : DAQmx.Internal.BaseDriverOperations, IDriverOperations, NationalInstruments.InstrumentFramework.AnalogInput.IDriverOperations, NationalInstruments.InstrumentFramework.Timing.IDriverOperations
    {
        #region IO method for AccelerationFourWire

        /// <summary>
        /// Setup the configuration for accelerometer four wire sensor
        /// </summary>
        /// <param name="baseChannelParameters">base channel parameters</param>
        /// <param name="baseSensorParameters">base sensor parameters</param>
        /// <param name="scaleParameters"> scale parameters</param>
        /// <param name="updateInformation">update information - if a setting has been changed</param>
        private void ConfigureAccelerationFourWireSensor(IChannelParameters baseChannelParameters,
            ISensorParameters baseSensorParameters, IScaleParameters scaleParameters,
            IUpdateInformation updateInformation)
        {
            // The casts assume the caller has already matched the parameters to this sensor type;
            // any other parameter type throws InvalidCastException here, before the driver is
            // touched.
            var sensorParameters = (AccelerationFourWire.SensorParameters) baseSensorParameters;
            var channelParameters = (ChannelParametersWithExcitation) baseChannelParameters;
            // Every driver value is converted before the branch, because both the create path and
            // the update path need the same converted units, excitation source and sensitivity
            // units.
            var units = AccelerometerUnitsConverter.ConvertValueToDriver(sensorParameters.Units);
            var excitationSource = ExcitationSourceConverter.ConvertValueToDriver(channelParameters.ExcitationSource);
            var sensitivityUnits =
                AccelerometerSensitivityUnitsConverter.ConvertValueToDriver(sensorParameters.SensitivityUnits);
            // ShouldReconfigureChannel picks between two paths. One builds the channel from
            // scratch with a single Create call. The other keeps the existing channel and writes
            // each property to it. Both paths must write the same set of settings, or the two
            // paths would leave the channel in different states.
            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                // Terminal configuration is converted only here, because the create call takes it
                // as an argument, while the update path hands it to ConfigureTerminalConfiguration
                // instead.
                var terminalConfiguration =
                    TerminalConfigurationConverter.ConvertValueToDriver(channelParameters.TerminalConfiguration);
                // Convert.ToInt32 turns the UseExcitationForScaling flag into 1 for true or 0 for
                // false, the integer form this driver call takes. The minimum and maximum go in
                // together with the units, so the range is read in those units.
                Task.CreateAIAccel4WireDCVoltageChan(channelParameters.Source, channelParameters.Name,
                    terminalConfiguration, sensorParameters.Minimum, sensorParameters.Maximum, units,
                    sensorParameters.Sensitivity, sensitivityUnits, excitationSource,
                    sensorParameters.ExcitationVoltage, Convert.ToInt32(sensorParameters.UseExcitationForScaling),
                    string.Empty);
            }
            else
            {
                // Update path: the channel already exists, so each setting is written on its own
                // and addressed by channelParameters.Source rather than by the channel's name.
                ConfigureTerminalConfiguration(channelParameters);
                Task.SetAIAccelUnits(channelParameters.Source, units);
                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);
                Task.SetAIAccel4WireDCVoltageSensitivity(channelParameters.Source,
                    sensorParameters.Sensitivity);
                Task.SetAIAccel4WireDCVoltageSensitivityUnits(channelParameters.Source,
                    sensitivityUnits);
                Task.SetAIExcitSrc(channelParameters.Source,
                    excitationSource);
                Task.SetAIExcitVal(channelParameters.Source,
                    sensorParameters.ExcitationVoltage);
                // The same boolean-to-integer step as in the create path: true becomes 1 and false
                // becomes 0, so both paths store the flag the same way.
                Task.SetAIExcitUseForScaling(channelParameters.Source,
                    Convert.ToInt32(sensorParameters.UseExcitationForScaling));
            }

            // Coupling is set after either branch, so it is applied whether the channel was just
            // created or only updated; the create call takes no coupling argument.
            ConfigureCoupling(baseChannelParameters);
        }

        /// <summary>
        /// Query channel parameters from driver.
        /// </summary>
        /// <param name="sensorName">the name of the channel parameters to query</param>
        /// <param name="channelParameters">the query result of channel parameters</param>
        /// <param name="sensorParameters">the query result of sensor parameters</param>
        /// <param name="scaleParameters"> the query result of scale parameters</param>
        private void QueryAccelerationFourWireSensor(string sensorName, out IChannelParameters channelParameters,
            out ISensorParameters sensorParameters, out IScaleParameters scaleParameters)
        {
            // The settings every analog input channel shares (source, enabled state, range,
            // terminal configuration, coupling) come from one helper; only the
            // accelerometer-specific properties are read below.
            QueryCommonChannelParameters(sensorName, out var source, out var enabled, out var minimum, out var maximum,
                out var terminalConfiguration, out var coupling);
            // Sensitivity and its units are read separately and recombined below; the raw driver
            // units value must pass through the converter before the framework type can hold it.
            Task.GetAIAccel4WireDCVoltageSensitivity(sensorName, out var sensitivity);
            Task.GetAIAccel4WireDCVoltageSensitivityUnits(sensorName, out var sensitivityUnits);
            var sensitivityUnitsValue =
                AccelerometerSensitivityUnitsConverter.ConvertValueFromDriver(sensitivityUnits);
            Task.GetAIAccelUnits(sensorName, out var units);
            var unitsValue = AccelerometerUnitsConverter.ConvertValueFromDriver(units);
            Task.GetAIExcitSrc(sensorName, out var excitationSource);
            var excitationSourceValue = ExcitationSourceConverter.ConvertValueFromDriver(excitationSource);
            Task.GetAIExcitVal(sensorName, out var excitationValue);
            // The driver reports the scaling flag as an integer; Convert.ToBoolean maps any
            // nonzero value to true, so 1 gives true and 0 gives false, the reverse of the
            // Convert.ToInt32 step used when configuring.
            Task.GetAIExcitUseForScaling(sensorName, out var useForScaling);
            var useForScalingValue = Convert.ToBoolean(useForScaling);
            // The result is split the same way the configure method reads it: the excitation
            // source goes into the channel parameters, while the excitation voltage and scaling
            // flag go into the sensor parameters.
            channelParameters = new ChannelParametersWithExcitation(sensorName, enabled, source, terminalConfiguration, coupling,
                excitationSourceValue);
            sensorParameters = new AccelerationFourWire.SensorParameters(minimum, maximum, unitsValue, sensitivity,
                sensitivityUnitsValue, excitationValue, useForScalingValue);
            // No custom scale is read back for this sensor, and the configure method ignores its
            // scaleParameters argument as well, so callers always get null here.
            scaleParameters = null;
        }

        #endregion

        #region IO method for accelerometer

        /// <summary>
        /// Configure the channel in the DAQmx task.
        /// </summary>
        /// <param name="baseChannelParameters">base channel parameters</param>
        /// <param name="baseSensorParameters">base sensor parameters</param>
        /// <param name="scaleParameters">scale parameters</param>
        /// <param name="updateInformation"> update information - if a setting has been changed</param>
        private void ConfigureAccelerometerSensor(IChannelParameters baseChannelParameters,
            ISensorParameters baseSensorParameters, IScaleParameters scaleParameters,
            IUpdateInformation updateInformation)
        {
            // IEPE channel parameters carry both the excitation source and the excitation current
            // value, unlike the four-wire type, which keeps only the source on the channel.
            var channelParameters = (Iepe.ChannelParameters) baseChannelParameters;
            var sensorParameters = (Iepe.Accelerometer.SensorParameters) baseSensorParameters;
            var units = AccelerometerUnitsConverter.ConvertValueToDriver(sensorParameters.Units);
            var sensitivityUnits =
                AccelerometerSensitivityUnitsConverter.ConvertValueToDriver(sensorParameters.SensitivityUnits);
            var excitationSource = ExcitationSourceConverter.ConvertValueToDriver(channelParameters.ExcitationSource);

            // As for the four-wire accelerometer, this chooses between creating the channel in one
            // call and updating the existing one property by property.
            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                // The excitation current passed to the driver is the value returned by
                // CoerceIepeCurrentExcitationValueIfNecessary, not the raw value held in the
                // channel parameters.
                var currentValue = CoerceIepeCurrentExcitationValueIfNecessary(channelParameters);
                var terminalConfiguration =
                    TerminalConfigurationConverter.ConvertValueToDriver(channelParameters.TerminalConfiguration);
                // The IEPE accelerometer create call takes the sensitivity properties without the
                // 4WireDCVoltage prefix and has no excitation-for-scaling argument.
                Task.CreateAIAccelChan(channelParameters.Source, channelParameters.Name, terminalConfiguration,
                    sensorParameters.Minimum, sensorParameters.Maximum, units, sensorParameters.Sensitivity,
                    sensitivityUnits, excitationSource, currentValue, string.Empty);
            }
            else
            {
                // Update path: terminal configuration goes through the shared helper here, because
                // the create branch passed it directly as an argument instead.
                ConfigureTerminalConfiguration(channelParameters);
                Task.SetAIAccelUnits(channelParameters.Source, units);
                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);
                Task.SetAIAccelSensitivity(channelParameters.Source, sensorParameters.Sensitivity);
                Task.SetAIAccelSensitivityUnits(channelParameters.Source, sensitivityUnits);
                Task.SetAIExcitSrc(channelParameters.Source, excitationSource);
                // The same coercion call is made here as in the create branch, so both paths write
                // the same excitation current for the same channel parameters.
                Task.SetAIExcitVal(channelParameters.Source, CoerceIepeCurrentExcitationValueIfNecessary(channelParameters));
            }

            // Coupling is applied after both branches, the same as for the other sensors.
            ConfigureCoupling(channelParameters);
        }

        /// <summary>
        /// Query channel parameters from driver.
        /// </summary>
        /// <param name="sensorName">the name of the channel parameters to query</param>
        /// <param name="channelParameters">the query result of channel parameters</param>
        /// <param name="sensorParameters">the query result of sensor parameters</param>
        /// <param name="scaleParameters"> the query result of scale parameters</param>
        private void QueryAccelerometerSensor(string sensorName, out IChannelParameters channelParameters,
            out ISensorParameters sensorParameters, out IScaleParameters scaleParameters)
        {
            // Common channel settings are read first; the IEPE accelerometer-specific properties
            // follow, each read by the channel name.
            QueryCommonChannelParameters(sensorName, out var source, out var enabled, out var minimum, out var maximum,
                out var terminalConfiguration, out var coupling);
            Task.GetAIAccelSensitivity(sensorName, out var sensitivity);
            Task.GetAIAccelSensitivityUnits(sensorName, out var sensitivityUnits);
            var sensitivityUnitsValue =
                AccelerometerSensitivityUnitsConverter.ConvertValueFromDriver(sensitivityUnits);
            Task.GetAIExcitSrc(sensorName, out var excitationSource);
            var excitationSourceValue = ExcitationSourceConverter.ConvertValueFromDriver(excitationSource);
            // The excitation value read here is whatever the driver now holds, which after
            // configuring is the coerced current and not necessarily the value the caller first
            // supplied.
            Task.GetAIExcitVal(sensorName, out var excitationValue);
            Task.GetAIAccelUnits(sensorName, out var units);
            var unitsValue = AccelerometerUnitsConverter.ConvertValueFromDriver(units);
            // The excitation source and current both go into the IEPE channel parameters,
            // mirroring where the configure method reads them from; the sensor parameters keep
            // only range, units and sensitivity.
            channelParameters = new Iepe.ChannelParameters(sensorName, enabled, source, terminalConfiguration, coupling,
                excitationSourceValue, excitationValue);
            sensorParameters = new Iepe.Accelerometer.SensorParameters(minimum, maximum,
                unitsValue, sensitivity, sensitivityUnitsValue);
            // Null, as for every query in this file; no scale is read back.
            scaleParameters = null;
        }

        #endregion

        #region IO method for velocimeter

        /// <summary>
        /// Configure the channel in the DAQmx task.
        /// </summary>
        /// <param name="baseChannelParameters">base channel parameters</param>
        /// <param name="baseSensorParameters">base sensor parameters</param>
        /// <param name="scaleParameters">scale parameters</param>
        /// <param name="updateInformation"> update information - if a setting has been changed</param>
        private void ConfigureVelocimeterSensor(IChannelParameters baseChannelParameters,
            ISensorParameters baseSensorParameters, IScaleParameters scaleParameters,
            IUpdateInformation updateInformation)
        {
            // Same structure as the IEPE accelerometer, but with velocity-specific converters and
            // driver properties; the channel parameters share the Iepe.ChannelParameters type.
            var channelParameters = (Iepe.ChannelParameters) baseChannelParameters;
            var sensorParameters = (Iepe.Velocimeter.SensorParameters) baseSensorParameters;
            var units = VelocimeterUnitsConverter.ConvertValueToDriver(sensorParameters.Units);
            var sensitivityUnits =
                VelocimeterSensitivityUnitsConverter.ConvertValueToDriver(sensorParameters.SensitivityUnits);
            var excitationSource =
                ExcitationSourceConverter.ConvertValueToDriver(channelParameters.ExcitationSource);
            // Chooses between creating the channel with one Create call and updating the existing
            // channel property by property.
            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                // Coerced the same way as for the IEPE accelerometer before being passed to the
                // create call.
                var currentValue = CoerceIepeCurrentExcitationValueIfNecessary(channelParameters);
                var terminalConfiguration =
                    TerminalConfigurationConverter.ConvertValueToDriver(channelParameters.TerminalConfiguration);
                // The velocity create call takes the same argument order as the accelerometer
                // create call: range, units, sensitivity, sensitivity units, excitation source,
                // then current.
                Task.CreateAIVelocityIEPEChan(channelParameters.Source, channelParameters.Name,
                    terminalConfiguration, sensorParameters.Minimum, sensorParameters.Maximum,
                    units, sensorParameters.Sensitivity, sensitivityUnits, excitationSource,
                    currentValue, string.Empty);
            }
            else
            {
                // Update path: terminal configuration goes through the shared helper because this
                // branch has no create call to carry it.
                ConfigureTerminalConfiguration(channelParameters);
                Task.SetAIVelocityUnits(channelParameters.Source, units);
                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);
                Task.SetAIVelocityIEPESensorSensitivity(channelParameters.Source, sensorParameters.Sensitivity);
                Task.SetAIVelocityIEPESensorSensitivityUnits(channelParameters.Source, sensitivityUnits);
                Task.SetAIExcitSrc(channelParameters.Source, excitationSource);
                // Recomputes the coerced current so this path writes the same value as the create
                // branch.
                Task.SetAIExcitVal(channelParameters.Source, CoerceIepeCurrentExcitationValueIfNecessary(channelParameters));
            }

            // Coupling is applied last in both paths.
            ConfigureCoupling(baseChannelParameters);
        }

        /// <summary>
        /// Query channel parameters from driver.
        /// </summary>
        /// <param name="sensorName">the name of the channel parameters to query</param>
        /// <param name="channelParameters">the query result of channel parameters</param>
        /// <param name="sensorParameters">the query result of sensor parameters</param>
        /// <param name="scaleParameters"> the query result of scale parameters</param>
        private void QueryVelocimeterSensor(string sensorName, out IChannelParameters channelParameters,
            out ISensorParameters sensorParameters, out IScaleParameters scaleParameters)
        {
            // Common settings first; then the velocity sensitivity, excitation and units are each
            // read by channel name.
            QueryCommonChannelParameters(sensorName, out var source, out var enabled, out var minimum,
                out var maximum, out var terminalConfiguration, out var coupling);
            Task.GetAIVelocityIEPESensorSensitivity(sensorName, out var sensitivity);
            Task.GetAIVelocityIEPESensorSensitivityUnits(sensorName, out var sensitivityUnits);
            var sensitivityUnitsValue =
                VelocimeterSensitivityUnitsConverter.ConvertValueFromDriver(sensitivityUnits);
            Task.GetAIExcitSrc(sensorName, out var excitationSource);
            var excitationSourceValue = ExcitationSourceConverter.ConvertValueFromDriver(excitationSource);
            Task.GetAIExcitVal(sensorName, out var excitationValue);
            Task.GetAIVelocityUnits(sensorName, out var units);
            var unitsValue = VelocimeterUnitsConverter.ConvertValueFromDriver(units);
            // Excitation source and current go back into Iepe.ChannelParameters, keeping the split
            // that the configure method expects.
            channelParameters = new Iepe.ChannelParameters(sensorName, enabled, source, terminalConfiguration, coupling,
                excitationSourceValue,
                excitationValue);
            sensorParameters = new Iepe.Velocimeter.SensorParameters(minimum, maximum, unitsValue, sensitivity, sensitivityUnitsValue);
            // Null, as for every query here.
            scaleParameters = null;
        }

        #endregion

        #region IO method for eddy current proximity probe

        /// <summary>
        /// Configure the channel in the DAQmx task.
        /// </summary>
        /// <param name="channelParameters">channel parameters</param>
        /// <param name="baseSensorParameters">base sensor parameters</param>
        /// <param name="scaleParameters">scale parameters</param>
        /// <param name="updateInformation"> update information - if a setting has been changed</param>
        private void ConfigureEddyCurrentProximityProbeSensor(
            IChannelParameters channelParameters,
            ISensorParameters baseSensorParameters, IScaleParameters scaleParameters,
            IUpdateInformation updateInformation)
        {
            // Only the sensor parameters are cast; the channel parameters are used through the
            // base interface, since this sensor needs no excitation settings from them.
            var sensorParameters = (EddyCurrentProximityProbe.SensorParameters)baseSensorParameters;
            // Units and sensitivity units are converted before the branch because both paths use
            // them.
            var proximityProbeUnits = ProximityProbeUnitsConverter.ConvertValueToDriver(sensorParameters.Units);
            var sensitivityUnits =
                ProximityProbeSensitivityUnitsConverter.ConvertValueToDriver(sensorParameters.SensitivityUnits);
            // The eddy current probe create call takes no terminal configuration, coupling or
            // excitation arguments, only range, units and sensitivity.
            if (ShouldReconfigureChannel(updateInformation, channelParameters))
                Task.CreateAIPosEddyCurrProxProbeChan(channelParameters.Source, channelParameters.Name,
                    sensorParameters.Minimum, sensorParameters.Maximum, proximityProbeUnits,
                    sensorParameters.Sensitivity, sensitivityUnits, string.Empty);
            else
            {
                // Update path: only the probe-specific settings and the range are written; there
                // is no excitation to update for this sensor.
                Task.SetAIEddyCurrentProxProbeUnits(channelParameters.Source, proximityProbeUnits);
                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);
                Task.SetAIEddyCurrentProxProbeSensitivity(channelParameters.Source,
                    sensorParameters.Sensitivity);
                Task.SetAIEddyCurrentProxProbeSensitivityUnits(channelParameters.Source,
                    sensitivityUnits);
            }

            // Terminal configuration is applied after both branches, because the create call above
            // has no terminal configuration argument. Both paths therefore rely on this step to
            // set it.
            ConfigureTerminalConfiguration(channelParameters);
            // Coupling follows, the same as for the other sensors.
            ConfigureCoupling(channelParameters);
        }

        /// <summary>
        /// Query channel parameters from driver.
        /// </summary>
        /// <param name="sensorName">the name of the channel parameters to query</param>
        /// <param name="channelParameters">the query result of channel parameters</param>
        /// <param name="sensorParameters">the query result of sensor parameters</param>
        /// <param name="scaleParameters"> the query result of scale parameters</param>
        private void QueryEddyCurrentProximityProbeSensor(string sensorName, out IChannelParameters channelParameters,
            out ISensorParameters sensorParameters, out IScaleParameters scaleParameters)
        {
            // Common settings first, then the probe-specific sensitivity and units by channel
            // name.
            QueryCommonChannelParameters(sensorName, out var source, out var enabled, out var minimum, out var maximum,
                out var terminalConfiguration, out var coupling);
            Task.GetAIEddyCurrentProxProbeSensitivity(sensorName, out var sensitivity);
            Task.GetAIEddyCurrentProxProbeSensitivityUnits(sensorName, out var sensitivityUnits);
            var sensitivityUnitsValue =
                ProximityProbeSensitivityUnitsConverter.ConvertValueFromDriver(sensitivityUnits);
            Task.GetAIEddyCurrentProxProbeUnits(sensorName, out var units);
            var unitsValue = ProximityProbeUnitsConverter.ConvertValueFromDriver(units);
            // A plain ChannelParameters is built, without excitation fields, matching the
            // configure method, which reads no excitation settings for this probe.
            channelParameters = new ChannelParameters(sensorName, enabled, source, terminalConfiguration, coupling);
            sensorParameters = new EddyCurrentProximityProbe.SensorParameters(minimum, maximum, unitsValue,
                sensitivity, sensitivityUnitsValue);
            // Null; no scale is read back.
            scaleParameters = null;
        }

        #endregion

        #region  IO method for Linear Variable Differential Transformer(LVDT)

        /// <summary>
        /// Configure the channel in the DAQmx task.
        /// </summary>
        /// <param name="baseChannelParameters">base channel parameters</param>
        /// <param name="baseSensorParameters">base sensor parameters</param>
        /// <param name="scaleParameters">scale parameters</param>
        /// <param name="updateInformation"> update information - if a setting has been changed</param>
        private void ConfigureLvdtSensor(IChannelParameters baseChannelParameters,
            ISensorParameters baseSensorParameters, IScaleParameters scaleParameters,
            IUpdateInformation updateInformation)
        {
            // LVDT channels use ChannelParametersWithExcitation for the excitation source, while
            // the voltage, frequency and wire mode come from the shared Displacement sensor
            // parameters.
            var channelParameters = (ChannelParametersWithExcitation) baseChannelParameters;
            var sensorParameters = (Displacement.SensorParameters) baseSensorParameters;
            var excitationSource = ExcitationSourceConverter.ConvertValueToDriver(channelParameters.ExcitationSource);
            var lvdtUnits = LvdtUnitsConverter.ConvertValueToDriver(sensorParameters.Units);
            var lvdtSensitivityUnits = LvdtSensitivityUnitsConverter.ConvertValueToDriver(sensorParameters.Units);
            // The excitation wire mode is an AC excitation setting that the four-wire and IEPE
            // sensors above do not have.
            var excitationWireMode =
                ExcitationWireModeConverter.ConvertValueToDriver(sensorParameters.ExcitationWireMode);
            // The LVDT create call takes the range, units, ratiometric sensitivity, excitation
            // source, voltage, frequency and wire mode in one call, but no terminal configuration,
            // which is applied after the branch.
            if (ShouldReconfigureChannel(updateInformation, channelParameters))
                Task.CreateAIPosLVDTChan(channelParameters.Source, channelParameters.Name, sensorParameters.Minimum,
                    sensorParameters.Maximum, lvdtUnits, sensorParameters.RatiometricSensitivity,
                    lvdtSensitivityUnits, excitationSource, sensorParameters.ExcitationVoltage,
                    sensorParameters.ExcitationFrequency, excitationWireMode, string.Empty);
            else
            {
                // Update path: the same settings as the create call are written one property at a
                // time, addressed by Source.
                Task.SetAILVDTUnits(channelParameters.Source, lvdtUnits);
                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);
                Task.SetAILVDTSensitivity(channelParameters.Source, sensorParameters.RatiometricSensitivity);
                Task.SetAILVDTSensitivityUnits(channelParameters.Source, lvdtSensitivityUnits);
                Task.SetAIExcitSrc(channelParameters.Source, excitationSource);
                Task.SetAIExcitVal(channelParameters.Source, sensorParameters.ExcitationVoltage);
                // The AC excitation frequency and wire mode are written last in this branch, after
                // the excitation source and voltage.
                Task.SetAIACExcitFreq(channelParameters.Source, sensorParameters.ExcitationFrequency);
                Task.SetAIACExcitWireMode(channelParameters.Source, excitationWireMode);
            }

            // Terminal configuration is applied in both paths here because the create call takes
            // no terminal configuration argument; coupling follows.
            ConfigureTerminalConfiguration(channelParameters);
            ConfigureCoupling(baseChannelParameters);
        }

        /// <summary>
        /// Query channel parameters from driver.
        /// </summary>
        /// <param name="sensorName">the name of the channel parameters to query</param>
        /// <param name="channelParameters">the query result of channel parameters.</param>
        /// <param name="sensorParameters">the query result of sensor parameters</param>
        /// <param name="scaleParameters"> the query result of scale parameters</param>
        private void QueryLvdtSensor(string sensorName, out IChannelParameters channelParameters,
            out ISensorParameters sensorParameters, out IScaleParameters scaleParameters)
        {
            // Common settings first, then the AC excitation properties and the LVDT sensitivity
            // and units, each read by channel name.
            QueryCommonChannelParameters(sensorName, out var source, out var enabled, out var minimum, out var maximum,
                out var terminalConfiguration, out var coupling);
            Task.GetAIACExcitWireMode(sensorName, out var excitationWireMode);
            var excitationWireModeValue = ExcitationWireModeConverter.ConvertValueFromDriver(excitationWireMode);
            Task.GetAIExcitSrc(sensorName, out var excitationSource);
            var excitationSourceValue = ExcitationSourceConverter.ConvertValueFromDriver(excitationSource);
            Task.GetAIExcitVal(sensorName, out var excitationValue);
            Task.GetAIACExcitFreq(sensorName, out var excitationFrequency);
            Task.GetAILVDTSensitivity(sensorName, out var ratiometricSensitivity);
            Task.GetAILVDTUnits(sensorName, out var lvdtUnits);
            var lvdtUnitsValue = LvdtUnitsConverter.ConvertValueFromDriver(lvdtUnits);
            // The excitation source goes into the channel parameters, and the voltage, frequency
            // and wire mode go into the sensor parameters, the split the configure method reads
            // from.
            channelParameters = new ChannelParametersWithExcitation(sensorName, enabled, source, terminalConfiguration,
                coupling, excitationSourceValue);
            // SensorType.Lvdt tags the result, since LVDT and RVDT share
            // Displacement.SensorParameters and this value is what tells them apart.
            sensorParameters = new Displacement.SensorParameters(SensorType.Lvdt, minimum, maximum, lvdtUnitsValue, excitationValue,
                excitationFrequency, excitationWireModeValue, ratiometricSensitivity);
            // Null; no scale is read back.
            scaleParameters = null;
        }

        #endregion

        #region IO method for Rotary Variable Differential Transformer(RVDT)

        /// <summary>
        /// Setup the configuration for RVDT sensor
        /// </summary>
        /// <param name="baseChannelParameters">base channel parameters</param>
        /// <param name="baseSensorParameters">base sensor parameters</param>
        /// <param name="scaleParameters"> scale parameters</param>
        /// <param name="updateInformation">update information - if a setting has been changed</param>
        private void ConfigureRvdtSensor(IChannelParameters baseChannelParameters,
            ISensorParameters baseSensorParameters, IScaleParameters scaleParameters,
            IUpdateInformation updateInformation)
        {
            // The same steps as the LVDT method, with RVDT-specific converters and driver
            // properties; it uses the same Displacement sensor parameters and the same
            // excitation-carrying channel parameters.
            var channelParameters = (ChannelParametersWithExcitation) baseChannelParameters;
            var sensorParameters = (Displacement.SensorParameters) baseSensorParameters;
            var excitationSource = ExcitationSourceConverter.ConvertValueToDriver(channelParameters.ExcitationSource);
            var rvdtUnits = RvdtUnitsConverter.ConvertValueToDriver(sensorParameters.Units);
            var rvdtSensitivityUnits = RvdtSensitivityUnitsConverter.ConvertValueToDriver(sensorParameters.Units);
            var excitationWireMode =
                ExcitationWireModeConverter.ConvertValueToDriver(sensorParameters.ExcitationWireMode);
            // The RVDT create call takes the same arguments as the LVDT one, including the AC
            // excitation frequency and wire mode, and no terminal configuration.
            if (ShouldReconfigureChannel(updateInformation, channelParameters))
                Task.CreateAIPosRVDTChan(channelParameters.Source, channelParameters.Name, sensorParameters.Minimum,
                    sensorParameters.Maximum, rvdtUnits, sensorParameters.RatiometricSensitivity,
                    rvdtSensitivityUnits, excitationSource, sensorParameters.ExcitationVoltage,
                    sensorParameters.ExcitationFrequency, excitationWireMode, string.Empty);
            else
            {
                // Update path: each setting passed to the create call is written one at a time,
                // addressed by Source.
                Task.SetAIRVDTUnits(channelParameters.Source, rvdtUnits);
                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);
                Task.SetAIRVDTSensitivity(channelParameters.Source, sensorParameters.RatiometricSensitivity);
                Task.SetAIRVDTSensitivityUnits(channelParameters.Source, rvdtSensitivityUnits);
                Task.SetAIExcitSrc(channelParameters.Source, excitationSource);
                Task.SetAIExcitVal(channelParameters.Source, sensorParameters.ExcitationVoltage);
                Task.SetAIACExcitFreq(channelParameters.Source, sensorParameters.ExcitationFrequency);
                Task.SetAIACExcitWireMode(channelParameters.Source, excitationWireMode);
            }

            // Terminal configuration is applied after both branches because the create call has no
            // argument for it; coupling follows.
            ConfigureTerminalConfiguration(channelParameters);
            ConfigureCoupling(channelParameters);
        }

        /// <summary>
        /// Query channel parameters from driver.
        /// </summary>
        /// <param name="sensorName">the name of the channel parameters to query</param>
        /// <param name="channelParameters">the query result of channel parameters</param>
        /// <param name="sensorParameters">the query result of sensor parameters</param>
        /// <param name="scaleParameters"> the query result of scale parameters</param>
        private void QueryRvdtSensor(string sensorName, out IChannelParameters channelParameters,
            out ISensorParameters sensorParameters, out IScaleParameters scaleParameters)
        {
            // Common settings first, then the AC excitation properties and the RVDT sensitivity
            // and units by channel name.
            QueryCommonChannelParameters(sensorName, out var source, out var enabled, out var minimum, out var maximum,
                out var terminalConfiguration, out var coupling);
            Task.GetAIACExcitWireMode(sensorName, out var excitationWireMode);
            var excitationWireModeValue = ExcitationWireModeConverter.ConvertValueFromDriver(excitationWireMode);
            Task.GetAIExcitSrc(sensorName, out var excitationSource);
            var excitationSourceValue = ExcitationSourceConverter.ConvertValueFromDriver(excitationSource);
            Task.GetAIExcitVal(sensorName, out var excitationValue);
            Task.GetAIACExcitFreq(sensorName, out var excitationFrequency);
            Task.GetAIRVDTSensitivity(sensorName, out var ratiometricSensitivity);
            Task.GetAIRVDTUnits(sensorName, out var rvdtUnits);
            var rvdtUnitsValue = RvdtUnitsConverter.ConvertValueFromDriver(rvdtUnits);
            // The excitation source is placed on the channel parameters, and the remaining
            // excitation settings on the sensor parameters.
            channelParameters = new ChannelParametersWithExcitation(sensorName, enabled, source, terminalConfiguration,
                coupling, excitationSourceValue);
            // SensorType.Rvdt marks this shared Displacement type as an RVDT, matching the LVDT
            // query's use of SensorType.Lvdt.
            sensorParameters = new Displacement.SensorParameters(SensorType.Rvdt,minimum, maximum, rvdtUnitsValue, excitationValue,
                excitationFrequency, excitationWireModeValue, ratiometricSensitivity);
            // Null, as for every query in this file.
            scaleParameters = null;
        }

        #endregion
    }
}
