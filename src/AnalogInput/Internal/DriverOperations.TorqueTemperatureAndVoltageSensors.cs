/*
 * Reads and writes DAQmx analog-input channel settings for several sensor kinds: force bridges
 * (read only), torque bridges, thermistors, thermocouples, voltage inputs and charge
 * accelerometers. Each Configure method casts the generic channel and sensor parameter objects to
 * the concrete types it expects and converts framework enums to driver enums. When
 * ShouldReconfigureChannel returns true, it creates the channel with one Task.CreateAI call;
 * otherwise it sets each property on the existing channel, and then applies coupling and, where
 * needed, terminal configuration. Each Query method starts from QueryCommonChannelParameters,
 * reads the sensor-specific properties, converts them back and builds new parameter objects. Only
 * the voltage query returns scale parameters.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Scale;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using AI = NationalInstruments.InstrumentFramework.AnalogInput;
using AccelerationCharge = NationalInstruments.InstrumentFramework.AnalogInput.AccelerationCharge;
using Bridge = NationalInstruments.InstrumentFramework.AnalogInput.Bridge;
using ExcitationSource = NationalInstruments.DAQmx.Api.Internal.ExcitationSource;
using LoadCell = NationalInstruments.InstrumentFramework.AnalogInput.Bridge.LoadCell;
using TemperatureUnits = NationalInstruments.DAQmx.Api.Internal.TemperatureUnits;
using TemperatureUnits1 = NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1;
using Thermistor = NationalInstruments.InstrumentFramework.AnalogInput.Thermistor;
using Thermocouple = NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple;
using ThermocoupleType = NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple.ThermocoupleType;
using Voltage = NationalInstruments.InstrumentFramework.AnalogInput.Voltage;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    /// <summary>
    /// Implements the object for driver operations of the analog input session.
    /// </summary>
    internal sealed partial class DriverOperations : DAQmx.Internal.BaseDriverOperations, AI.IDriverOperations, IDriverOperations, NationalInstruments.InstrumentFramework.Timing.IDriverOperations
    {
        /// <summary>
        /// Rebuilds the parameters of a force bridge channel from the driver's current property
        /// values. The result is a LoadCell.SensorParameters tagged ForceBridgeTwoPointLinear, so
        /// it has the same shape as the torque query further down.
        /// </summary>
        private void QueryBridgeForceSensor(string sensorName, out AI.IChannelParameters channelParameters, out AI.ISensorParameters sensorParameters, out IScaleParameters scaleParameters)
        {
            string physicalChannelName;
            bool enabled;
            double minimum;
            double maximum;
            TerminalConfiguration terminalConfiguration;
            Coupling coupling;
            // Name, enabled state, physical channel, range, terminal configuration and coupling
            // are read the same way for every sensor kind, so they come from the shared helper.
            QueryCommonChannelParameters(sensorName, out physicalChannelName, out enabled, out minimum, out maximum, out terminalConfiguration, out coupling);
            BridgeConfiguration1 bridgeConfiguration;
            Task.GetAIBridgeCfg(sensorName, out bridgeConfiguration);
            Bridge.BridgeConfiguration configuration = BridgeConfigurationConverter.ConvertValueFromDriver(bridgeConfiguration);
            ExcitationSource excitationSrc;
            Task.GetAIExcitSrc(sensorName, out excitationSrc);
            AI.ExcitationSource excitationSource = ExcitationSourceConverter.ConvertValueFromDriver(excitationSrc);
            double excitationVal;
            Task.GetAIExcitVal(sensorName, out excitationVal);
            double nominalBridgeResistance;
            Task.GetAIBridgeNomResistance(sensorName, out nominalBridgeResistance);
            double ratiometricSensitivity;
            // Sensitivity comes from a helper rather than a single property getter, because the
            // configure side writes it only indirectly, as the two-point electrical values.
            QueryRatiometricSensitivity(sensorName, out ratiometricSensitivity);
            bool offsetNullingEnabled;
            double initialBridgeVoltage;
            bool shuntCalibrationEnabled;
            double shuntResistorValue;
            double gainAdjustment;
            // This fills shuntResistorValue, which the extended query below receives by ref.
            QueryBridgeCalibrationInfo(sensorName, out offsetNullingEnabled, out initialBridgeVoltage, out shuntCalibrationEnabled, out shuntResistorValue, out gainAdjustment);
            ForceUnits units;
            Task.GetAIForceUnits(sensorName, out units);
            Units measurementUnits = ForceUnitsConverter.ConvertValueFromDriver(units);
            ShuntCalSelect shuntCalSelect;
            BridgeShuntCalSource shuntCalSource;
            // C# requires a ref argument to be definitely assigned, so QueryBridgeCalibrationInfo
            // must stay before this call. The extended query receives the shunt resistor value
            // already read and may overwrite it.
            QueryExtendedBridgeCalibrationInfo(sensorName, out shuntCalSelect, out shuntCalSource, ref shuntResistorValue);
            ShuntCalibrationSelect shuntCalibrationSelect = ShuntCalSelectConverter.ConvertValueFromDriver(shuntCalSelect);
            ShuntCalibrationSource shuntCalibrationSource = ShuntCalSourceConverter.ConvertValueFromDriver(shuntCalSource);

            // The excitation source belongs to the channel parameters, not the sensor parameters,
            // which is why ChannelParametersWithExcitation is built here.
            channelParameters = new ChannelParametersWithExcitation(sensorName, enabled, physicalChannelName, terminalConfiguration, coupling, excitationSource);
            sensorParameters = new LoadCell.SensorParameters(SensorType.ForceBridgeTwoPointLinear, minimum, maximum, measurementUnits, configuration, excitationVal, offsetNullingEnabled, initialBridgeVoltage, shuntCalibrationEnabled, gainAdjustment, shuntCalibrationSelect, shuntCalibrationSource, shuntResistorValue, ratiometricSensitivity, nominalBridgeResistance);
            // A bridge channel reports no custom scale, so callers get null scale parameters.
            scaleParameters = null;
        }

        /// <summary>
        /// Writes a torque bridge channel as a two-point linear bridge. The casts throw
        /// InvalidCastException if the caller passes parameter objects of other types.
        /// </summary>
        private void ConfigureBridgeTorqueSensor(AI.IChannelParameters baseChannelParameters, AI.ISensorParameters baseSensorParameters, IScaleParameters scaleParameters, IUpdateInformation updateInformation)
        {
            var channelParameters = (ChannelParametersWithExcitation)baseChannelParameters;
            var sensorParameters = (LoadCell.SensorParameters)baseSensorParameters;

            ExcitationSource excitationSource = ExcitationSourceConverter.ConvertValueToDriver(channelParameters.ExcitationSource);
            BridgeConfiguration1 bridgeConfiguration = BridgeConfigurationConverter.ConvertValueToDriver(sensorParameters.BridgeConfiguration);
            TorqueUnits units = TorqueUnitsConverter.ConvertValueToDriver(sensorParameters.Units);
            // Torque units and bridge physical units come from the same Units value, so the
            // channel's reported units and the physical side of the two-point table always agree.
            BridgePhysicalUnits physicalUnits = BridgePhysicalUnitsConverter.ConvertValueToDriver(sensorParameters.Units);
            // The electrical points are the physical range multiplied by the ratiometric
            // sensitivity, read as mV/V per physical unit. For example, a sensitivity of 2 with a
            // range of -10 to 10 gives points of -20 and 20 mV/V, paired with physical points -10
            // and 10.
            double startValue = sensorParameters.RatiometricSensitivity * sensorParameters.Minimum;
            double endValue = sensorParameters.RatiometricSensitivity * sensorParameters.Maximum;

            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                // Minimum and Maximum appear twice: once as the channel's range and once as the
                // physical points of the table. The final empty string means no custom scale is
                // attached.
                Task.CreateAITorqueBridgeTwoPointLinChan(channelParameters.Source,
                    channelParameters.Name,
                    sensorParameters.Minimum,
                    sensorParameters.Maximum,
                    units,
                    bridgeConfiguration,
                    excitationSource,
                    sensorParameters.ExcitationVoltage,
                    sensorParameters.NominalBridgeResistance,
                    startValue,
                    endValue,
                    BridgeElectricalUnits.MillivoltsPerVolt,
                    sensorParameters.Minimum,
                    sensorParameters.Maximum,
                    physicalUnits,
                    string.Empty);
            }
            else
            {
                // Each setter here matches one argument of the create call above, so a change to
                // one branch has to be made in the other as well.
                Task.SetAITorqueUnits(channelParameters.Source, units);
                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);
                Task.SetAIBridgeCfg(channelParameters.Source, bridgeConfiguration);
                Task.SetAIExcitSrc(channelParameters.Source, excitationSource);
                Task.SetAIExcitVal(channelParameters.Source, sensorParameters.ExcitationVoltage);
                Task.SetAIBridgeNomResistance(channelParameters.Source, sensorParameters.NominalBridgeResistance);
                Task.SetAIBridgeTwoPointLinFirstElectricalVal(channelParameters.Source, startValue);
                Task.SetAIBridgeTwoPointLinSecondElectricalVal(channelParameters.Source, endValue);
                // The electrical units are fixed to mV/V, matching how startValue and endValue
                // were derived.
                Task.SetAIBridgeElectricalUnits(channelParameters.Source, BridgeElectricalUnits.MillivoltsPerVolt);
                Task.SetAIBridgeTwoPointLinFirstPhysicalVal(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIBridgeTwoPointLinSecondPhysicalVal(channelParameters.Source, sensorParameters.Maximum);
                Task.SetAIBridgePhysicalUnits(channelParameters.Source, physicalUnits);
            }
            // Terminal configuration, coupling and bridge calibration are not arguments of the
            // create call. They are applied after either branch so that new and existing channels
            // end up in the same state.
            ConfigureTerminalConfiguration(channelParameters);
            ConfigureCoupling(channelParameters);
            ConfigureBridgeCalibration(channelParameters, sensorParameters);
        }

        /// <summary>
        /// This is the torque counterpart of the force query. It differs only in reading the torque
        /// units and tagging the result TorqueBridgeTwoPointLinear. Physical range and sensitivity
        /// are returned instead of the raw two-point table that configure writes.
        /// </summary>
        private void QueryBridgeTorqueSensor(string sensorName, out AI.IChannelParameters channelParameters, out AI.ISensorParameters sensorParameters, out IScaleParameters scaleParameters)
        {
            string physicalChannelName;
            bool enabled;
            double minimum;
            double maximum;
            TerminalConfiguration terminalConfiguration;
            Coupling coupling;
            QueryCommonChannelParameters(sensorName, out physicalChannelName, out enabled, out minimum, out maximum, out terminalConfiguration, out coupling);
            BridgeConfiguration1 bridgeConfiguration;
            Task.GetAIBridgeCfg(sensorName, out bridgeConfiguration);
            Bridge.BridgeConfiguration configuration = BridgeConfigurationConverter.ConvertValueFromDriver(bridgeConfiguration);
            ExcitationSource excitationSrc;
            Task.GetAIExcitSrc(sensorName, out excitationSrc);
            AI.ExcitationSource excitationSource = ExcitationSourceConverter.ConvertValueFromDriver(excitationSrc);
            double excitationVal;
            Task.GetAIExcitVal(sensorName, out excitationVal);
            double nominalBridgeResistance;
            Task.GetAIBridgeNomResistance(sensorName, out nominalBridgeResistance);
            double ratiometricSensitivity;
            QueryRatiometricSensitivity(sensorName, out ratiometricSensitivity);
            bool offsetNullingEnabled;
            double initialBridgeVoltage;
            bool shuntCalibrationEnabled;
            double shuntResistorValue;
            double gainAdjustment;
            QueryBridgeCalibrationInfo(sensorName, out offsetNullingEnabled, out initialBridgeVoltage, out shuntCalibrationEnabled, out shuntResistorValue, out gainAdjustment);
            TorqueUnits units;
            Task.GetAITorqueUnits(sensorName, out units);
            Units measurementUnits = TorqueUnitsConverter.ConvertValueFromDriver(units);
            ShuntCalSelect shuntCalSelect;
            BridgeShuntCalSource shuntCalSource;
            // As in the force query, the shunt resistor value must already be assigned before it
            // is passed by ref here.
            QueryExtendedBridgeCalibrationInfo(sensorName, out shuntCalSelect, out shuntCalSource, ref shuntResistorValue);
            ShuntCalibrationSelect shuntCalibrationSelect = ShuntCalSelectConverter.ConvertValueFromDriver(shuntCalSelect);
            ShuntCalibrationSource shuntCalibrationSource = ShuntCalSourceConverter.ConvertValueFromDriver(shuntCalSource);

            channelParameters = new ChannelParametersWithExcitation(sensorName, enabled, physicalChannelName, terminalConfiguration, coupling, excitationSource);
            sensorParameters = new LoadCell.SensorParameters(SensorType.TorqueBridgeTwoPointLinear, minimum, maximum, measurementUnits, configuration, excitationVal, offsetNullingEnabled, initialBridgeVoltage, shuntCalibrationEnabled, gainAdjustment, shuntCalibrationSelect, shuntCalibrationSource, shuntResistorValue, ratiometricSensitivity, nominalBridgeResistance);
            scaleParameters = null;
        }

        /// <summary>
        /// Writes a thermistor channel. The A, B and C coefficients and the excitation are carried
        /// by Thermistor.SensorParameters, and the excitation source is carried by the channel
        /// parameters.
        /// </summary>
        private void ConfigureThermistorSensor(AI.IChannelParameters baseChannelParameters, AI.ISensorParameters baseSensorParameters, IScaleParameters scaleParameters, IUpdateInformation updateInformation)
        {
            var channelParameters = (ChannelParametersWithExcitation)baseChannelParameters;
            var sensorParameters = (Thermistor.SensorParameters)baseSensorParameters;

            ResistanceConfiguration resistanceConfiguration = ResistanceConfigurationConverter.ConvertValueToDriver(sensorParameters.ResistanceConnection);
            ExcitationSource excitationSource = ExcitationSourceConverter.ConvertValueToDriver(channelParameters.ExcitationSource);
            TemperatureUnits units = TemperatureUnitsConverter.ConvertValueToDriver(sensorParameters.Units);

            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                // The excitation type selects the create function. Current excitation uses the Iex
                // variant, which takes no R1. Voltage excitation uses the Vex variant, which adds
                // the reference resistor R1. Any other excitation type creates no channel here,
                // although terminal configuration and coupling still run below.
                if (sensorParameters.ThermistorExcitationType == ThermistorExcitationType.Current)
                {
                   Task.CreateAIThrmstrChanIex(channelParameters.Source,
                        channelParameters.Name,
                        sensorParameters.Minimum,
                        sensorParameters.Maximum,
                        units,
                        resistanceConfiguration,
                        excitationSource,
                        sensorParameters.ExcitationValue,
                        sensorParameters.A,
                        sensorParameters.B,
                        sensorParameters.C);
                }
                else if (sensorParameters.ThermistorExcitationType == ThermistorExcitationType.Voltage)
                {
                    Task.CreateAIThrmstrChanVex(channelParameters.Source,
                        channelParameters.Name,
                        sensorParameters.Minimum,
                        sensorParameters.Maximum,
                        units,
                        resistanceConfiguration,
                        excitationSource,
                        sensorParameters.ExcitationValue,
                        sensorParameters.A,
                        sensorParameters.B,
                        sensorParameters.C,
                        sensorParameters.R1);
                }
            }
            else
            {
                // The enum cast keeps the numeric value, so it relies on TemperatureUnits and
                // TemperatureUnits1 using the same number for each unit.
                Task.SetAITempUnits(channelParameters.Source, (TemperatureUnits1)units);
                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);
                Task.SetAIResistanceCfg(channelParameters.Source, resistanceConfiguration);
                // An existing channel has to be told the excitation type explicitly. When
                // creating, the type is implied by which create function was chosen.
                Task.SetAIExcitVoltageOrCurrent(channelParameters.Source, ThermistorExcitationTypeConverter.ConvertValueToDriver(sensorParameters.ThermistorExcitationType));
                Task.SetAIExcitSrc(channelParameters.Source, excitationSource);
                Task.SetAIExcitVal(channelParameters.Source, sensorParameters.ExcitationValue);
                Task.SetAIThrmstrA(channelParameters.Name, sensorParameters.A);
                Task.SetAIThrmstrB(channelParameters.Name, sensorParameters.B);
                Task.SetAIThrmstrC(channelParameters.Name, sensorParameters.C);
                // R1 is written only for voltage excitation, in line with the create branch, where
                // only the Vex variant takes R1.
                if (sensorParameters.ThermistorExcitationType == ThermistorExcitationType.Voltage)
                {
                    Task.SetAIThrmstrR1(channelParameters.Name, sensorParameters.R1);
                }
            }
            ConfigureTerminalConfiguration(channelParameters);
            ConfigureCoupling(channelParameters);
        }

        /// <summary>
        /// Reads a thermistor channel back. R1 is read whatever the excitation type is, so for
        /// current excitation the returned R1 is simply whatever value the driver holds.
        /// </summary>
        private void QueryThermistorSensor(string sensorName, out AI.IChannelParameters channelParameters, out AI.ISensorParameters sensorParameters, out IScaleParameters scaleParameters)
        {
            string physicalChannelName;
            bool enabled;
            double minimum;
            double maximum;
            TerminalConfiguration terminalConfiguration;
            Coupling coupling;
            QueryCommonChannelParameters(sensorName, out physicalChannelName, out enabled, out minimum, out maximum, out terminalConfiguration, out coupling);
            NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration resistanceConfig;
            Task.GetAIResistanceCfg(sensorName, out resistanceConfig);
            ResistanceConnectionType resistanceConfiguration = ResistanceConfigurationConverter.ConvertValueFromDriver(resistanceConfig);
            ExcitationVoltageOrCurrent excitType;
            Task.GetAIExcitVoltageOrCurrent(sensorName, out excitType);
            // The excitation type read here lets the caller later choose between the Iex and Vex
            // create paths when configuring.
            ThermistorExcitationType thermistorExcitationType = ThermistorExcitationTypeConverter.ConvertValueFromDriver(excitType);
            ExcitationSource excitationSrc;
            Task.GetAIExcitSrc(sensorName, out excitationSrc);
            AI.ExcitationSource excitationSource = ExcitationSourceConverter.ConvertValueFromDriver(excitationSrc);
            double excitationVal;
            Task.GetAIExcitVal(sensorName, out excitationVal);
            double A;
            Task.GetAIThrmstrA(sensorName, out A);
            double B;
            Task.GetAIThrmstrB(sensorName, out B);
            double C;
            Task.GetAIThrmstrC(sensorName, out C);
            double r1;
            Task.GetAIThrmstrR1(sensorName, out r1);
            TemperatureUnits1 units;
            Task.GetAITempUnits(sensorName, out units);
            // Units are read as TemperatureUnits1 and converted with its own converter, while
            // configure writes through TemperatureUnits and casts.
            Units measurementUnits = TemperatureUnits1Converter.ConvertValueFromDriver(units);
            channelParameters = new ChannelParametersWithExcitation(sensorName, enabled, physicalChannelName, terminalConfiguration, coupling, excitationSource);
            sensorParameters = new Thermistor.SensorParameters(minimum, maximum, measurementUnits, resistanceConfiguration, thermistorExcitationType, excitationVal, r1, A, B, C);
            scaleParameters = null;
        }

        /// <summary>
        /// Thermocouple channels have no excitation, so the channel parameters are used as given
        /// without a cast. Only the sensor parameters must be Thermocouple.SensorParameters.
        /// </summary>
        private void ConfigureThermocoupleSensor(AI.IChannelParameters channelParameters, AI.ISensorParameters baseSensorParameters, IScaleParameters scaleParameters, IUpdateInformation updateInformation)
        {
            var sensorParameters = (Thermocouple.SensorParameters)baseSensorParameters;

            ThermocoupleType1 thermocoupleType = ThermocoupleTypeConverter.ConvertValueToDriver(sensorParameters.ThermocoupleType);
            TemperatureUnits units = TemperatureUnitsConverter.ConvertValueToDriver(sensorParameters.Units);
            // The CJC source decides which of the constant temperature and the CJC sensor channel
            // the driver uses. Both are still passed in both branches.
            CJCSource1 cJcSource = CjcSourceConverter.ConvertValueToDriver(sensorParameters.CjcSource);
            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                Task.CreateAIThrmcplChan(channelParameters.Source,
                    channelParameters.Name,
                    sensorParameters.Minimum,
                    sensorParameters.Maximum,
                    units,
                    thermocoupleType,
                    cJcSource,
                    sensorParameters.CjcConstantTemperature,
                    sensorParameters.CjcSensorSource);
            }
            else
            {
                // This uses the same numeric cast between temperature unit enums as the thermistor
                // path.
                Task.SetAITempUnits(channelParameters.Source, (TemperatureUnits1)units);
                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);
                Task.SetAIThrmcplType(channelParameters.Source, thermocoupleType);
                Task.SetAIThrmcplCJCSrc(channelParameters.Source, cJcSource);
                Task.SetAIThrmcplCJCVal(channelParameters.Source, sensorParameters.CjcConstantTemperature);
                Task.SetAIThrmcplCJCChan(channelParameters.Source, sensorParameters.CjcSensorSource);
            }
            ConfigureTerminalConfiguration(channelParameters);
            ConfigureCoupling(channelParameters);
            // The force-read flag is set only when cold-junction compensation comes from a
            // channel, and it is applied to the channel named by CjcSensorSource.
            // Convert.ToInt32(true) yields 1, because the driver setter takes an integer flag.
            // This call comes after the create or set branch, once the thermocouple channel
            // exists.
            if (cJcSource.Equals(CJCSource1.Channel))
            {
                Task.SetAIForceReadFromChan(sensorParameters.CjcSensorSource, Convert.ToInt32(true));
            }
        }

        /// <summary>
        /// Reads a thermocouple channel back. It returns plain ChannelParameters, since this sensor
        /// kind has no excitation source.
        /// </summary>
        private void QueryThermocoupleSensor(string sensorName, out AI.IChannelParameters channelParameters, out AI.ISensorParameters sensorParameters, out IScaleParameters scaleParameters)
        {
            string physicalChannelName;
            bool enabled;
            double minimum;
            double maximum;
            TerminalConfiguration terminalConfiguration;
            Coupling coupling;
            QueryCommonChannelParameters(sensorName, out physicalChannelName, out enabled, out minimum, out maximum, out terminalConfiguration, out coupling);
            ThermocoupleType1 driverThermocoupleType;
            Task.GetAIThrmcplType(sensorName, out driverThermocoupleType);
            ThermocoupleType thermocoupleType = ThermocoupleTypeConverter.ConvertValueFromDriver(driverThermocoupleType);
            CJCSource1 driverCjcSource;
            Task.GetAIThrmcplCJCSrc(sensorName, out driverCjcSource);
            CjcSource cjcSource = CjcSourceConverter.ConvertValueFromDriver(driverCjcSource);
            double cjcValue;
            Task.GetAIThrmcplCJCVal(sensorName, out cjcValue);
            string cjcChannel;
            Task.GetAIThrmcplCJCChan(sensorName, out cjcChannel);
            TemperatureUnits1 temperatureUnits;
            Task.GetAITempUnits(sensorName, out temperatureUnits);
            Units measurementUnits = TemperatureUnits1Converter.ConvertValueFromDriver(temperatureUnits);
            channelParameters = new ChannelParameters(sensorName, enabled, physicalChannelName, terminalConfiguration, coupling);
            sensorParameters = new Thermocouple.SensorParameters(minimum, maximum, measurementUnits, thermocoupleType, cjcSource, cjcValue, cjcChannel);
            scaleParameters = null;
        }

        /// <summary>
        /// Writes a voltage channel with an optional custom scale and, on hardware that supports
        /// it, excitation.
        /// </summary>
        private void ConfigureVoltageSensor(AI.IChannelParameters baseChannelParameters, AI.ISensorParameters baseSensorParameters, IScaleParameters scaleParameters, IUpdateInformation updateInformation)
        {
            var channelParameters = (ChannelParametersWithExcitation)baseChannelParameters;
            var sensorParameters = (Voltage.SensorParameters)baseSensorParameters;

            VoltageUnits2 voltageUnits = VoltageUnits2Converter.ConvertValueToDriver(sensorParameters.Units);

            // CreateScale receives the units by ref, so it can change them while producing a scale
            // name from the channel name and scale parameters.
            var customScaleName = CreateScale(channelParameters.Name, scaleParameters, UnitsPreScaled.Volts, ref voltageUnits);

            // scaleParameters is dereferenced here, so it must not be null. When scaling is
            // disabled, the name is cleared and the units are recomputed from the sensor
            // parameters, which undoes any change CreateScale made through the ref argument.
            if (!scaleParameters.Enabled)
            {
                customScaleName = string.Empty;
                voltageUnits = VoltageUnits2Converter.ConvertValueToDriver(sensorParameters.Units);
            }

            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                // On creation the terminal configuration is passed directly to the create call.
                // That is why ConfigureTerminalConfiguration runs only in the else branch.
                InputTermCfg inputTermCfg = TerminalConfigurationConverter.ConvertValueToDriver(channelParameters.TerminalConfiguration);

                Task.CreateAIVoltageChan(channelParameters.Source,
                    channelParameters.Name,
                    inputTermCfg,
                    sensorParameters.Minimum,
                    sensorParameters.Maximum,
                    voltageUnits,
                    customScaleName);

                // After creation the scale name is set again through this helper, including the
                // empty name used when scaling is off.
                SetCustomScaleNameExplicitly(channelParameters.Source, customScaleName);
            }
            else
            {
                ConfigureTerminalConfiguration(channelParameters);
                // The old scale name is reset before the new one, possibly empty, is written, so a
                // previously attached scale does not stay in effect.
                Task.ResetAICustomScaleName(channelParameters.Source);
                Task.SetAICustomScaleName(channelParameters.Source, customScaleName);
                // VoltageUnits2 is cast to VoltageUnits1 by numeric value, so the two enums must
                // agree on the numbers for the units used here.
                Task.SetAIVoltageUnits(channelParameters.Source, (VoltageUnits1)voltageUnits);
                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);
            }

            // Excitation is written only when the physical channel reports support for it. The
            // excitation type is always set to current here.
            if (VoltageChannelSupportsExcitation(channelParameters.Source))
            {
                ExcitationSource excitationSource = ExcitationSourceConverter.ConvertValueToDriver(channelParameters.ExcitationSource);
                Task.SetAIExcitSrc(channelParameters.Source, excitationSource);
                Task.SetAIExcitVoltageOrCurrent(channelParameters.Source, ExcitationVoltageOrCurrent.Current);
                // With no excitation source the value written is 0, whatever the sensor parameters
                // hold. For example, source None with ExcitationValue 0.004 writes 0, while any
                // other source writes 0.004.
                double excitationValue = excitationSource == ExcitationSource.None ? 0 : sensorParameters.ExcitationValue;
                Task.SetAIExcitVal(channelParameters.Source, excitationValue);
            }

            // Coupling is applied last, after both branches, in the same way for new and existing
            // channels.
            ConfigureCoupling(channelParameters);
        }

        /// <summary>
        /// Reads a voltage channel back, including any linear custom scale and the excitation
        /// settings.
        /// </summary>
        private void QueryVoltageSensor(string sensorName, out AI.IChannelParameters channelParameters, out AI.ISensorParameters sensorParameters, out IScaleParameters scaleParameters)
        {
            string physicalChannelName;
            bool enabled;
            double minimum;
            double maximum;
            TerminalConfiguration terminalConfiguration;
            Coupling coupling;
            QueryCommonChannelParameters(sensorName, out physicalChannelName, out enabled, out minimum, out maximum, out terminalConfiguration, out coupling);
            VoltageUnits1 voltageUnits;
            Task.GetAIVoltageUnits(sensorName, out voltageUnits);
            Units measurementUnits = VoltageUnits1Converter.ConvertValueFromDriver(voltageUnits);
            AI.ExcitationSource excitationSource;
            double excitationValue;
            // Excitation source and value are read through a helper rather than direct getters,
            // mirroring the support check used when configuring.
            QueryVoltageChannelExcitationSourceAndValue(sensorName, out excitationSource, out excitationValue);

            channelParameters = new ChannelParametersWithExcitation(sensorName, enabled, physicalChannelName, terminalConfiguration, coupling, excitationSource);
            // QueryLinearScale can adjust measurementUnits by ref. The sensor parameters are built
            // only after it returns, so that they carry the adjusted units, and this order must be
            // kept.
            scaleParameters = QueryLinearScale<VoltageUnits1>(sensorName, VoltageUnits1Converter, ref measurementUnits);
            sensorParameters = new Voltage.SensorParameters(minimum, maximum, measurementUnits, excitationValue);
        }

        /// <summary>
        /// Writes a charge accelerometer channel. It uses no excitation, and the channel parameters
        /// are taken without a cast.
        /// </summary>
        private void ConfigureAccelerationChargeSensor(AI.IChannelParameters channelParameters, AI.ISensorParameters baseSensorParameters, IScaleParameters scaleParameters, IUpdateInformation updateInformation)
        {
            var sensorParameters = (AccelerationCharge.SensorParameters)baseSensorParameters;

            AccelUnits2 accelerometerUnits = AccelerometerUnitsConverter.ConvertValueToDriver(sensorParameters.Units);
            AccelChargeSensitivityUnits sensitivityUnits = AccelerationChargeSensitivityUnitsConverter.ConvertValueToDriver(sensorParameters.SensitivityUnits);

            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                // As in the voltage path, a new channel receives its terminal configuration
                // through the create call, while an existing one gets it from
                // ConfigureTerminalConfiguration in the else branch.
                InputTermCfg inputTermCfg = TerminalConfigurationConverter.ConvertValueToDriver(channelParameters.TerminalConfiguration);

                Task.CreateAIAccelChargeChan(channelParameters.Source,
                    channelParameters.Name,
                    inputTermCfg,
                    sensorParameters.Minimum,
                    sensorParameters.Maximum,
                    accelerometerUnits,
                    sensorParameters.Sensitivity,
                    sensitivityUnits,
                    string.Empty);
            }
            else
            {
                ConfigureTerminalConfiguration(channelParameters);
                Task.SetAIAccelUnits(channelParameters.Source, accelerometerUnits);
                Task.SetAIMin(channelParameters.Source, sensorParameters.Minimum);
                Task.SetAIMax(channelParameters.Source, sensorParameters.Maximum);
                // Sensitivity and its units are written as separate properties, matching the two
                // arguments the create call takes together.
                Task.SetAIAccelChargeSensitivity(channelParameters.Source, sensorParameters.Sensitivity);
                Task.SetAIAccelChargeSensitivityUnits(channelParameters.Source, sensitivityUnits);
            }
            ConfigureCoupling(channelParameters);
        }

        /// <summary>
        /// Reads a charge accelerometer channel back. Sensitivity units and measurement units each
        /// go through their own converter, and no scale parameters are returned.
        /// </summary>
        private void QueryAccelerationChargeSensor(string sensorName, out AI.IChannelParameters channelParameters, out AI.ISensorParameters sensorParameters, out IScaleParameters scaleParameters)
        {
            string physicalChannelName;
            bool enabled;
            double minimum;
            double maximum;
            TerminalConfiguration terminalConfiguration;
            Coupling coupling;
            QueryCommonChannelParameters(sensorName, out physicalChannelName, out enabled, out minimum, out maximum, out terminalConfiguration, out coupling);
            double sensitivity;
            Task.GetAIAccelChargeSensitivity(sensorName, out sensitivity);
            NationalInstruments.DAQmx.Api.Internal.AccelChargeSensitivityUnits chargeSensitivityUnits;
            Task.GetAIAccelChargeSensitivityUnits(sensorName, out chargeSensitivityUnits);
            Units sensitivityUnits = AccelerationChargeSensitivityUnitsConverter.ConvertValueFromDriver(chargeSensitivityUnits);
            NationalInstruments.DAQmx.Api.Internal.AccelUnits2 accelerometerUnits;
            Task.GetAIAccelUnits(sensorName, out accelerometerUnits);
            Units measurementUnits = AccelerometerUnitsConverter.ConvertValueFromDriver(accelerometerUnits);

            channelParameters = new ChannelParameters(sensorName, enabled, physicalChannelName, terminalConfiguration, coupling);
            sensorParameters = new AccelerationCharge.SensorParameters(minimum, maximum, measurementUnits, sensitivity, sensitivityUnits);
            scaleParameters = null;
        }
    }
}
