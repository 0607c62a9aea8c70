using System;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using BridgeSensorParameters = NationalInstruments.InstrumentFramework.AnalogInput.Bridge.SensorParameters;
using ChannelExcitationSource = NationalInstruments.InstrumentFramework.AnalogInput.ExcitationSource;
using Coupling = NationalInstruments.InstrumentFramework.AnalogInput.Coupling;
using CustomBridgeSensorParameters = NationalInstruments.InstrumentFramework.AnalogInput.Bridge.Custom.SensorParameters;
using DynamicForceSensorParameters = NationalInstruments.InstrumentFramework.AnalogInput.Iepe.DynamicForce.SensorParameters;
using ExcitationSource = NationalInstruments.DAQmx.Api.Internal.ExcitationSource;
using IAnalogInputChannelParameters = NationalInstruments.InstrumentFramework.AnalogInput.IChannelParameters;
using IepeChannelParameters = NationalInstruments.InstrumentFramework.AnalogInput.Iepe.ChannelParameters;
using ISensorParameters = NationalInstruments.InstrumentFramework.AnalogInput.ISensorParameters;
using IScaleParameters = NationalInstruments.InstrumentFramework.AnalogInput.Scale.IScaleParameters;
using LinearScaleParameters = NationalInstruments.InstrumentFramework.AnalogInput.Scale.Linear.ScaleParameters;
using MicrophoneSensorParameters = NationalInstruments.InstrumentFramework.AnalogInput.Iepe.Microphone.SensorParameters;
using TerminalConfiguration = NationalInstruments.InstrumentFramework.AnalogInput.TerminalConfiguration;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    using IChannelParameters = NationalInstruments.InstrumentFramework.AnalogInput.IChannelParameters;

    /// <seealso cref="IDriverOperations"/>
    internal sealed partial class DriverOperations : DAQmx.Internal.BaseDriverOperations, IDriverOperations
    {
        #region IEPE

        /// <summary>
        /// Configures the channel and sensor with the given DAQmx Dynamic Force sensor.
        /// </summary>
        /// <param name="baseChannelParameters">The base channel parameters.</param>
        /// <param name="baseSensorParameters">The base sensor parameters.</param>
        /// <param name="scaleParameters">The scale paramters.</param>
        /// <param name="updateInformation">An update information object.</param>
        private void ConfigureDynamicForceSensor(
            IAnalogInputChannelParameters baseChannelParameters,
            ISensorParameters baseSensorParameters,
            IScaleParameters scaleParameters,
            IUpdateInformation updateInformation)
        {
            DynamicForceSensorParameters sensorParameters = (DynamicForceSensorParameters)baseSensorParameters;
            IepeChannelParameters channelParameters = (IepeChannelParameters)baseChannelParameters;
            ForceUnits1 forceUnits = ForceUnits1Converter.ConvertValueToDriver(sensorParameters.Units);
            ForceIEPESensorSensitivityUnits sensitivityUnits = ForceIepeSensorSensitivityUnitsConverter.ConvertValueToDriver(sensorParameters.SensitivityUnits);
            ExcitationSource excitationSource = ExcitationSourceConverter.ConvertValueToDriver(channelParameters.ExcitationSource);

            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                // The excitation value may be coerced to a value the device accepts, on both paths.
                double excitationValue = CoerceIepeCurrentExcitationValueIfNecessary(channelParameters);
                InputTermCfg terminalConfiguration = TerminalConfigurationConverter.ConvertValueToDriver(channelParameters.TerminalConfiguration);

                Task.CreateAIForceIEPEChan(
                    channelParameters.Source,
                    channelParameters.Name,
                    terminalConfiguration,
                    sensorParameters.Minimum,
                    sensorParameters.Maximum,
                    forceUnits,
                    sensorParameters.Sensitivity,
                    sensitivityUnits,
                    excitationSource,
                    excitationValue,
                    string.Empty);
            }
            else
            {
                ConfigureTerminalConfiguration(channelParameters);

                // The update path sets each property on the existing channel instead of recreating
                // it.
                Task.SetAIForceUnits(channelParameters.Source, (ForceUnits)forceUnits);
                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);
                Task.SetAIForceIEPESensorSensitivity(channelParameters.Source, sensorParameters.Sensitivity);
                Task.SetAIForceIEPESensorSensitivityUnits(channelParameters.Source, sensitivityUnits);
                Task.SetAIExcitSrc(channelParameters.Source, excitationSource);
                Task.SetAIExcitVal(channelParameters.Source, CoerceIepeCurrentExcitationValueIfNecessary(channelParameters));
            }

            // Coupling is applied after both paths, and only on devices that support it.
            ConfigureCoupling(channelParameters);
        }

        /// <summary>
        /// Queries the channel and sensor parameters for Iepe Dynamic Force sensors.
        /// </summary>
        /// <param name="sensorName">Name of the sensor.</param>
        /// <param name="channelParameters">The sensor channel parameters.</param>
        /// <param name="sensorParameters">The base sensor parameters.</param>
        /// <param name="scaleParameters">The scale parameters.</param>
        private void QueryDynamicForceSensor(
            string sensorName,
            out IAnalogInputChannelParameters channelParameters,
            out ISensorParameters sensorParameters,
            out IScaleParameters scaleParameters)
        {
            string physicalName;
            bool enabled;
            double minimumValue, maximumValue;
            TerminalConfiguration terminalConfigurationParameters;
            Coupling coupling;
            QueryCommonChannelParameters(sensorName, out physicalName, out enabled, out minimumValue, out maximumValue, out terminalConfigurationParameters, out coupling);

            double sensitivity;
            Task.GetAIForceIEPESensorSensitivity(sensorName, out sensitivity);

            ForceIEPESensorSensitivityUnits sensitivityUnits;
            Task.GetAIForceIEPESensorSensitivityUnits(sensorName, out sensitivityUnits);
            Units sensitivityUnitsParameters = ForceIepeSensorSensitivityUnitsConverter.ConvertValueFromDriver(sensitivityUnits);

            ExcitationSource excitationSource;
            Task.GetAIExcitSrc(sensorName, out excitationSource);
            ChannelExcitationSource excitationSourceParameters = ExcitationSourceConverter.ConvertValueFromDriver(excitationSource);

            double excitationValue;
            Task.GetAIExcitVal(sensorName, out excitationValue);

            ForceUnits forceUnits;
            Task.GetAIForceUnits(sensorName, out forceUnits);
            Units forceUnitsParameters = ForceUnitsConverter.ConvertValueFromDriver(forceUnits);

            channelParameters = new IepeChannelParameters(
                sensorName,
                enabled,
                physicalName,
                terminalConfigurationParameters,
                coupling,
                excitationSourceParameters,
                excitationValue);

            sensorParameters = new DynamicForceSensorParameters(
                minimumValue,
                maximumValue,
                forceUnitsParameters,
                sensitivity,
                sensitivityUnitsParameters);

            // Dynamic force sensors use no custom scale.
            scaleParameters = null;
        }

        /// <summary>
        /// Configures the channel and sensor with the given DAQmx Microphone sensor.
        /// </summary>
        /// <param name="baseChannelParameters">The base channel parameters.</param>
        /// <param name="baseSensorParameters">The base sensor parameters.</param>
        /// <param name="scaleParameters">The scale paramters.</param>
        /// <param name="updateInformation">An update information object.</param>
        private void ConfigureMicrophoneSensor(
            IAnalogInputChannelParameters baseChannelParameters,
            ISensorParameters baseSensorParameters,
            IScaleParameters scaleParameters,
            IUpdateInformation updateInformation)
        {
            MicrophoneSensorParameters sensorParameters = (MicrophoneSensorParameters)baseSensorParameters;
            IepeChannelParameters channelParameters = (IepeChannelParameters)baseChannelParameters;
            SoundPressureUnits1 microphoneUnits = MicrophoneUnitsConverter.ConvertValueToDriver(sensorParameters.Units);
            ExcitationSource excitationSource = ExcitationSourceConverter.ConvertValueToDriver(channelParameters.ExcitationSource);
            // Converts the peak of the min/max range to a sound pressure level in dB relative to
            // 20 µPa RMS. The larger of |Minimum| and |Maximum| is taken as a peak value and
            // divided by √2 to get RMS. For example, a range of -10 to 10 Pa gives 20·log10(10 /
            // (1.41421·20e-6)) ≈ 171 dB. A range of 0 to 0 gives log10(0), which is negative
            // infinity.
            double maxSoundPressureLevel = 20 * Math.Log10(Math.Max(Math.Abs(sensorParameters.Minimum), Math.Abs(sensorParameters.Maximum)) / (Math.Sqrt(2) * 20.0e-6));

            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                double excitationValue = CoerceIepeCurrentExcitationValueIfNecessary(channelParameters);
                InputTermCfg terminalConfiguration = TerminalConfigurationConverter.ConvertValueToDriver(channelParameters.TerminalConfiguration);
                Task.CreateAIMicrophoneChan(
                    channelParameters.Source,
                    channelParameters.Name,
                    terminalConfiguration,
                    microphoneUnits,
                    sensorParameters.Sensitivity,
                    maxSoundPressureLevel,
                    excitationSource,
                    excitationValue,
                    string.Empty);
            }
            else
            {
                ConfigureTerminalConfiguration(channelParameters);

                Task.SetAISoundPressureUnits(channelParameters.Source, microphoneUnits);
                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);
                Task.SetAIMicrophoneSensitivity(channelParameters.Source, sensorParameters.Sensitivity);
                Task.SetAISoundPressureMaxSoundPressureLvl(channelParameters.Source, maxSoundPressureLevel);
                Task.SetAIExcitSrc(channelParameters.Source, excitationSource);
                Task.SetAIExcitVal(channelParameters.Source, CoerceIepeCurrentExcitationValueIfNecessary(channelParameters));
            }

            ConfigureCoupling(channelParameters);
        }

        /// <summary>
        /// Queries the channel and sensor parameters for Iepe Microphone sensors.
        /// </summary>
        /// <param name="sensorName">Name of the sensor.</param>
        /// <param name="channelParameters">The sensor channel parameters.</param>
        /// <param name="sensorParameters">The base sensor parameters.</param>
        /// <param name="scaleParameters">The scale parameters.</param>
        private void QueryMicrophoneSensor(
            string sensorName,
            out IAnalogInputChannelParameters channelParameters,
            out ISensorParameters sensorParameters,
            out IScaleParameters scaleParameters)
        {
            string physicalName;
            bool enabled;
            double minimumValue, maximumValue;
            TerminalConfiguration terminalConfigurationParameters;
            Coupling coupling;
            QueryCommonChannelParameters(sensorName, out physicalName, out enabled, out minimumValue, out maximumValue, out terminalConfigurationParameters, out coupling);

            double sensitivity;
            Task.GetAIMicrophoneSensitivity(sensorName, out sensitivity);

            // The driver exposes no sensitivity-units property for microphones, so the units are
            // fixed at mV/Pa.
            Units sensitivityUnits = Units.MillivoltsPerPascal;

            ExcitationSource excitationSource;
            Task.GetAIExcitSrc(sensorName, out excitationSource);
            ChannelExcitationSource excitationSourceParameters = ExcitationSourceConverter.ConvertValueFromDriver(excitationSource);

            double excitationValue;
            Task.GetAIExcitVal(sensorName, out excitationValue);

            SoundPressureUnits1 sensorUnits;
            Task.GetAISoundPressureUnits(sensorName, out sensorUnits);
            Units sensorUnitsParameters = MicrophoneUnitsConverter.ConvertValueFromDriver(sensorUnits);

            channelParameters = new IepeChannelParameters(
                sensorName,
                enabled,
                physicalName,
                terminalConfigurationParameters,
                coupling,
                excitationSourceParameters,
                excitationValue);

            sensorParameters = new MicrophoneSensorParameters(
                minimumValue,
                maximumValue,
                sensorUnitsParameters,
                sensitivity,
                sensitivityUnits);

            // Microphone sensors use no custom scale.
            scaleParameters = null;
        }

        #endregion

        #region Bridge - General

        /// <summary>
        /// Configures the channel and sensor with the given DAQmx Custom Voltage Excitation sensor.
        /// </summary>
        /// <param name="baseChannelParameters">The base channel parameters.</param>
        /// <param name="baseSensorParameters">The base sensor parameters.</param>
        /// <param name="scaleParameters">The scale paramters.</param>
        /// <param name="updateInformation">An update information object.</param>
        private void ConfigureCustomVoltageExcitationSensor(
            IAnalogInputChannelParameters baseChannelParameters,
            ISensorParameters baseSensorParameters,
            IScaleParameters scaleParameters,
            IUpdateInformation updateInformation)
        {
            ChannelParametersWithExcitation channelParameters = (ChannelParametersWithExcitation)baseChannelParameters;
            CustomBridgeSensorParameters sensorParameters = (CustomBridgeSensorParameters)baseSensorParameters;
            ExcitationSource excitationSource = ExcitationSourceConverter.ConvertValueToDriver(channelParameters.ExcitationSource);
            BridgeConfiguration1 bridgeConfiguration = BridgeConfigurationConverter.ConvertValueToDriver(sensorParameters.BridgeConfiguration);
            VoltageUnits2 units = VoltageUnits2Converter.ConvertValueToDriver(sensorParameters.Units);
            // CreateScale runs even when scaling is disabled. Its result and any change it made to
            // the units are thrown away in the block below.
            string customScaleName = CreateScale(channelParameters.Name, scaleParameters, UnitsPreScaled.Volts, ref units);

            if (!scaleParameters.Enabled)
            {
                // With scaling disabled, the channel is created without a custom scale. The units
                // are rebuilt from the sensor, because CreateScale may have rewritten them through
                // its ref parameter.
                customScaleName = string.Empty;
                units = VoltageUnits2Converter.ConvertValueToDriver(sensorParameters.Units);
            }

            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                InputTermCfg terminalConfiguration = TerminalConfigurationConverter.ConvertValueToDriver(channelParameters.TerminalConfiguration);

                Task.CreateAIVoltageChanWithExcit(
                    channelParameters.Source,
                    channelParameters.Name,
                    terminalConfiguration,
                    sensorParameters.Minimum,
                    sensorParameters.Maximum,
                    units,
                    bridgeConfiguration,
                    excitationSource,
                    sensorParameters.ExcitationVoltage,
                    Convert.ToInt32(sensorParameters.UseExcitationForScaling),
                    customScaleName);

                // The create call has already been given the scale name. The name is set again
                // here so that an empty name also clears the custom scale on the new channel.
                SetCustomScaleNameExplicitly(channelParameters.Source, customScaleName);
            }
            else
            {
                ConfigureTerminalConfiguration(channelParameters);

                // Need to clear ai_customScaleName before changing units or else changing to no custom scale doesn't work.
                Task.ResetAICustomScaleName(channelParameters.Source);
                // Must follow the reset above and come before the units are set.
                Task.SetAICustomScaleName(channelParameters.Source, customScaleName);
                // The cast assumes VoltageUnits2 and VoltageUnits1 share numeric values.
                Task.SetAIVoltageUnits(channelParameters.Source, (VoltageUnits1)units);
                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);
                Task.SetAIBridgeCfg(channelParameters.Source, bridgeConfiguration);
                Task.SetAIExcitSrc(channelParameters.Source, excitationSource);
                Task.SetAIExcitVal(channelParameters.Source, sensorParameters.ExcitationVoltage);
                Task.SetAIExcitUseForScaling(channelParameters.Source, Convert.ToInt32(sensorParameters.UseExcitationForScaling));
            }

            // The resistance, calibration and coupling are applied after both the create and
            // update paths, so they also hold for newly created channels.
            ConfigureBridgeResistance(channelParameters);
            ConfigureBridgeCalibration(channelParameters, sensorParameters);
            ConfigureCoupling(channelParameters);
        }

        /// <summary>
        /// Queries the channel and sensor parameters for Bridge Custom Voltage Excitation sensors.
        /// </summary>
        /// <param name="sensorName">Name of the sensor.</param>
        /// <param name="channelParameters">The sensor channel parameters.</param>
        /// <param name="sensorParameters">The base sensor parameters.</param>
        /// <param name="scaleParameters">The scale parameters.</param>
        private void QueryCustomVoltageExcitationSensor(
            string sensorName,
            out IAnalogInputChannelParameters channelParameters,
            out ISensorParameters sensorParameters,
            out IScaleParameters scaleParameters)
        {
            string physicalName;
            bool enabled;
            double minimumValue, maximumValue;
            TerminalConfiguration terminalConfigurationParameters;
            Coupling coupling;
            QueryCommonChannelParameters(sensorName, out physicalName, out enabled, out minimumValue, out maximumValue, out terminalConfigurationParameters, out coupling);

            BridgeConfiguration1 bridgeConfiguration;
            Task.GetAIBridgeCfg(sensorName, out bridgeConfiguration);
            var bridgeConfigurationParameters = BridgeConfigurationConverter.ConvertValueFromDriver(bridgeConfiguration);

            ExcitationSource excitationSource;
            Task.GetAIExcitSrc(sensorName, out excitationSource);
            var excitationSourceParameters = ExcitationSourceConverter.ConvertValueFromDriver(excitationSource);

            double excitationValue;
            Task.GetAIExcitVal(sensorName, out excitationValue);

            int useExcitationForScaling;
            Task.GetAIExcitUseForScaling(sensorName, out useExcitationForScaling);
            bool useExcitationForScalingParameter = Convert.ToBoolean(useExcitationForScaling);

            bool enableNullOffset;
            double offsetVoltage;
            bool enableShuntCalibration;
            double shuntCalibrationResistance, gainAdjustment;
            QueryBridgeCalibrationInfo(sensorName, out enableNullOffset, out offsetVoltage, out enableShuntCalibration, out shuntCalibrationResistance, out gainAdjustment);

            ShuntCalSelect shuntCalSelect;
            BridgeShuntCalSource shuntCalSource;
            QueryExtendedBridgeCalibrationInfo(sensorName, out shuntCalSelect, out shuntCalSource, ref shuntCalibrationResistance);
            ShuntCalibrationSelect shuntCalibrationSelectParameter = ShuntCalSelectConverter.ConvertValueFromDriver(shuntCalSelect);
            ShuntCalibrationSource shuntCalibrationSourceParameter = ShuntCalSourceConverter.ConvertValueFromDriver(shuntCalSource);

            VoltageUnits1 sensorUnits;
            Task.GetAIVoltageUnits(sensorName, out sensorUnits);
            Units sensorUnitsParameters = VoltageUnits1Converter.ConvertValueFromDriver(sensorUnits);

            channelParameters = new ChannelParametersWithExcitation(
                sensorName,
                enabled,
                physicalName,
                terminalConfigurationParameters,
                coupling,
                excitationSourceParameters);

            // If a custom scale is enabled, this may replace the units with the custom scale's
            // scaled units.
            scaleParameters = QueryLinearScale(sensorName, VoltageUnits1Converter, ref sensorUnitsParameters);

            sensorParameters = new CustomBridgeSensorParameters(
                minimumValue,
                maximumValue,
                sensorUnitsParameters,
                bridgeConfigurationParameters,
                excitationValue,
                useExcitationForScalingParameter,
                enableNullOffset,
                offsetVoltage,
                enableShuntCalibration,
                gainAdjustment,
                shuntCalibrationSelectParameter,
                shuntCalibrationSourceParameter,
                shuntCalibrationResistance);
        }

        /// <summary>
        /// Queries the linear scale information associated with the given task and channel.
        /// </summary>
        /// <typeparam name="T">The sensor's units type.</typeparam>
        /// <param name="sensor">The name of the sensor or scale.</param>
        /// <param name="converter">The units converter.</param>
        /// <param name="units">The resultant units parameters.</param>
        /// <returns>The linear scale parameters.</returns>
        private LinearScaleParameters QueryLinearScale<T>(
            string sensor,
            IDriverValueConverter<Units, T> converter,
            ref Units units) where T : struct, IConvertible
        {
            bool enabled = false;
            double yIntercept = 0.0;
            double slope = 1.0;

            string scaleName;
            Task.GetAICustomScaleName(sensor, out scaleName);
            // A null or empty custom scale name means the channel has no scaling. In that case the
            // units passed in are returned unchanged.
            enabled = !string.IsNullOrEmpty(scaleName);

            // GetCustomLinearScaleName can query the reported Units, the enabled state should be queried before here.
            string linearScaleName = GetCustomLinearScaleName(sensor);

            // Slope and intercept are read even when scaling is disabled, so the returned
            // parameters carry the scale's stored values instead of the 1.0 and 0.0 set above.
            GetLinearScaleSlopeAndYIntercept(linearScaleName, out slope, out yIntercept);

            // Units should only be queried if scaling is enabled, and replace the caller's units
            // only when the scale's units are known.
            if (enabled && GetUnitsFromCustomScale(linearScaleName, converter, out Units scaledUnits))
            {
                units = scaledUnits;
            }

            return new LinearScaleParameters(slope, yIntercept) { Enabled = enabled };
        }

        /// <summary>
        /// Gets the linear slope and y-intercept for the given scale name.
        /// </summary>
        /// <param name="scaleName">The name of the DAQmx scale.</param>
        /// <param name="slope">The resultant slope (modified slope).</param>
        /// <param name="yIntercept">The resultant y-intercept (pre-scaled low value).</param>
        private void GetLinearScaleSlopeAndYIntercept(
            string scaleName,
            out double slope,
            out double yIntercept)
        {
            DaqSystem.GetScaleLinSlope(scaleName, out slope, WarningLogger);
            DaqSystem.GetScaleLinYIntercept(scaleName, out yIntercept, WarningLogger);
        }

        /// <summary>
        /// Queries the units for the given task's custom scale and custom sensors.
        /// </summary>
        /// <typeparam name="T">The driver enum type.</typeparam>
        /// <param name="scaleName">The name of the scale.</param>
        /// <param name="converter">The converter.</param>
        /// <param name="unit">The resultant sensor's units.</param>
        /// <returns><see langword="true"/> if successful; otherwise, <see langword="false"/>.</returns>
        private bool GetUnitsFromCustomScale<T>(string scaleName, IDriverValueConverter<Units, T> converter, out Units unit) where T : struct, IConvertible
        {
            unit = default(Units);
            string unitString;
            DaqSystem.GetScaleScaledUnits(scaleName, out unitString, WarningLogger);

            T unitEnumValue;
            // The driver reports the scaled units as text. If the text does not parse as a member
            // of T, the method returns false and the units are left at default(Units).
            if (!Enum.TryParse<T>(unitString, out unitEnumValue))
            {
                return false;
            }

            unit = converter.ConvertValueFromDriver(unitEnumValue);
            return true;
        }

        /// <summary>
        /// Configures the terminal configuration of the given DAQmx Sensor.
        /// </summary>
        /// <param name="channelParameters">The channel parameters.</param>
        private void ConfigureTerminalConfiguration(IChannelParameters channelParameters)
        {
            TerminalConfiguration terminalConfiguration = channelParameters.TerminalConfiguration;
            // The default TerminalConfiguration means no explicit choice was made. The driver's
            // terminal setting is reset on the source instead of being set.
            if (!terminalConfiguration.Equals(default(TerminalConfiguration)))
            {
                InputTermCfg driverTerminalConfiguration = TerminalConfigurationConverter.ConvertValueToDriver(terminalConfiguration);
                // The setting is made by channel name, while the reset below uses the source.
                Task.SetAITermCfg(channelParameters.Name, driverTerminalConfiguration);
            }
            else
            {
                Task.ResetAITermCfg(channelParameters.Source);
            }
        }

        /// <summary>
        /// Configures the bridge calibration properties of the given DAQmx Bridge sensor.
        /// </summary>
        /// <param name="channelParameters">The channel parameters.</param>
        /// <param name="sensorParameters">The bridge sensor parameters.</param>
        private void ConfigureBridgeCalibration(IAnalogInputChannelParameters channelParameters, BridgeSensorParameters sensorParameters)
        {
            ConfigureNullOffsetCalibration(channelParameters.Name, sensorParameters.EnableNullOffset, sensorParameters.InitialVoltage);
            ConfigureShuntCalibration(channelParameters.Name, sensorParameters.EnableShuntCalibration, sensorParameters.GainAdjustment);
            ConfigureExtendedShuntCalibration(
                channelParameters,
                sensorParameters.ShuntCalibrationSelect,
                sensorParameters.ShuntCalibrationSource,
                sensorParameters.ShuntCalibrationResistance);
        }

        /// <summary>
        /// Configures the null offset properties of the given DAQmx Bridge sensor.
        /// </summary>
        /// <param name="channelName">The name of the channel.</param>
        /// <param name="enableNullOffset">Whether to enable null offset calibration.</param>
        /// <param name="offsetVoltage">The desired offset voltage.</param>
        private void ConfigureNullOffsetCalibration(string channelName, bool enableNullOffset, double offsetVoltage)
        {
            // Keeps a record of the enabled state for each channel. QueryBridgeCalibrationInfo
            // reads it back, because the driver cannot report it. Reconfiguring a channel
            // overwrites its earlier entry.
            if (enableNullOffsetForChannel.ContainsKey(channelName))
            {
                enableNullOffsetForChannel[channelName] = enableNullOffset;
            }
            else
            {
                enableNullOffsetForChannel.Add(channelName, enableNullOffset);
            }

            // When null offset is disabled, the initial voltage is forced to 0 so that any stale
            // offset is removed from the channel.
            var initialVoltage = enableNullOffset ? offsetVoltage : 0.0;
            Task.SetAIBridgeInitialVoltage(channelName, initialVoltage);
        }

        /// <summary>
        /// Configures the shunt calibration properties of the given DAQmx Bridge sensor.
        /// </summary>
        /// <param name="channelName">The name of the channel.</param>
        /// <param name="enableShuntCalibration">Whether to enable shunt calibration.</param>
        /// <param name="gainAdjustment">The desired gain adjustment.</param>
        private void ConfigureShuntCalibration(string channelName, bool enableShuntCalibration, double gainAdjustment)
        {
            if (enableShuntCalibrationForChannel.ContainsKey(channelName))
            {
                enableShuntCalibrationForChannel[channelName] = enableShuntCalibration;
            }
            else
            {
                enableShuntCalibrationForChannel.Add(channelName, enableShuntCalibration);
            }

            // The gain adjustment is written only when shunt calibration is enabled. Disabling it
            // leaves whatever gain adjustment the channel already had.
            if (enableShuntCalibration)
            {
                Task.SetAIBridgeShuntCalGainAdjust(channelName, gainAdjustment);
            }
        }

        /// <summary>
        /// Configures the extended shunt calibration properties of the given DAQmx Bridge sensor.
        /// </summary>
        /// <param name="channelParameters">The channel paramters.</param>
        /// <param name="shuntCalibrationSelect">The shunt calibration select value.</param>
        /// <param name="shuntCalibrationSource">The shunt calibration source value.</param>
        /// <param name="shuntCalibrationResistance">The resistance for the selected shunt calibration resistor.</param>
        private void ConfigureExtendedShuntCalibration(IAnalogInputChannelParameters channelParameters, ShuntCalibrationSelect shuntCalibrationSelect, ShuntCalibrationSource shuntCalibrationSource, double shuntCalibrationResistance)
        {
            // We use the name of the channel to ensure that the resulting shunt calibration settings are serialized with the task.
            string channelName = channelParameters.Name;
            // Each shunt setting is applied only when the device reports support for it, because
            // the driver APIs are not available on every device.
            ShuntCalSelect shuntCalSelect = ShuntCalSelectConverter.ConvertValueToDriver(shuntCalibrationSelect);
            BridgeShuntCalSource shuntCalSource = ShuntCalSourceConverter.ConvertValueToDriver(shuntCalibrationSource);

            bool callShuntCalibrationSelect = ShouldCallShuntCalibrationSelectApi(channelParameters.Source);
            bool callShuntCalibrationSource = ShouldCallShuntCalibrationSourceApi(channelParameters.Source);
            bool callShuntCalibrationResistance = ShouldCallShuntCalibrationResistanceApi(channelParameters.Source);

            if (callShuntCalibrationSelect)
            {
                Task.SetAIBridgeShuntCalSelect(channelName, shuntCalSelect);
            }

            // The shunt calibration A and B resistance values are not related, so we should configure whichever has been selected last.
            if (shuntCalSelect == ShuntCalSelect.A)
            {
                if (callShuntCalibrationSource)
                {
                    Task.SetAIBridgeShuntCalShuntCalASrc(channelName, shuntCalSource);
                }

                if (callShuntCalibrationResistance)
                {
                    Task.SetAIBridgeShuntCalShuntCalAResistance(channelName, shuntCalibrationResistance);
                }
            }
            else
            {
                if (callShuntCalibrationResistance)
                {
                    Task.SetAIBridgeShuntCalShuntCalBResistance(channelName, shuntCalibrationResistance);
                }
            }
        }

        /// <summary>
        /// Configures the coupling of the given channel.
        /// </summary>
        /// <param name="channelParameters">The channel parameters.</param>
        private void ConfigureCoupling(IChannelParameters channelParameters)
        {
            if (CanCallDaqCouplingApi(channelParameters.Source))
            {
                Coupling1 driverCoupling = CouplingConverter.ConvertValueToDriver(channelParameters.Coupling);
                Task.SetAICoupling(channelParameters.Source, driverCoupling);
            }
        }

        /// <summary>
        /// Queries the bridge calibration information from the task.
        /// </summary>
        /// <param name="sensorName">The name of the DAQmx bridge sensor.</param>
        /// <param name="enableNullOffset">Out parameter - whether null offset calibration is enabled.</param>
        /// <param name="offsetVoltage">Out parameter - initial voltage for calibration.</param>
        /// <param name="enableShuntCalibration">Out parameter - whether shunt calibration is enabled.</param>
        /// <param name="shuntCalibrationResistance">Out parameter - initial resistance for shunt calibration.</param>
        /// <param name="gainAdjustment">Out parameter - the initial gain adjustment value.</param>
        private void QueryBridgeCalibrationInfo(string sensorName, out bool enableNullOffset, out double offsetVoltage, out bool enableShuntCalibration, out double shuntCalibrationResistance, out double gainAdjustment)
        {
            // We don't have APIs to query null offset and shunt calibration enabled state, so we rely on
            // the state being backed up on channel creation or modification.
            enableNullOffset = enableNullOffsetForChannel[sensorName];
            // This throws KeyNotFoundException if the channel was never configured through
            // ConfigureShuntCalibration in this instance.
            enableShuntCalibration = enableShuntCalibrationForChannel[sensorName];

            Task.GetAIBridgeInitialVoltage(sensorName, out offsetVoltage);

            Task.GetAIBridgeShuntCalGainAdjust(sensorName, out gainAdjustment);

            // Query the shunt calibration resistance from the reflection service.
            bool isModuleChannel;
            string physicalName;
            DAQmxUtility.PhysicalNameForChannel(Task, sensorName, out isModuleChannel, out physicalName);
            var analogInputDevice = ReflectionFactory.CreateDevice(DeviceManager, physicalName);
            // This is only a starting value. QueryExtendedBridgeCalibrationInfo overwrites it
            // through its ref parameter when the device supports resistance configuration. First()
            // throws if the device lists no resistances.
            shuntCalibrationResistance = analogInputDevice.SupportedShuntCalibrationResistances.First();
        }

        /// <summary>
        /// Queries the extended bridge calibration info for shunt calibration.
        /// </summary>
        /// <param name="sensorName">The name of the DAQmx bridge sensor.</param>
        /// <param name="shuntCalibrationSelect">Out parameter - the shunt calibration select value.</param>
        /// <param name="shuntCalibrationSource">Out parameter - the shunt calibration select source.</param>
        /// <param name="shuntCalibrationResistance">Out parameter - the shunt calibration resistance.</param>
        private void QueryExtendedBridgeCalibrationInfo(string sensorName, out ShuntCalSelect shuntCalibrationSelect, out BridgeShuntCalSource shuntCalibrationSource, ref double shuntCalibrationResistance)
        {
            // (CAR 1241031) For now, we will walk the device through the resource to determine the type of the device in this task's resource
            // and then create the respective instance of IDeviceAnalogInput from the reflection service.
            bool isModuleChannel;
            string physicalName;
            DAQmxUtility.PhysicalNameForChannel(Task, sensorName, out isModuleChannel, out physicalName);

            // These defaults are returned unchanged when the device does not support the matching
            // query.
            shuntCalibrationSelect = ShuntCalSelect.A;  // The default value for DAQmx selection is A so we maintain that through the reflection wrapper.
            shuntCalibrationSource = BridgeShuntCalSource.BuiltIn;

            bool callShuntCalibrationSelect = ShouldCallShuntCalibrationSelectApi(physicalName);
            bool callShuntCalibrationSource = ShouldCallShuntCalibrationSourceApi(physicalName);
            bool callShuntCalibrationResistance = ShouldCallShuntCalibrationResistanceApi(physicalName);

            if (callShuntCalibrationSelect)
            {
                Task.GetAIBridgeShuntCalSelect(sensorName, out shuntCalibrationSelect);
            }

            // The shunt calibration A and B resistance values are not related, so we should query whichever has been selected last.
            if (shuntCalibrationSelect == ShuntCalSelect.A)
            {
                if (callShuntCalibrationSource)
                {
                    Task.GetAIBridgeShuntCalShuntCalASrc(sensorName, out shuntCalibrationSource);
                }

                if (callShuntCalibrationResistance)
                {
                    Task.GetAIBridgeShuntCalShuntCalAResistance(sensorName, out shuntCalibrationResistance);
                }
            }
            else
            {
                if (callShuntCalibrationResistance)
                {
                    Task.GetAIBridgeShuntCalShuntCalBResistance(sensorName, out shuntCalibrationResistance);
                }
            }
        }

        /// <summary>
        /// Queries the ratiometric sensitivity from the task.
        /// </summary>
        /// <param name="sensorName">The name of the task.</param>
        /// <param name="ratiometricSensitivity">The resultant ratiometric sensitivity.</param>
        private void QueryRatiometricSensitivity(string sensorName, out double ratiometricSensitivity)
        {
            double firstElectricalValue;
            Task.GetAIBridgeTwoPointLinFirstElectricalVal(sensorName, out firstElectricalValue);

            double secondElectricalValue;
            Task.GetAIBridgeTwoPointLinSecondElectricalVal(sensorName, out secondElectricalValue);

            double firstPhysicalValue;
            Task.GetAIBridgeTwoPointLinFirstPhysicalVal(sensorName, out firstPhysicalValue);

            double secondPhysicalValue;
            Task.GetAIBridgeTwoPointLinSecondPhysicalVal(sensorName, out secondPhysicalValue);

            // The slope of the two-point line, in electrical units per physical unit. For example,
            // electrical values 0 and 2 against physical values 0 and 100 give 0.02. If the two
            // physical values are equal, the double division yields infinity or NaN instead of
            // throwing.
            ratiometricSensitivity = (secondElectricalValue - firstElectricalValue) / (secondPhysicalValue - firstPhysicalValue);
        }

        /// <summary>
        /// Queries the coupling of the given channel from the daq task.
        /// </summary>
        /// <param name="sensorName">Name of the sensor.</param>
        /// <param name="coupling">The coupling of the channel.</param>
        private void QueryCoupling(string sensorName, out Coupling coupling)
        {
            bool isModuleChannel;
            string physicalName;
            DAQmxUtility.PhysicalNameForChannel(Task, sensorName, out isModuleChannel, out physicalName);
            // Devices that cannot configure coupling report a fixed coupling from the reflection
            // device instead of a driver query.
            if (CanCallDaqCouplingApi(physicalName))
            {
                NationalInstruments.DAQmx.Api.Internal.Coupling1 driverCoupling;
                Task.GetAICoupling(sensorName, out driverCoupling);

                coupling = CouplingConverter.ConvertValueFromDriver(driverCoupling);
            }
            else
            {
                // Per CAR 809745, in this case set the coupling based on the device. DAQmx support for querying
                // coupling for some analog input channels was added after the fact and there are still
                // devices that do not support querying coupling.
                var analogInputDevice = ReflectionFactory.CreateDevice(DeviceManager, physicalName);
                coupling = analogInputDevice.CouplingApiDisabledCoupling;
            }
        }

        /// <summary>
        /// Queries the excitation source and value of the given channel (if said channel supports excitation).
        /// </summary>
        /// <param name="sensorName">Name of the sensor.</param>
        /// <param name="excitationSource">Out parameter - The resultant excitation source.</param>
        /// <param name="excitationValue">Out parameter - The resultant excitation voltage.</param>
        private void QueryVoltageChannelExcitationSourceAndValue(string sensorName, out ChannelExcitationSource excitationSource, out double excitationValue)
        {
            bool isModuleChannel;
            string physicalName;
            DAQmxUtility.PhysicalNameForChannel(Task, sensorName, out isModuleChannel, out physicalName);
            // The decision is based on the device's internal current excitation values. Only a
            // nonzero entry counts as support.
            var voltageChannelSupportsExcitation = VoltageChannelSupportsExcitation(physicalName);

            // Without excitation support, the source is reported as None and the value as 0.0.
            var excitationDriver = ExcitationSource.None;
            excitationValue = 0.0;
            if (voltageChannelSupportsExcitation)
            {
                Task.GetAIExcitSrc(sensorName, out excitationDriver);
                Task.GetAIExcitVal(sensorName, out excitationValue);
            }

            excitationSource = ExcitationSourceConverter.ConvertValueFromDriver(excitationDriver);
        }

        /// <summary>
        /// Queries if the given device can support excitation.
        /// </summary>
        /// <param name="deviceName">The name of the device.</param>
        /// <returns><see langword="true"/> if the voltage channel supports excitation; <see langword="false"/> otherwise.</returns>
        private bool VoltageChannelSupportsExcitation(string deviceName)
        {
            return ReflectionFactory.CreateDevice(DeviceManager, deviceName)
                .SupportedInternalCurrentExcitationValues
                .Any(value => value != 0.0);
        }

        /// <summary>
        /// Determines whether DAQmx Can set the coupling of the entire channel.
        /// </summary>
        /// <param name="physicalName">The channel's physical name.</param>
        /// <returns><c>true</c> if coupling can be configured; otherwise, <c>false</c>.</returns>
        private bool CanCallDaqCouplingApi(string physicalName)
        {
            var analogInputDevice = ReflectionFactory.CreateDevice(DeviceManager, physicalName);
            return analogInputDevice.CanConfigureCoupling;
        }

        /// <summary>
        /// Configure the bridge resistance of the given DAQmx Bridge sensor.
        /// </summary>
        /// <param name="channelParameters">The channel parameters.</param>
        private void ConfigureBridgeResistance(IAnalogInputChannelParameters channelParameters)
        {
            string source = channelParameters.Source;
            if (ShouldCallBridgeResistanceApi(source))
            {
                var device = ReflectionFactory.CreateDevice(DeviceManager, source);
                // The nominal resistance is always set to the device default, not to a value taken
                // from the parameters.
                Task.SetAIBridgeNomResistance(source, device.DefaultBridgeResistance);
            }
        }

        /// <summary>
        /// Queries the bridge resistance of the given task's channel.
        /// </summary>
        /// <param name="sensorName">The name of the task.</param>
        /// <param name="nominalBridgeResistance">The resultant nominal bridge resistance.</param>
        private void QueryBridgeResistance(string sensorName, out double nominalBridgeResistance)
        {
            bool isModuleChannel;
            string physicalName;
            DAQmxUtility.PhysicalNameForChannel(Task, sensorName, out isModuleChannel, out physicalName);
            if (ShouldCallBridgeResistanceApi(physicalName))
            {
                Task.GetAIBridgeNomResistance(sensorName, out nominalBridgeResistance);
            }
            else
            {
                var device = ReflectionFactory.CreateDevice(DeviceManager, physicalName);
                // When the device cannot configure the resistance, the device default is reported
                // instead of a driver query.
                nominalBridgeResistance = device.DefaultBridgeResistance;
            }
        }

        /// <summary>
        /// Determine whether or not the given task source should call the DAQmx Bridge resistance API.
        /// </summary>
        /// <param name="source">The task source.</param>
        /// <returns><c>true</c> if the given task source should query resistance; otherwise, <c>false</c>.</returns>
        private bool ShouldCallBridgeResistanceApi(string source)
        {
            var device = ReflectionFactory.CreateDevice(DeviceManager, source);
            return device.CanConfigureBridgeResistance;
        }

        /// <summary>
        /// Determine whether or not the given task source should call the DAQmx Shunt Calibration Select API.
        /// </summary>
        /// <param name="source">The task source.</param>
        /// <returns><c>true</c> if the given task source should call the Shunt Calibration Select API; otherwise, <c>false</c>.</returns>
        private bool ShouldCallShuntCalibrationSelectApi(string source)
        {
            var device = ReflectionFactory.CreateDevice(DeviceManager, source);
            return device.SupportsShuntCalibration;
        }

        /// <summary>
        /// Determine whether or not the given task source should call the DAQmx extended shunt calibration source API.
        /// </summary>
        /// <param name="source">The task source.</param>
        /// <returns><c>true</c> if the given task source should call the extended shunt calibration source API; otherwise, <c>false</c>.</returns>
        private bool ShouldCallShuntCalibrationSourceApi(string source)
        {
            var device = ReflectionFactory.CreateDevice(DeviceManager, source);
            return device.SupportsShuntCalibrationSourceConfiguration;
        }

        /// <summary>
        /// Determine whether or not the given task source should call the DAQmx extended shunt caliraion resistance API.
        /// </summary>
        /// <param name="source">The task source.</param>
        /// <returns><c>true</c> if the given task source should call the extended shunt calibration resistance API; otherwise, <c>false</c>.</returns>
        private bool ShouldCallShuntCalibrationResistanceApi(string source)
        {
            var device = ReflectionFactory.CreateDevice(DeviceManager, source);
            return device.SupportsShuntCalibrationResistanceConfiguration;
        }

        #endregion
    }
}
